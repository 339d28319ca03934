using DataServerCommon;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Data translator interface: loads measured data and turns it into a measured part.
    /// </summary>
    public interface IDataTranslator
    {
        /// <summary>
        /// Load the measured data of the translator's DataInfo
        /// </summary>
        /// <returns>True if data was loaded</returns>
        bool loadMeasuredData();

        /// <summary>
        /// Translate the loaded data
        /// </summary>
        /// <param name="serviceOptions">Service options</param>
        /// <param name="streamingMode">Streaming mode</param>
        /// <returns>The measured part</returns>
        object translate(ServiceOptions serviceOptions, StreamingMode streamingMode);

        /// <summary>
        /// The loaded data
        /// </summary>
        /// <returns>Renvatec data node</returns>
        RenvatecDataNode getInternalData();

        /// <summary>
        /// True if the last translation added to the master theoretical part
        /// </summary>
        bool guidAdded();
    }
}
