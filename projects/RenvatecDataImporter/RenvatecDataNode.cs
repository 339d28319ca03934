using DataServerResources;
using DataServerResources.Properties;
using System;
using System.Collections.Generic;

namespace RenvatecDataImporter
{
    /// <summary>
    /// RENVATEC data attribute class
    /// </summary>
    public class RenvatecDataAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecDataAttribute()
        {
            // A default-built attribute has no ID; only parsed attributes get a number.
            ID = null;
            Name = null;
            Value = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        /// <param name="id">Attribute ID</param>
        public RenvatecDataAttribute(string name, string value, int id)
        {
            ID = id;
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Attribute ID
        /// </summary>
        public Nullable<int> ID { get; set; }

        /// <summary>
        /// Attribute Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Attribute Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// To string method
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            return "<RenvatecDataAttribute><Name>" + Name + "</Name><Value>" + Value + "</Value></RenvatecDataAttribute>";
        }
    }

    /// <summary>
    /// RENVATEC data node class
    /// </summary>
    public class RenvatecDataNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecDataNode()
        {
            ID = null;
            Name = null;
            Value = null;
            Attributes = new List<RenvatecDataAttribute>();
            Children = new List<RenvatecDataNode>();
            Parent = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="value">Value</param>
        public RenvatecDataNode(string name, string value)
        {
            Name = name;
            Value = value;
            Attributes = new List<RenvatecDataAttribute>();
            Children = new List<RenvatecDataNode>();
            Parent = null;
        }

        /// <summary>
        /// Node ID
        /// </summary>
        public Nullable<int> ID { get; set; }

        /// <summary>
        /// Node Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Node Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Attributes
        /// </summary>
        public List<RenvatecDataAttribute> Attributes { get; set; }

        /// <summary>
        /// Children
        /// </summary>
        public List<RenvatecDataNode> Children { get; set; }

        /// <summary>
        /// Parent node
        /// </summary>
        public RenvatecDataNode Parent { get; set; }

        /// <summary>
        /// Get attribute value
        /// </summary>
        /// <param name="id">Attribute ID</param>
        /// <returns>Attribute Value</returns>
        public string getAttributeValue(string id)
        {
            if (Attributes == null)
            {
                return null;
            }

            if (Attributes.Count == 0)
            {
                return null;
            }

            foreach (RenvatecDataAttribute attribute in Attributes)
            {
                // The name match ignores case, and the first match wins, e.g. "Nominal" finds
                // "NOMINAL". A null attribute name throws.
                if (attribute.Name.ToString().ToUpper().Equals(id.ToString().ToUpper()))
                {
                    return attribute.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Get attribute value as decimal
        /// </summary>
        /// <param name="attribute">Attribute</param>
        /// <returns>Nullable decimal value</returns>
        public Nullable<decimal> getAttributeValueAsNullableDecimal(string attribute)
        {
            string val = getAttributeValue(attribute);

            if (val == null)
            {
                return null;
            }

            // The value passes through double, so decimal precision is limited to what a double
            // holds.
            double convertedValue = convertStringToDouble(val);

            return Convert.ToDecimal(convertedValue);
        }

        /// <summary>
        /// Get attribute value as decimal
        /// </summary>
        /// <param name="attribute">Attribute</param>
        /// <returns>Decimal value</returns>
        public decimal getAttributeValueAsDecimal(string attribute)
        {
            string val = getAttributeValue(attribute);

            if (val == null)
            {
                throw new Exception(string.Format("{0}: {1}", LogStrings.DataServerUnableToFindAttribute, attribute));
            }

            double convertedValue = convertStringToDouble(val);

            return Convert.ToDecimal(convertedValue);
        }

        /// <summary>
        /// Get value as nullable decimal
        /// </summary>
        /// <returns>Nullable decimal</returns>
        public Nullable<decimal> getValueAsNullableDecimal()
        {
            if (Value == null)
            {
                return null;
            }

            double convertedValue = convertStringToDouble(Value);

            return Convert.ToDecimal(convertedValue);
        }

        /// <summary>
        /// Convert string to double
        /// </summary>
        /// <param name="val">String value</param>
        /// <returns>Double value</returns>
        public double convertStringToDouble(string val)
        {
            // Parsing uses the invariant culture, so "1,234.5" reads as 1234.5 whatever the
            // machine locale. A bare "1,5" reads as 15 because the comma is taken as a thousands
            // separator.
            double result;

            if (Double.TryParse(val, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            throw new Exception("Unable to convert number: " + val);
        }

        /// <summary>
        /// Get value as decimal
        /// </summary>
        /// <returns>Decimal value</returns>
        public decimal getValueAsDecimal()
        {
            if (Value == null)
            {
                throw new Exception("Node value not set.");
            }

            double convertedValue = convertStringToDouble(Value);

            return Convert.ToDecimal(convertedValue);
        }

        /// <summary>
        /// Remove child node
        /// </summary>
        /// <param name="name">Child node name</param>
        public void removeChildNode(string name)
        {
            if (Children == null)
            {
                return;
            }

            // Only the first child with the given name is removed; returning at once keeps the
            // loop from going on over the modified list. The name match is case-sensitive.
            foreach (RenvatecDataNode child in Children)
            {
                if (child.Name.Equals(name))
                {
                    Children.Remove(child);
                    return;
                }
            }
        }

        /// <summary>
        /// To string method
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Names and values are concatenated without escaping, so this text is not guaranteed
            // to be well-formed XML.
            string ret = "<RenvatecDataNode><Name>" + Name + "</Name><Value>" + Value + "</Value>";

            foreach (RenvatecDataAttribute attribute in Attributes)
            {
                ret += attribute.ToString();
            }

            foreach (RenvatecDataNode child in Children)
            {
                ret += child.ToString();
            }

            ret += "</RenvatecDataNode>";

            return ret;
        }
    }

    /// <summary>
    /// Core view feature class
    /// </summary>
    class CoreViewFeature
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CoreViewFeature()
        {
        }

        /// <summary>
        /// Feature ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Feature Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Feature
        /// </summary>
        public RenvatecDataNode Feature { get; set; }
    }

    /// <summary>
    /// Core view dimension class
    /// </summary>
    class CoreViewDimension
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CoreViewDimension()
        {
        }

        /// <summary>
        /// Feature name
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// Dimension name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Dimension
        /// </summary>
        public RenvatecDataNode Dimension { get; set; }
    }
}
