using DataServerCommon;
using DataServerResources;
using DataServerResources.Properties;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace RenvatecDataImporter
{
    /// <summary>
    /// Renvatec xml loader class
    /// </summary>
    public class RenvatecXmlLoader : RenvatecDataLoader
    {
        /// <summary>
        /// Xml reader
        /// </summary>
        private XmlReader xmlReader;

        /// <summary>
        /// Constructor
        /// </summary>
        public RenvatecXmlLoader()
        {
            xmlReader = null;
            id = 0;
        }

        /// <summary>
        /// ID
        /// </summary>
        private int id;

        /// <summary>
        /// Parse xml
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="parentNode">Parent node</param>
        /// <returns>Renvatec data node</returns>
        private RenvatecDataNode parseXml(XmlNode node, RenvatecDataNode parentNode = null)
        {
            // We only want element and text nodes.
            if (node.NodeType != XmlNodeType.Element && node.NodeType != XmlNodeType.Text)
            {
                // Comments, CDATA, processing instructions and other node kinds are dropped, along
                // with any content under them.
                return null;
            }

            // A text node holds the value of its parent node
            if (node.NodeType == XmlNodeType.Text)
            {
                if (parentNode == null)
                {
                    throw new Exception(LogStrings.DataServerInvalidParentNode);
                }
                else
                {
                    // Text is copied onto the parent's Value; with mixed content the last text run
                    // wins.
                    parentNode.Value = node.Value;
                    return null;
                }
            }

            // Create a new renvatec data node
            RenvatecDataNode renvatecNode = new RenvatecDataNode(node.Name, node.Value) { Parent = parentNode, ID = ++id };
            
            // Add in the attributes
            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    renvatecNode.Attributes.Add(new RenvatecDataAttribute(attribute.Name, attribute.Value, ++id));
                }
            }

            // Loop through the child nodes
            if (node.HasChildNodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    RenvatecDataNode child = parseXml(childNode, renvatecNode);

                    // Add the new node to the parent node
                    if (child != null)
                    {
                        renvatecNode.Children.Add(child);
                    }
                }
            }

            return renvatecNode;
        }

        /// <summary>
        /// Process xml document
        /// </summary>
        /// <param name="document">Xml document</param>
        /// <returns>Renvatec data node</returns>
        private RenvatecDataNode processXmlDocument(XmlDocument document)
        {
            RenvatecDataNode renvatecNode = null;

            // Get the first node of the document
            XmlNode node = document.FirstChild;

            // Skips an XML declaration, comments or a doctype ahead of the root element; a
            // document with no element gives null.
            while (node != null && node.NodeType != XmlNodeType.Element)
            {
                node = node.NextSibling;
            }

            if (node != null)
            {
                renvatecNode = parseXml(node, null);
            }

            return renvatecNode;
        }

        /// <summary>
        /// Create xml document
        /// </summary>
        /// <param name="xml">Xml string</param>
        /// <param name="loadFromFile">True if load from file</param>
        /// <returns>Xml doc</returns>
        private XmlDocument createXmlDocument(string xml, bool loadFromFile = false)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external entities and DTDs are not fetched while loading.
            document.XmlResolver = null;

            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true
            };

            if (loadFromFile)
            {
                xmlReader = XmlReader.Create(xml, settings);
                document.Load(xmlReader);
            }
            else
            {
                document.LoadXml(xml);
            }

            // sourceData keeps the markup before the line-break and tab stripping below.
            sourceData = document.InnerXml;

            // Removing newlines, tabs and carriage returns also changes text values that contain
            // them, e.g. "a\tb" becomes "ab". Each InnerXml assignment reparses the whole
            // document.
            document.InnerXml = document.InnerXml.Replace("\n", "");
            document.InnerXml = document.InnerXml.Replace("\t", "");
            document.InnerXml = document.InnerXml.Replace("\r", "");

            return document;
        }

        /// <summary>
        /// Import xml
        /// </summary>
        /// <param name="xml">Xml string</param>
        /// <returns>Renvatec data node</returns>
        private RenvatecDataNode importXml(string xml)
        {
            XmlDocument document = createXmlDocument(xml);

            return processXmlDocument(document);
        }

        /// <summary>
        /// Import xml from file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Renvatec data node</returns>
        private RenvatecDataNode importXmlFromFile(string filePath)
        {
            try
            {
                // Cleared first so the finally block never closes a reader left over from an
                // earlier load.
                xmlReader = null;

                XmlDocument document = createXmlDocument(filePath, true);

                return processXmlDocument(document);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Load data
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>Renvatec data node</returns>
        public override RenvatecDataNode loadData(object data)
        {
            // A null argument throws NullReferenceException here before the type check runs.
            if (data.GetType() != typeof(string))
            {
                throw new Exception(LogStrings.DataServerInvalidXmlDataInput);
            }

            id = 0;
            return importXml((string)data);
        }

        /// <summary>
        /// Load data from file
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>Renvatec data node</returns>
        public override RenvatecDataNode loadDataFromFile(string fileName)
        {
            id = 0;
            return importXmlFromFile(fileName);
        }
    }
}
