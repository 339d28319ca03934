/*
 * Turns a mapping tree and a measured-data tree into a flat list of name/value part attributes.
 * getPartAttributes reads the PartAttribute and CustomAttribute entries from MappingData and
 * expands custom entries first, adding one attribute for each matching measured element. It then
 * sends each part-attribute entry by its Type either to processAttribute, which reads an attribute
 * of a named measured node, or to processElement, which reads a node value, optionally narrowed by
 * property rules in processElementProperties. The helpers share only the two trees and the output
 * list, and each creates its own RenvatecDataNodeFinder. A failure in a part-attribute entry is
 * rethrown as RenvatecException holding that mapping entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using DataServerResources;
using DataServerResources.Properties;

namespace RenvatecDataImporter
{
    /// <summary>
    /// RENVATEC Exception class
    /// </summary>
    public class RenvatecException : System.Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecException()
        {
        }

        /// <summary>
        /// Source data node
        /// </summary>
        public object source { get; set; }

        /// <summary>
        /// System exception
        /// </summary>
        public System.Exception SystemException { get; set; }
    }

    /// <summary>
    /// Renvatec part attribute class
    /// </summary>
    public class RenvatecPartAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecPartAttribute()
        {
            // Both stay null until a generator method fills them from the mapping and measured
            // trees.
            Name = null;
            Value = null;
        }

        /// <summary>
        /// Part attribute name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Part attribute value
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Renvatec part attribute generator class
    /// </summary>
    public class RenvatecPartAttributeGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecPartAttributeGenerator()
        {
            // With this constructor both trees are null, so callers must set MeasuredData and
            // MappingData before calling getPartAttributes, since every lookup runs against them.
            this.MeasuredData = null;
            this.MappingData = null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measuredData">Measured data</param>
        /// <param name="mappingData">Mapping data</param>
        public RenvatecPartAttributeGenerator(RenvatecDataNode measuredData, RenvatecDataNode mappingData)
        {
            this.MeasuredData = measuredData;
            this.MappingData = mappingData;
        }

        /// <summary>
        /// Measured data
        /// </summary>
        public RenvatecDataNode MeasuredData { get; set; }

        /// <summary>
        /// Mapping data
        /// </summary>
        public RenvatecDataNode MappingData { get; set; }

        /// <summary>
        /// Process attribute
        /// </summary>
        /// <param name="partAttribute">Part attribute</param>
        /// <returns>Renvatec part attribute</returns>
        private RenvatecPartAttribute processAttribute(RenvatecDataNode partAttribute)
        {
            // The mapping entry gives three values: Parent names the measured node to look up,
            // Name is the attribute read from that node, and TargetName becomes the result's name.
            // For example, Parent "Feature", Name "id" and TargetName "FeatureId" yield FeatureId
            // set to the id attribute of the Feature node that getDataNode returns.
            RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();
            string parentNodeName = renvatecDataNodeFinder.getDataNodeValue("Parent", partAttribute);
            string attributeName = renvatecDataNodeFinder.getDataNodeValue("Name", partAttribute);
            string targetName = renvatecDataNodeFinder.getDataNodeValue("TargetName", partAttribute);

            RenvatecPartAttribute renvatecPartAttribute = new RenvatecPartAttribute();

            RenvatecDataNode parentNode = renvatecDataNodeFinder.getDataNode(parentNodeName, MeasuredData);

            if (parentNode == null)
            {
                // A missing parent is fatal for this entry; processPartAttributes wraps it in an
                // RenvatecException that carries the mapping node.
                throw new Exception(LogStrings.DataServerInvalidParentNodeForPartAttribute);
            }

            // The value is stored as returned, with no check here on whether the attribute was
            // present.
            string attributeValue = renvatecDataNodeFinder.getDataAttributeValue(attributeName, parentNode);

            renvatecPartAttribute.Name = targetName;
            renvatecPartAttribute.Value = attributeValue;

            return renvatecPartAttribute;
        }

        /// <summary>
        /// Process element properties
        /// </summary>
        /// <param name="partAttributeProperties">Part attribute properties</param>
        /// <param name="partAttributeName">Part attribute name</param>
        /// <param name="partAttributeTargetName">Part attribute target name</param>
        /// <returns>Renvatec part attribute</returns>
        private RenvatecPartAttribute processElementProperties(List<RenvatecDataNode> partAttributeProperties, string partAttributeName, string partAttributeTargetName)
        {
            RenvatecPartAttribute renvatecPartAttribute = new RenvatecPartAttribute();
            RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();

            // Every measured node named partAttributeName is a candidate, and the property rules
            // below narrow the candidates to the single node whose value is used.
            List<RenvatecDataNode> possibleNodes = renvatecDataNodeFinder.getAllDataNodes(partAttributeName, MeasuredData);

            List<RenvatecDataNode> confirmedNodes = new List<RenvatecDataNode>();

            // A candidate is kept only if all of its property rules hold, so the rules are
            // combined with a logical AND.
            foreach (RenvatecDataNode node in possibleNodes)
            {
                bool nodeConfirmed = true;

                foreach (RenvatecDataNode propertyNode in partAttributeProperties)
                {
                    string propertyLocation = renvatecDataNodeFinder.getDataNodeValue("PropertySource", propertyNode);
                    string propertyType = renvatecDataNodeFinder.getDataNodeValue("PropertyType", propertyNode);
                    string propertyName = renvatecDataNodeFinder.getDataNodeValue("PropertyName", propertyNode);
                    string propertyValue = renvatecDataNodeFinder.getDataNodeValue("PropertyValue", propertyNode);

                    bool propertyConfirmed = true;

                    // PropertySource sets where to look relative to the candidate. For Sibling,
                    // Parent and Child, a PropertyType of "Element" tests elements and any other
                    // type tests attributes.
                    switch (propertyLocation)
                    {
                        // Sibling checks also receive partAttributeName, unlike the Parent and
                        // Child checks.
                        case "Sibling":
                            if (propertyType == "Element")
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasSiblingElement(node, partAttributeName, propertyName, propertyValue);
                            }
                            else
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasSiblingAttribute(node, partAttributeName, propertyName, propertyValue);
                            }
                            break;
                        case "Parent":
                            if (propertyType == "Element")
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasParentElement(node, propertyName, propertyValue);
                            }
                            else
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasParentAttribute(node, propertyName, propertyValue);
                            }
                            break;
                        case "Child":
                            if (propertyType == "Element")
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasChildElement(node, propertyName, propertyValue);
                            }
                            else
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasChildAttribute(node, propertyName, propertyValue);
                            }
                            break;
                        // For Self only the "Attribute" type is tested; any other type leaves
                        // propertyConfirmed true, so that rule passes every candidate.
                        case "Self":
                            if (propertyType == "Attribute")
                            {
                                propertyConfirmed = renvatecDataNodeFinder.nodeHasAttribute(node, propertyName, propertyValue);
                            }
                            break;

                        // An unknown or missing PropertySource aborts the whole entry, and
                        // processPartAttributes wraps the exception.
                        default:
                            throw new Exception(LogStrings.DataServerInvalidPropertyType + propertyLocation);
                    }

                    // A failed rule does not stop the inner loop, so the remaining rules are still
                    // read, and a later invalid PropertySource still throws for a candidate that
                    // has already failed.
                    if (!propertyConfirmed)
                    {
                        nodeConfirmed = false;
                    }
                }

                if (nodeConfirmed)
                {
                    confirmedNodes.Add(node);
                }
            }

            // Exactly one survivor is required. For example, if two candidates both pass every
            // rule, the count 2 is formatted into the message and nothing is added.
            if (confirmedNodes.Count != 1)
            {
                throw new Exception(string.Format(LogStrings.DataServerUnableToFilterDataBasedOnProperties, confirmedNodes.Count));
            }

            renvatecPartAttribute.Name = partAttributeTargetName;
            // The result is the surviving node's own value, not an attribute of it.
            renvatecPartAttribute.Value = confirmedNodes[0].Value;

            return renvatecPartAttribute;
        }

        /// <summary>
        /// Process element
        /// </summary>
        /// <param name="partAttribute">Part attribute</param>
        /// <returns>Renvatec part attribute</returns>
        private RenvatecPartAttribute processElement(RenvatecDataNode partAttribute)
        {
            RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();
            string parentNodeName = renvatecDataNodeFinder.getDataNodeValue("Parent", partAttribute);
            string attributeName = renvatecDataNodeFinder.getDataNodeValue("Name", partAttribute);
            string targetName = renvatecDataNodeFinder.getDataNodeValue("TargetName", partAttribute);

            // A null result, not an empty list, selects the plain path; only that null check
            // decides whether property filtering is used.
            List<RenvatecDataNode> partAttributeProperties = renvatecDataNodeFinder.getAllDataNodes("PartAttributeProperty", partAttribute);

            if (partAttributeProperties == null)
            {
                RenvatecPartAttribute renvatecPartAttribute = new RenvatecPartAttribute();

                // The value comes from a child lookup: first the node named Parent in the measured
                // tree, then the node named Name searched from that parent.
                RenvatecDataNode parentNode = renvatecDataNodeFinder.getDataNode(parentNodeName, MeasuredData);
                RenvatecDataNode attributeNode = renvatecDataNodeFinder.getDataNode(attributeName, parentNode);

                renvatecPartAttribute.Name = targetName;
                renvatecPartAttribute.Value = attributeNode.Value;

                return renvatecPartAttribute;
            }
            else
            {
                return processElementProperties(partAttributeProperties, attributeName, targetName);
            }
        }

        /// <summary>
        /// Process custom attributes
        /// </summary>
        /// <param name="customAttributes">Custom attributes</param>
        /// <param name="partAttributeValues">Part attribute values</param>
        private void processCustomAttributes(IEnumerable<RenvatecDataNode> customAttributes, ICollection<RenvatecPartAttribute> partAttributeValues)
        {
            RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();

            foreach (RenvatecDataNode customAttribute in customAttributes)
            {
                // The four values are the element name to search for in the measured tree, the key
                // mode, the path that gives the key, and the path whose value becomes the
                // attribute value.
                string customKeySite = renvatecDataNodeFinder.getDataNodeValue("CustomAttributeSourceElement", customAttribute);
                string customKeyType = renvatecDataNodeFinder.getDataNodeValue("CustomAttributeSourceName", customAttribute);
                string customKeyPath = renvatecDataNodeFinder.getDataNodeValue("CustomAttributeKey", customAttribute);
                string customValuePath = renvatecDataNodeFinder.getDataNodeValue("CustomAttributeValue", customAttribute);

                // An entry missing any of the four values is skipped without error.
                if (customKeySite != null && customKeyType != null && customKeyPath != null && customValuePath != null)
                {
                    List<RenvatecDataNode> customElements = renvatecDataNodeFinder.getAllDataNodes(customKeySite, MeasuredData);

                    // A null result from getAllDataNodes is treated as an empty list, so an absent
                    // source element adds nothing.
                    foreach (RenvatecDataNode customElement in customElements ?? new List<RenvatecDataNode>())
                    {
                        string customName;

                        // With mode "Element Value" the key is the text found at customKeyPath.
                        // With any other mode string the key is the Name of the node found there,
                        // and a missing node throws.
                        if (customKeyType == "Element Value") //Using the element's value as the CustomAttribute's key
                        {
                            customName = renvatecDataNodeFinder.getDataNodeValue(customKeyPath, customElement);

                            if (customName == null)
                            {
                                throw new Exception(LogStrings.DataServerUnableToFindNameNode);
                            }
                        }
                        else //Using the found node's name as the CustomAttribute's key
                        {
                            RenvatecDataNode customNode = renvatecDataNodeFinder.getDataNode(customKeyPath, customElement);

                            if (customNode == null)
                            {
                                throw new Exception(LogStrings.DataServerUnableToFindValueNode);
                            }

                            customName = customNode.Name;
                        }

                        // No null check is made here, so a custom attribute can be added with a
                        // null value.
                        string customValue = renvatecDataNodeFinder.getDataNodeValue(customValuePath, customElement);

                        RenvatecPartAttribute renvatecPartAttribute = new RenvatecPartAttribute();

                        renvatecPartAttribute.Name = customName;
                        renvatecPartAttribute.Value = customValue;

                        // Results are appended to the shared list with no duplicate check, so each
                        // matching element adds its own entry even when names repeat.
                        partAttributeValues.Add(renvatecPartAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// Process part attributes
        /// </summary>
        /// <param name="partAttributes">Part attributes</param>
        /// <param name="partAttributeValues">Part attribute values</param>
        private void processPartAttributes(IEnumerable<RenvatecDataNode> partAttributes, ICollection<RenvatecPartAttribute> partAttributeValues)
        {
            foreach (RenvatecDataNode partAttribute in partAttributes)
            {
                // Any failure for one mapping entry is rethrown as RenvatecException holding that
                // entry, so callers can report which mapping line failed; the first failure ends
                // the loop.
                RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();

                try
                {
                    // Type selects the handler; a missing Type is null, which the switch sends to
                    // the default branch.
                    string partAttributeType = renvatecDataNodeFinder.getDataNodeValue("Type", partAttribute);

                    RenvatecPartAttribute renvatecPartAttribute = null;

                    switch (partAttributeType)
                    {
                        case "Attribute":
                            renvatecPartAttribute = processAttribute(partAttribute);
                            break;
                        case "Element":
                            renvatecPartAttribute = processElement(partAttribute);
                            break;

                        default:
                            throw new Exception(LogStrings.DataServerInvalidPartAttributeType + partAttributeType);
                    }

                    if (renvatecPartAttribute != null)
                    {
                        partAttributeValues.Add(renvatecPartAttribute);
                    }
                }
                catch (System.Exception ex)
                {
                    // The caught exception is kept in SystemException and the failing mapping node
                    // in source, so callers can report both.
                    throw new RenvatecException{ source = partAttribute, SystemException = ex };
                }
            }
        }

        /// <summary>
        /// Get part attributes from part attribute mapping file
        /// </summary>
        /// <returns>A list of Renvatec part attributes</returns>
        public List<RenvatecPartAttribute> getPartAttributes()
        {
            List<RenvatecPartAttribute> partAttributeValues = new List<RenvatecPartAttribute>();

            RenvatecDataNodeFinder renvatecDataNodeFinder = new RenvatecDataNodeFinder();

            // Both lookups run against the mapping tree, not the measured data.
            List<RenvatecDataNode> partAttributes = renvatecDataNodeFinder.getAllDataNodes("PartAttribute", MappingData);

            List<RenvatecDataNode> customAttributes = renvatecDataNodeFinder.getAllDataNodes("CustomAttribute", MappingData);

            // An exception is thrown only when both kinds are absent; either one alone is enough
            // to continue.
            if (partAttributes == null && customAttributes == null)
            {
                throw new Exception(LogStrings.DataServerNoAttributesFound);
            }

            // Custom attributes are processed before part attributes, so they come first in the
            // returned list.
            if (customAttributes != null)
            {
                processCustomAttributes(customAttributes, partAttributeValues);
            }

            if (partAttributes != null)
            {
                processPartAttributes(partAttributes, partAttributeValues);
            }

            // An empty result is returned as null rather than an empty list. This happens, for
            // example, when the only entries are custom attributes whose source elements do not
            // occur in the measured data, so callers must check for null.
            if (partAttributeValues.Count == 0)
            {
                return null;
            }

            return partAttributeValues;
        }
    }
}
