namespace RenvatecDataImporter
{
    /// <summary>
    /// Data loader interface: reads source data, given in memory or as a file, into a
    /// RenvatecDataNode tree.
    /// </summary>
    public interface IDataLoader
    {
        /// <summary>
        /// Load data
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>Renvatec data node</returns>
        RenvatecDataNode loadData(object data);

        /// <summary>
        /// Load data from file
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Renvatec data node</returns>
        RenvatecDataNode loadDataFromFile(string fileName);
    }
}
