using DataServerCommon;
using DataServerResources;
using System.Linq;
using System.Xml.Schema;

namespace RenvatecDataImporter
{
    /// <summary>
    /// RENVATEC Data loader abstract class
    /// </summary>
    public abstract class RenvatecDataLoader : IDataLoader
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecDataLoader()
        {
            // Filled by loaders that keep a copy of the raw input, such as the XML loader's
            // original document text.
            sourceData = null;
        }

        /// <summary>
        /// Source data
        /// </summary>
        public object sourceData { get; set; }

        /// <summary>
        /// Load data
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>Renvatec data node</returns>
        public abstract RenvatecDataNode loadData(object data);

        /// <summary>
        /// Load data from file
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Renvatec data node</returns>
        public abstract RenvatecDataNode loadDataFromFile(string fileName);
    }
}
