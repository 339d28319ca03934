/*
 * Reads a CMF file as XML and offers two operations. One lists the Name and SchemaVersion of every
 * Config element. The other copies the content of the ConfigBlock elements assigned to one config
 * into a new XML file in the temp folder. The constructor checks that the file exists and has a
 * .CMF extension, then keeps its path. Both methods open and read the file again from that path on
 * each call; the path is the only state they share. ExtractConfig wraps the copied elements in a
 * Container root and carries over the SoftwareVersion attribute of the source Container.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace SPF.Utilities
{
    /// <summary>
    /// Utility to Load CMF file and retrieve 
    /// information and individual <Config> blocks.
    /// </summary>
    public class CMFUtility
    {
        /// <summary>
        /// Stores CMF file path
        /// </summary>
        private string mstrSourceFilePath;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pstrCMFFilePath">
        /// Name of the file containing customization
        /// </param>
        /// <remarks>
        /// Validates if the file name specified is existent and valid CMF file
        /// </remarks>
        public CMFUtility(string pstrCMFFilePath)
        {
            mstrSourceFilePath = "";
            //Check if the file name given is existent
            mstrSourceFilePath = pstrCMFFilePath;
            // GetAvailableConfigs repeats these checks, so a file removed after construction is
            // also reported there.
            if (!File.Exists(mstrSourceFilePath))
            {
                throw new Exception("Specified file can not be found.");
            }
            // The extension is compared after ToUpper, so "a.cmf" and "a.CMF" both pass. A file
            // with no extension yields an empty string and is rejected.
            if (new FileInfo(mstrSourceFilePath).Extension.ToUpper() != ".CMF")
            {
                throw new Exception("Specified file is not a CMF file type.");
            }
        }

        /// <summary>
        /// Retrieves the list of Config names in the CMF file
        /// </summary>
        /// <returns>List of available config -SortedList</returns>
        public SortedList GetAvailableConfigs()
        {
            SortedList objConfigList = null;
            try
            {
                //Check if the file name given is existent
                if (!File.Exists(mstrSourceFilePath))
                {
                    throw new Exception("Specified file can not be found.");
                }
                if (new FileInfo(mstrSourceFilePath).Extension.ToUpper() != ".CMF")
                {
                    throw new Exception("Specified file is not a CMF file type.");
                }
                //Create an XML reader to read the file
                XmlReaderSettings objXMLReaderSetting = new XmlReaderSettings();
                objXMLReaderSetting.ValidationType = ValidationType.None;
                objXMLReaderSetting.IgnoreWhitespace = true;
                objXMLReaderSetting.IgnoreComments = true;
                objXMLReaderSetting.IgnoreProcessingInstructions = true;
                XmlReader objXmlReader = XmlReader.Create(mstrSourceFilePath);
                objConfigList = new SortedList();
                try
                {
                    // MoveToContent stops on the root element. Read() then advances before the
                    // first test, so the root element itself is never counted as a Config.
                    objXmlReader.MoveToContent();
                    while (objXmlReader.Read())
                    {
                        // This name match is case-insensitive, so "config" or "CONFIG" also count.
                        // The NodeType test skips end tags.
                        if (objXmlReader.Name.ToUpper() == "CONFIG" && objXmlReader.NodeType == XmlNodeType.Element)
                        {
                            string strConfigName = "";
                            string strSchemaVersion = "";
                            // A missing Name or SchemaVersion attribute leaves an empty string.
                            // MoveToElement puts the reader back on the element, so the next
                            // MoveToAttribute searches the same element.
                            if (objXmlReader.MoveToAttribute("Name"))
                            {
                                strConfigName = objXmlReader.Value;
                                objXmlReader.MoveToElement();
                            }
                            if (objXmlReader.MoveToAttribute("SchemaVersion"))
                            {
                                strSchemaVersion = objXmlReader.Value;
                                objXmlReader.MoveToElement();
                            }

                            // SortedList keeps the entries ordered by config name. Add throws on a
                            // duplicate name, which includes two Configs that both lack Name and
                            // so share the empty key.
                            objConfigList.Add(strConfigName, strSchemaVersion);
                        }
                    }
                }
                finally
                {
                    // Runs even when Add throws, so the file is released on every path.
                    if (objXmlReader != null)
                    {
                        objXmlReader.Close();
                        objXmlReader = null;
                    }
                }
                return objConfigList;
            }
            catch
            {
                // Rethrows with the original stack trace; the caller sees the reader's or
                // SortedList's own exception.
                throw;
            }
        }

        /// <summary>
        /// Extracts the Config block specified from the CMF file
        /// </summary>
        /// <param name="pstrConfigName">
        /// Name of the config specified in the CMF file
        /// </param>
        /// <returns>
        /// Extracts the referenced config block and creates as a temporary file
        /// </returns>
        public string ExtractConfig(string pstrConfigName)
        {
            FileStream objFileStream;
            XmlWriterSettings objWriterSettings;
            FileStream objReadFileStream;
            XmlReaderSettings objReaderSettings;
            XmlWriter objXMLWriter;
            XmlReader objXMLReader;
            // Removes characters that Windows forbids in file names; for example, "a/b" becomes
            // "ab". The stripped name is also the one matched against Configs lists and Config
            // names below.
            pstrConfigName = pstrConfigName.Replace("/", "");
            pstrConfigName = pstrConfigName.Replace("\\", "");
            pstrConfigName = pstrConfigName.Replace(":", "");
            pstrConfigName = pstrConfigName.Replace("*", "");
            pstrConfigName = pstrConfigName.Replace("?", "");
            pstrConfigName = pstrConfigName.Replace("\"", "");
            pstrConfigName = pstrConfigName.Replace("<", "");
            pstrConfigName = pstrConfigName.Replace(">", "");
            pstrConfigName = pstrConfigName.Replace("|", "");
            // The output file is named after the stripped config name, so each extraction of the
            // same name reuses one temp path.
            string strExtractedConfigFile = Path.Combine(Path.GetTempPath(), pstrConfigName + ".xml");
            // The delete is needed because FileMode.OpenOrCreate would otherwise keep bytes of an
            // older, longer file past the end of the new output.
            if (File.Exists(strExtractedConfigFile))
                File.Delete(strExtractedConfigFile);

            // Maps each Config Name to all of its attributes. It is filled only as Config elements
            // are read, so a ConfigBlock can refer only to Configs that appear earlier in the
            // file.
            Dictionary<string, Dictionary<string, string>> objConfigs = new Dictionary<string, Dictionary<string, string>>();

            objWriterSettings = new XmlWriterSettings();
            objWriterSettings.Indent = true;

            objFileStream = new FileStream(strExtractedConfigFile, FileMode.OpenOrCreate);
            objXMLWriter = XmlWriter.Create(objFileStream, objWriterSettings);

            // This root element stays open while blocks are copied and is closed just before the
            // finally block.
            objXMLWriter.WriteStartElement("Container");
            objXMLWriter.WriteAttributeString("CompSchema", "MetaSchema");
            objXMLWriter.WriteAttributeString("Scope", "Schema");
            objXMLWriter.WriteAttributeString("ContainerID", "EFSche");
            //Create an XML reader to read the file
            objReaderSettings = new XmlReaderSettings();
            objReaderSettings.IgnoreComments = true;
            objReaderSettings.IgnoreWhitespace = true;

            objReadFileStream = new FileStream(mstrSourceFilePath, FileMode.Open, FileAccess.Read);
            objXMLReader = XmlReader.Create(objReadFileStream, objReaderSettings);

            try
            {
                objXMLReader.MoveToContent();
                do
                {
                    // Unlike GetAvailableConfigs, these element names are compared
                    // case-sensitively.
                    if (objXMLReader.Name == "Container" && objXMLReader.NodeType == XmlNodeType.Element)
                    {
                        // After this loop the reader rests on the last attribute, not an element,
                        // so the Config and ConfigBlock tests below cannot match in the same pass.
                        while (objXMLReader.MoveToNextAttribute())
                        {
                            if (objXMLReader.Name == "SoftwareVersion")
                                objXMLWriter.WriteAttributeString("SoftwareVersion", objXMLReader.Value);
                        }
                    }
                    if (objXMLReader.Name == "Config" && objXMLReader.NodeType == XmlNodeType.Element)
                    {
                        Dictionary<string, string> objCurrConfig = new Dictionary<string, string>();
                        while (objXMLReader.MoveToNextAttribute())
                        {
                            objCurrConfig.Add(objXMLReader.Name, objXMLReader.Value);
                        }
                        // A Config without a Name attribute throws KeyNotFoundException here. A
                        // repeated Name throws on Add.
                        objConfigs.Add(objCurrConfig["Name"], objCurrConfig);
                    }
                    if (objXMLReader.Name == "ConfigBlock" && objXMLReader.NodeType == XmlNodeType.Element)
                    {
                        string[] strConfigs = null;
                        while (objXMLReader.MoveToNextAttribute())
                        {
                            if (objXMLReader.Name == "Configs")
                            {
                                // The split does not trim, so "A, B" yields " B", which must match
                                // a Config name exactly. A ConfigBlock with no Configs attribute
                                // leaves strConfigs null, and the foreach below then throws.
                                strConfigs = objXMLReader.Value.Split(new char[] { ',' });
                                // Returns to the element so that IsEmptyElement and the later Read
                                // calls start from the ConfigBlock itself.
                                objXMLReader.MoveToElement();
                                break;
                            }
                        }
                        bool blnShouldSuppress = false;
                        foreach (string strConfigName in strConfigs)
                        {
                            // Every config listed on the block must already be in objConfigs, or a
                            // KeyNotFoundException is thrown.
                            Dictionary<string, string> objCurrConfig = objConfigs[strConfigName];
                            string strValue = null;
                            if (objCurrConfig.TryGetValue("SuppressOutput", out strValue))
                            {
                                // Suppresses the block when any listed config has SuppressOutput
                                // exactly "True" and a name that starts with the requested name.
                                // Example: requesting "Plant" with Configs "Plant,PlantX", where
                                // PlantX has SuppressOutput="True", drops the block.
                                if (string.Compare(strValue, "True") == 0 && strConfigName.StartsWith(pstrConfigName))
                                    blnShouldSuppress = true;
                            }
                        }
                        // Loading needs an exact entry; a request for "Plant" does not load a
                        // block that lists only "PlantX".
                        bool blnLoadData = Array.IndexOf(strConfigs, pstrConfigName) > -1;
                        // An empty ConfigBlock has no content to copy, so it is skipped.
                        if (blnLoadData && !blnShouldSuppress && !objXMLReader.IsEmptyElement)
                        {
                            // Copies only elements, their attributes and their end tags. Text,
                            // CDATA and other node types inside the block are not written.
                            do
                            {
                                objXMLReader.Read();
                                if (objXMLReader.Name == "ConfigBlock" && objXMLReader.NodeType == XmlNodeType.EndElement)
                                    break;
                                XmlNodeType nTyp = objXMLReader.NodeType;
                                if (nTyp == XmlNodeType.Element)
                                {
                                    objXMLWriter.WriteStartElement(objXMLReader.Name);
                                    if(objXMLReader.HasAttributes)
                                        while (objXMLReader.MoveToNextAttribute())
                                        {
                                            objXMLWriter.WriteAttributeString(objXMLReader.Name, objXMLReader.Value);
                                        }
                                    // Moving back to the element is required, because
                                    // IsEmptyElement is read from the element node, not from an
                                    // attribute.
                                    objXMLReader.MoveToElement();

                                    // A self-closing source element produces no EndElement node,
                                    // so it is closed here at once.
                                    if (objXMLReader.IsEmptyElement)
                                        objXMLWriter.WriteEndElement();
                                }
                                else if (nTyp == XmlNodeType.EndElement)
                                    objXMLWriter.WriteEndElement();
                            } while (objXMLReader.Name != "ConfigBlock" || objXMLReader.NodeType != XmlNodeType.EndElement);
                        }
                    }
                } while (objXMLReader.Read());
                // Closes the Container root opened before the read loop.
                objXMLWriter.WriteEndElement();
            }
            finally
            {

                // XmlWriter and XmlReader leave a stream they were created over open on Close by
                // default, so each stream is flushed and closed separately afterwards.
                objXMLWriter.Flush();
                objXMLWriter.Close();
                objXMLWriter = null;
                objXMLReader.Close();
                objXMLReader = null;
                objFileStream.Flush();
                objFileStream.Close();
                objFileStream = null;
                objReadFileStream.Flush();
                objReadFileStream.Close();
                objReadFileStream = null;
            }
            // The caller receives the temp file path; the file stays on disk until the next
            // extraction of the same name deletes it.
            return strExtractedConfigFile;
        }
    }
}
