using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

using DPPStrings;
using ICSharpCode.SharpZipLib.Zip;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Tools to write XML node, Read XML node and Attributes
    /// </summary>
    public class XMLFile
    {

        #region Element / Attribute

        /// <summary>
        /// Get sub-element. Creat if it is not exist.
        /// </summary>
        /// <param name="parent">Parent node.</param>
        /// <param name="name">Tag.</param>
        /// <returns>Sub-element.</returns>
        public static XElement RetrieveElement(XContainer parent, string name)
        {
            if (parent == null) { return null; }

            // Making the name legal keeps a name such as "2 cols" from failing in XName, and it
            // matches the name the Find and Read methods look up. In that example "2 cols" becomes
            // "_2_cols".
            name = GetLegalString(name);
            XElement node = parent.Element(name);
            // An existing child is reused, so repeated calls never add duplicates. Only the first
            // child with this name is ever returned.
            if (node == null)
            {
                node = new XElement(name);
                parent.Add(node);
            }

            return node;
        } // End of RetrieveElement()

        /// <summary>
        /// Get sub-element. Creat if it is not exist.
        /// </summary>
        /// <param name="parent">Parent node.</param>
        /// <param name="subEleName">Tag.</param>
        /// <param name="name">Sub-element of subEleName.</param>
        /// <returns></returns>
        public static XElement RetrieveElement(XContainer parent, string subEleName, string name)
        {
            if (parent == null) { return null; }

            // The inner call creates subEleName under parent if it is absent, so both levels exist
            // after this call.
            return XMLFile.RetrieveElement(XMLFile.RetrieveElement(parent, subEleName), name);
        } // End of RetrieveElement()

        /// <summary>
        /// Return a legal name.
        /// Invalid charactor is replaced by '_'
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetLegalString(string name)
        {
            // First character is digit
            if (System.Text.RegularExpressions.Regex.IsMatch(name, "^[\\d]"))
            {
                // An XML name cannot begin with a digit, so a leading "_" is added before the
                // other characters are replaced.
                name = "_" + name;
            }
            // Non-word character.
            return System.Text.RegularExpressions.Regex.Replace(name, @"\W", "_");
        } // End of GetLegalString()

        /// <summary>
        /// Find element by element name
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name of element need to find.</param>
        /// <returns>Element found.</returns>
        public static XElement FindElement(System.Xml.Linq.XContainer parent, string name)
        {
            if (parent == null) { return null; }

            name = GetLegalString(name);
            return parent.Element(name);
        } // End of FindElement()

        /// <summary>
        /// Find element by element name and index
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name of element need to find.</param>
        /// <param name="index">Expected element index.</param>
        /// <returns>Element found.</returns>
        public static XElement FindElement(XContainer parent, string name, int index)
        {
            if (parent == null) { return null; }

            List<XElement> nodes = FindElements(parent, name);

            // Only a count past the end is rejected. A negative index is not checked and makes the
            // list indexer throw.
            if (nodes == null || nodes.Count <= index) { return null; }

            return nodes[index];

        } // End of FindElement()

        /// <summary>
        /// Find elements by element name.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name of elements need to find.</param>
        /// <returns>Elements found.</returns>
        public static List<XElement> FindElements(XContainer parent, string name)
        {
            if (parent == null) { return null; }

            name = GetLegalString(name);

            // ToList takes a snapshot, so later edits to the tree do not change the returned list.
            return parent.Elements(name).ToList();
        } // End of FindElements()

        /// <summary>
        /// Find element by name and index in the specified name list.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name list of candidates.</param>
        /// <param name="index">Expected element index.</param>
        /// <returns>Element found.</returns>
        public static XElement FindElement(XContainer parent, string[] names, int index)
        {
            if (parent == null) { return null; }

            // Each candidate is made legal the same way as stored names, so a name such as "1st
            // item" matches the element "_1st_item".
            names = names.Select(p => XMLFile.GetLegalString(p)).ToArray();

            // i counts only the elements whose name is in the candidate list, not every child.
            int i = 0;
            foreach (XElement node in parent.Elements())
            {
                if (names.Contains<string>(node.Name.LocalName))
                {
                    ++i;
                    // The index is zero-based across all candidate names together, in document
                    // order. With names {"A","B"}, children A, C, B, A and index 1, the second
                    // match, B, is returned. A negative index returns the first match, and an
                    // index past the last match returns null.
                    if (i >= index + 1)
                    {
                        return node;
                    }
                }
            } // End of foreach()

            return null;
        } // End of XMLFile.FindElement()

        /// <summary>
        /// FindElements by name list.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name list of candidates.</param>
        /// <returns>Elements found.</returns>
        public static List<XElement> FindElements(XContainer parent, string[] names)
        {
            if (parent == null) { return null; }

            names = names.Select(p => XMLFile.GetLegalString(p)).ToArray();

            // An empty list is returned when nothing matches, unlike the null returned for a null
            // parent.
            List<XElement> nodes = new List<XElement>();
            foreach (XElement node in parent.Elements())
            {
                if (names.Contains<string>(node.Name.LocalName))
                {
                    nodes.Add(node);
                }
            } // End of foreach()

            return nodes;
        } // End of XMLFile.FindElement()

        /// <summary>
        /// Find descendant element by attribute name and value.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="attrName">Attribute name which is used to search.</param>
        /// <param name="attrValue">Attribute value.</param>
        /// <returns>Element which has the Attribute.</returns>
        public static XElement FindDescendantElement(XContainer parent, string attrName, string attrValue)
        {
            if (parent == null) { return null; }

            // The search covers every depth in document order and returns the first match. Passing
            // null for attrValue matches every element that lacks the attribute, because
            // ReadAttributeValue returns null for those.
            return parent.Descendants()
                .Where(p => ReadAttributeValue(p, attrName) == attrValue)
                .FirstOrDefault();
        } // End of FindDescendantElement()

        /// <summary>
        /// Find decendent elements which have the same attribute name and value.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="attrName">Attribute name which is used to search.</param>
        /// <param name="attrValue">Attribute value.</param>
        /// <returns>Elements which has the Attribute.</returns>
        public static List<XElement> FindDescendantElements(XContainer parent, string attrName, string attrValue)
        {
            if (parent == null) { return null; }

            // The same null rule applies here, so a null attrValue collects every descendant that
            // lacks the attribute.
            return parent.Descendants()
                .Where(p => ReadAttributeValue(p, attrName) == attrValue).ToList();

        }// End of FindDescendantElements()

        /// <summary>
        /// Find descendent elements. Its subelement has attribute and value
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="subEleName">Name of element to seek for in first.</param>
        /// <param name="attrName">Attribute name.</param>
        /// <param name="attrValue">Attribute value.</param>
        /// <returns></returns>
        public static XElement FindDescendantElement(XContainer parent, string subEleName, string attrName, string attrValue)
        {
            if (parent == null) { return null; }

            subEleName = GetLegalString(subEleName);
            // Only descendants with the legalized element name are tested, at any depth and not
            // only direct children.
            return parent.Descendants(subEleName)
                .Where(p => ReadAttributeValue(p, attrName) == attrValue)
                .FirstOrDefault();
        }

        /// <summary>
        /// Find descendent elements. Its subelement has attribute and value
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="subEleName">Name of element to seek for in first.</param>
        /// <param name="attrName">Attribute name.</param>
        /// <param name="attrValue">Attribute value.</param>
        /// <returns></returns>
        public static List<XElement> FindDescendantElements(XContainer parent, string subEleName, string attrName, string attrValue)
        {
            if (parent == null) { return null; }

            subEleName = GetLegalString(subEleName);
            return parent.Descendants(subEleName)
                .Where(p => ReadAttributeValue(p, attrName) == attrValue)
                .ToList();
        }

        /// <summary>
        /// Write value to element.
        /// value not to write if it is null. 
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="name">Name of element.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XContainer parent, string name, object value)
        {
            // The element is created even when value is null, so calling this always leaves an
            // element named by name. A null parent makes node null, and then a non-null value
            // throws.
            XElement node = XMLFile.RetrieveElement(parent, name);
            if (value != null)
            {
                // SetValue replaces all existing content of the element with the text form of
                // value.
                node.SetValue(value);
            }
        } //End of WriteElementValue()
        #endregion


        #region Attribute

        /// <summary>
        /// Find Attribute by its name.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="attrName">Name of attribute.</param>
        /// <returns>Attribute found.</returns>
        public static XAttribute FindAttribute(XElement node, string attrName)
        {
            if (node == null) { return null; }
            attrName = GetLegalString(attrName);

            return node.Attribute(attrName);
        } // End of FindAttribute()

        /// <summary>
        /// Read value of node
        /// </summary>
        /// <param name="node">The element.</param>
        /// <returns>Value of the element.</returns>
        public static string GetElementValue(XElement node)
        {
            if (node == null) { return null; }

            string value = node.Value;
            // Only CR, LF and spaces are trimmed. Tabs and inner whitespace are kept, so indented
            // multi-line text keeps its inner layout.
            if (value != null) { value = value.Trim(new char[] { '\r', '\n', ' ' }); }
            return value;

        } // End of GetElementValue()

        /// <summary>
        /// Read value of the attribute as a string.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The string value.</returns>
        public static string ReadAttributeValue(XElement node, string attrName)
        {
            // A null node and a missing attribute both give null. An attribute that is present but
            // empty gives "", which is not null.
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);
            if (attr != null) { return attr.Value; }
            return null;

        } // End of ReadAttributeValue()

        /// <summary>
        /// Read value of the attribute as a string.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The string value.</returns>
        public static string ReadAttributeValue(XElement node, string attrName, string defaultValue)
        {
            if (node == null) { return defaultValue; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            // An empty attribute returns "" and not defaultValue, because only a missing attribute
            // falls back to the default.
            if (attr != null) { return attr.Value; }
            return defaultValue;
        } // End of ReadAttributeValue()

        /// <summary>
        /// Read attribute value as a string.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">The name of child element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>String value of the string.</returns>
        public static string ReadAttributeValue(XElement node, string subEleName, string attrName, string defaultValue)
        {
            if (node == null) { return defaultValue; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return defaultValue; }

            return ReadAttributeValue(subNode, attrName, defaultValue);

        } // End of ReadAttributeValue()

        /// <summary>
        /// Read attribute value as a string.
        /// If the value field is blank, then a NULL value is returned
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The string value.</returns>
        public static List<string> ReadAttributeValueAsStringList(XElement node, string attrName)
        {
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            // An empty attribute still goes to ConvertStringToList and gives whatever that returns
            // for "", not null.
            if (attr != null) { return DPApplication.ConvertStringToList(attr.Value, ","); }

            return null;
        } // End of ReadAttributeValueAsStringList()


        /// <summary>
        /// Read attribute value as a string list.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The string list value.</returns>
        public static List<string> ReadAttributeValueAsStringList(XElement node, string attrName, List<string> defaultValue)
        {
            if (node == null) { return defaultValue; }

            attrName = GetLegalString(attrName);
            XAttribute attr = node.Attribute(attrName);

            // The default applies only when the attribute is missing, not when it is empty.
            if (attr != null) { return DPApplication.ConvertStringToList(attr.Value, ","); }

            return defaultValue;
        } // End of ReadAttributeValueAsStringList()

        /// <summary>
        /// Read attribute value as a string list.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The string list value.</returns>
        public static List<string> ReadAttributeValueAsStringList(XElement node, string subEleName, string attrName)
        {
            if (node == null) { return null; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return null; }

            return ReadAttributeValueAsStringList(subNode, attrName);
        } // End of ReadAttributeValueAsStringList()


        /// <summary>
        /// Read attribute value as a string list.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The string list value.</returns>
        public static List<string> ReadAttributeValueAsStringList(XElement node, string subEleName, string attrName, List<string> defaultValue)
        {
            if (node == null) { return defaultValue; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return defaultValue; }

            return ReadAttributeValueAsStringList(subNode, attrName, defaultValue);
        } // End of ReadAttributeValueAsStringList()


        /// <summary>
        /// Read attribute value as a boolean.
        /// If the value field is blank, then a NULL value is returned.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The boolean value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>        
        public static bool? ReadAttributeValueAsBool(XElement node, string attrName)
        {
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            if (attr != null)
            {
                bool value = false;
                // bool.TryParse accepts only "True" or "False" in any case, with surrounding
                // whitespace. "1", "yes" and "" fail and go to the error path.
                if (bool.TryParse(attr.Value, out value))
                {
                    return value;
                }
                else
                {
                    // The bool failure uses the int-format resource text. The message ends with
                    // the attribute's XML form, for example name="x".
                    string message = DPApplication.GetAppResource("strWrongIntFormatErr");
                    ExceptionHandler.ThrowException(String.Format(message + " {0}.", attr.ToString()), true);
                }
            }
            // This is reached when the attribute is missing, or if ThrowException returns without
            // throwing.
            return null;
        } // End of ReadAttributeValueAsBool()

        /// <summary>
        /// Read attribute value as a boolean.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The boolean value or NULL if parameters are NULL</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static bool? ReadAttributeValueAsBool(XElement node, string subEleName, string attrName)
        {
            if (node == null) { return null; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return null; }

            return ReadAttributeValueAsBool(subNode, attrName);
        } // End of ReadAttributeValueAsBool()

        /// <summary>
        /// Read attribute value as a boolean.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The boolean value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static bool ReadAttributeValueAsBool(XElement node, string attrName, bool defaultValue)
        {
            if (node == null) { return defaultValue; }

            // The default replaces only a missing attribute. A badly formed value still goes
            // through the error path of the nullable overload.
            bool? value = ReadAttributeValueAsBool(node, attrName);
            if (!value.HasValue) { return defaultValue; }
            return value.GetValueOrDefault();
        } // End of ReadAttributeValueAsBool()

        /// <summary>
        /// Read attribute value as a boolean.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The boolean value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static bool ReadAttributeValueAsBool(XElement node, string subEleName, string attrName, bool defaultValue)
        {
            if (node == null) { return defaultValue; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return defaultValue; }

            return ReadAttributeValueAsBool(subNode, attrName, defaultValue);
        } // End of ReadAttributeValueAsBool()


        /// <summary>
        /// Read attribute value as an int.
        /// If the value field is blank, then a NULL value is returned.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The int value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static int? ReadAttributeValueAsInt(XElement node, string attrName)
        {
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            if (attr != null)
            {
                int value = 0;
                // NumberStyles.Any allows thousands separators, currency symbols, parentheses and
                // an exponent in the culture's format. For example "1,000" parses to 1000 when the
                // culture's group separator is ",". A value outside the int range fails and goes
                // to the error path.
                if (int.TryParse(attr.Value, System.Globalization.NumberStyles.Any, DPApplication.DefaultCultureInfo, out value))
                {
                    return value;
                }
                else
                {
                    string message = DPApplication.GetAppResource("strWrongIntFormatErr");
                    ExceptionHandler.ThrowException(String.Format(message + " {0}.", attr.ToString()), true);
                }
            }
            return null;
        } // End of ReadAttributeValueAsInt()

        /// <summary>
        /// Read attribute value as an int.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The int value or NULL if a parameter is NULL.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static int? ReadAttributeValueAsInt(XElement node, string subEleName, string attrName)
        {
            if (node == null) { return null; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return null; }

            return ReadAttributeValueAsInt(subNode, attrName);
        } // End of ReadAttributeValueAsInt()


        /// <summary>
        /// Read attribute value as an int.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The int value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static int ReadAttributeValueAsInt(XElement node, string attrName, int defaultValue)
        {
            if (node == null) { return defaultValue; }

            // The default is used only when the attribute is missing, not when it is badly formed.
            int? value = ReadAttributeValueAsInt(node, attrName);
            if (!value.HasValue) { return defaultValue; }
            return value.GetValueOrDefault();
        } // End of ReadAttributeValueAsInt()

        /// <summary>
        /// Read attribute value as an int.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The int value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static int ReadAttributeValueAsInt(XElement node, string subEleName, string attrName, int defaultValue)
        {
            if (node == null) { return defaultValue; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return defaultValue; }

            return XMLFile.ReadAttributeValueAsInt(subNode, attrName, defaultValue);
        } // End of ReadAttributeValueAsInt()

        /// <summary>
        /// Read attribute value as a long.
        /// If the value field is blank, then a NULL value is returned.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The long value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static long? ReadAttributeValueAsLong(XElement node, string attrName)
        {
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            if (attr != null)
            {
                long value = 0;
                // The same parsing rules apply as for int, with the long range.
                if (long.TryParse(attr.Value, System.Globalization.NumberStyles.Any, DPApplication.DefaultCultureInfo, out value))
                {
                    return value;
                }
                else
                {
                    string message = DPApplication.GetAppResource("strWrongLongFormatErr");
                    ExceptionHandler.ThrowException(String.Format(message + " {0}.", attr.ToString()), true);
                }
            }
            return null;
        } // End of ReadAttributeValueAsLong()

        /// <summary>
        /// Read attribute value as a long.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The long value or NULL if parameter is NULL.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static long? ReadAttributeValueAsLong(XElement node, string subEleName, string attrName)
        {
            if (node == null) { return null; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return null; }

            return ReadAttributeValueAsLong(subNode, attrName);
        } // End of ReadAttributeValueAsLong()


        /// <summary> 
        /// Read attribute value as a long.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The long value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static long ReadAttributeValueAsLong(XElement node, string attrName, long defaultValue)
        {
            if (node == null) { return defaultValue; }

            // The default replaces only a missing attribute.
            long? value = ReadAttributeValueAsLong(node, attrName);
            if (!value.HasValue) { return defaultValue; }
            return value.GetValueOrDefault();
        } // End of ReadAttributeValueAsLong()

        /// <summary>
        /// Read attribute value as a long.
        /// </summary>
        /// <param name="node">The parent element.</param>
        /// <param name="subEleName">Name of child element. </param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The long value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static long ReadAttributeValueAsLong(XElement node, string subEleName, string attrName, long defaultValue)
        {
            if (node == null) { return defaultValue; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return defaultValue; }

            return XMLFile.ReadAttributeValueAsLong(subNode, attrName, defaultValue);
        } // End of ReadAttributeValueAsLong()


        /// <summary>
        /// Read attribute value as a double.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The double value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static double? ReadAttributeValueAsDouble(XElement node, string attrName)
        {
            if (node == null) { return null; }

            attrName = GetLegalString(attrName);

            XAttribute attr = node.Attribute(attrName);

            if (attr != null)
            {
                double value = 0;
                // Parsing uses DefaultCultureInfo, not the current culture, so files read the same
                // on any machine. NumberStyles.Any accepts group separators, so "1,5" may read as
                // 15 in a culture where "," groups digits.
                if (double.TryParse(attr.Value, System.Globalization.NumberStyles.Any, DPApplication.DefaultCultureInfo, out value))
                {
                    return value;
                }
                else
                {
                    string message = DPApplication.GetAppResource("strWrongDoubleFormatErr");
                    ExceptionHandler.ThrowException(String.Format(message + " {0}.", attr.ToString()), true);
                }
            }
            return null;
        } // End of ReadAttributeValueAsDouble()

        /// <summary>
        /// Read attribute value as a double.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The double value.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static double ReadAttributeValueAsDouble(XElement node, string attrName, double defaultValue)
        {
            if (node == null) { return defaultValue; }

            // The default replaces only a missing attribute.
            double? value = ReadAttributeValueAsDouble(node, attrName);
            if (!value.HasValue) { return defaultValue; }
            return value.GetValueOrDefault();
        } // End of ReadAttributeValueAsDouble()

        /// <summary>
        /// Read attribute value as a double.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <returns>The double value or NULL if parameter is NULL.</returns>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static double? ReadAttributeValueAsDouble(XElement node, string subEleName, string attrName)
        {
            if (node == null) { return null; }

            subEleName = GetLegalString(subEleName);
            XElement subNode = node.Element(subEleName);

            if (subNode == null) { return null; }

            return ReadAttributeValueAsDouble(subNode, attrName);
        } // End of ReadAttributeValueAsDouble()


        /// <summary>
        /// Write value to attribute.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="attrValue">Value to write.</param>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static void WriteAttributeValue(XElement node, string attrName, object attrValue)
        {
            // The name is made legal first. A null attrValue removes the attribute,
            // which is the behavior of SetAttributeValue.
            attrName = GetLegalString(attrName);
            node.SetAttributeValue(attrName, attrValue);
        } // End of WriteAttributeValue()

        /// <summary>
        /// Write a string list to attribute.
        /// </summary>
        /// <param name="node">The element.</param>
        /// <param name="attrName">Name of the attribute.</param>
        /// <param name="attrValue">Value to write.</param>
        public static void WriteAttributeValue(XElement node, string attrName, List<string> attrValue)
        {
            // The list is joined with ",", the same separator the string-list readers split on.
            // Items that contain "," will come back as extra items.
            attrName = GetLegalString(attrName);
            node.SetAttributeValue(attrName, DPApplication.ConvertListToString(attrValue, ","));
        } // End of WriteAttributeValue()

        /// <summary>
        /// Check the property value is default value or not.
        /// If that value is the same as the default value,
        /// XML Node will not be saved to file.
        /// </summary>
        /// <param name="node">Target XML node.</param>
        /// <param name="attrName">Attribute to write to node.</param>
        /// <param name="attrValue">The value to be written.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <exception cref="DPException">Throw test status exception.</exception>
        public static void WriteAttributeValue(XElement node, string attrName, object attrValue, object defaultValue)
        {
            attrName = GetLegalString(attrName);

            // The value is removed rather than written when it equals the default. Writing a
            // non-default value through the same name keeps the file holding only the attributes
            // that differ. object.Equals also compares boxed values by content, so the int 5
            // matches a default of 5, but the int 5 does not match the long 5.
            if (Object.ReferenceEquals(attrValue, defaultValue) || object.Equals(attrValue, defaultValue))

            {
                XAttribute attr = node.Attribute(attrName);
                if (attr != null)
                {
                    // After removal a later read returns its default or null, so the default
                    // passed here should match the default passed when reading.
                    attr.Remove();
                }
            }
            else
            {
                // Here the name has been made legal first, as in the two-argument and list
                // overloads, so the name written is the one the readers look up.
                node.SetAttributeValue(attrName, attrValue);
            }
        } // End of WriteAttributeValue()

        #endregion
    }
}
