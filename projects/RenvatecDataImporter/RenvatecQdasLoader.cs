using DataServerCommon;
using DataServerResources;
using System;
using System.Linq;
using System.Xml.Schema;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Renvatec qdas loader class
    /// </summary>
    internal class RenvatecQdasLoader : RenvatecDataLoader
    {
        /// <summary>
        /// Load data
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>Renvatec data node</returns>
        public override RenvatecDataNode loadData(object data)
        {
            throw new Exception(DataServerResources.Properties.LogStrings.DataServerNotImplemented);
        }

        /// <summary>
        /// Load data from file
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Renvatec data node</returns>
        public override RenvatecDataNode loadDataFromFile(string fileName)
        {
            throw new Exception(DataServerResources.Properties.LogStrings.DataServerNotImplemented);
        }
    }
}
