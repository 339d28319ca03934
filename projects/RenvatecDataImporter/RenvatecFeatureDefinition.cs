using System;
using System.Collections.Generic;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Renvatec feature definition class
    /// </summary>
    public class RenvatecFeatureDefinition
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecFeatureDefinition()
        {
            this.FeatureType = null;
            // Parameters starts as an empty list, so callers can add to it without a null check.
            this.Parameters = new List<RenvatecFeatureParameter>();
        }

        /// <summary>
        /// Feature type
        /// </summary>
        public string FeatureType { get; set; }

        /// <summary>
        /// Parameters
        /// </summary>
        public List<RenvatecFeatureParameter> Parameters { get; set; }
    }

    /// <summary>
    /// Renvatec feature parameter class
    /// </summary>
    public class RenvatecFeatureParameter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecFeatureParameter()
        {
            this.Name = null;
            this.Type = null;
        }

        /// <summary>
        /// Parameter name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Parameter type
        /// </summary>
        public string Type { get; set; }
    }
}
