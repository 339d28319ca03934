using System;
using System.Xml;

namespace SPF.Utilities
{
    /// <summary>
    /// Helpers to read, rename and build XML nodes.
    /// </summary>
    public class XmlUtilities
    {
        #region "METHODS"

        /// <summary>
        /// Method to read an attribute from an Xml node  and replace it with a default value if can't find a value or the value is an
        /// empty string.
        /// </summary>
        /// <param name="pobjNode"></param>
        /// <param name="pstrAttribute"></param>
        /// <param name="pstrDefault"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string GetXMLAttribute(XmlNode pobjNode, string pstrAttribute, string pstrDefault)
        {
            string strTemp = "";
            try
            {
                strTemp = pobjNode.Attributes.GetNamedItem(pstrAttribute.ToLower()).Value.Trim();
            }
            catch(Exception ex)
            {
                // Any lookup failure is swallowed so that the default is used.
                ex.ToString();
            }
            finally
            {
                if (string.Compare(strTemp, "") == 0)
                    strTemp = pstrDefault;
            }

            return strTemp;
        }

        /// <summary>
        /// This overload uses the name as given, whether the flag is true or false.
        /// </summary>
        public static string GetXMLAttribute(XmlNode pobjNode, string pstrAttribute, string pstrDefault, bool pblnIgnoreCase)
        {
            string strTemp = "";
            try
            {
                strTemp = pobjNode.Attributes.GetNamedItem(pstrAttribute).Value.Trim();
            }
            catch(Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                if (string.Compare(strTemp, "") == 0)
                    strTemp = pstrDefault;
            }

            return strTemp;
        }

        /// <summary>
        /// This procedure will create a new xml node with the specified name, copy all of the attributes from the
        /// old xml node and it's children.
        /// </summary>
        /// <param name="pstrNewName"></param>
        /// <param name="pobjXMLNode"></param>
        /// <param name="robjXMLNode"></param>
        /// <remarks></remarks>
        public static void RenameXMLNode(string pstrNewName, XmlNode pobjXMLNode, ref XmlNode robjXMLNode)
        {
            robjXMLNode = pobjXMLNode.OwnerDocument.CreateElement(pstrNewName);
            if (pobjXMLNode.Attributes.Count > 0)
            {
                foreach (XmlAttribute xAttrib in pobjXMLNode.Attributes)
                    robjXMLNode.Attributes.Append((XmlAttribute)xAttrib.Clone());
            }

            if (pobjXMLNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode xNode in pobjXMLNode.ChildNodes)
                    robjXMLNode.AppendChild(xNode.CloneNode(true));
            }
        }

        /// <summary>
        /// This procedure will use GetXMLAttribute to obtain the Name, Code & Description from a standard object
        /// </summary>
        /// <param name="pnodStdObj"></param>
        /// <param name="rstrNodeText"></param>
        /// <remarks></remarks>
        public static void BuildNodeText(XmlNode pnodStdObj, ref string rstrNodeText)
        {
            rstrNodeText = pnodStdObj.Attributes.GetNamedItem("n").Value;
            string strText;
            try
            {
                strText = pnodStdObj.Attributes.GetNamedItem("dpx").Value;
            }
            catch (Exception ex)
            {
                ex.ToString();
                strText = "";
            }

            if (string.Compare(strText, "") != 0)
                rstrNodeText = rstrNodeText + ", " + strText;
            if (string.Compare(pnodStdObj.Attributes.GetNamedItem("d").Value, "") != 0)
                rstrNodeText = rstrNodeText + ", " + pnodStdObj.Attributes.GetNamedItem("d").Value;
        }

        /// <summary>
        /// Method to handle the sytax of a XPath string and either find or recursively create the required nodes.
        /// </summary>
        /// <param name="pobjXmlNode"></param>
        /// <param name="pstrXPath"></param>
        /// <returns></returns>
        /// <remarks>This method returns the xml node added by the xpath resolution.</remarks>
        public static XmlNode BuildXPathStructure(XmlNode pobjXmlNode, string pstrXPath)
        {
            // Each path step that is not an attribute is reused if it exists and created if not. A
            // step such as "@x" appends a new attribute each time, even if one already exists.
            string[] dlist;
            XmlNode objCurrentNode;
            XmlDocument objDoc;
            if (pobjXmlNode is XmlDocument)
                objDoc = (XmlDocument)pobjXmlNode;
            else
                objDoc = pobjXmlNode.OwnerDocument;
            objCurrentNode = pobjXmlNode;
            // Leading or doubled slashes give empty segments, and CreateElement("") throws.
            dlist = pstrXPath.Split('/');
            foreach (string node in dlist)
            {
                if (!node.StartsWith("@"))
                {
                    if (objCurrentNode.SelectSingleNode(node) == null)
                        objCurrentNode = objCurrentNode.AppendChild(objDoc.CreateElement(node));
                    else
                        objCurrentNode = objCurrentNode.SelectSingleNode(node);
                }
                else
                    objCurrentNode = ((XmlElement)objCurrentNode).Attributes.Append(objCurrentNode.OwnerDocument.CreateAttribute(node.Replace("@", "")));
            }

            return objCurrentNode;
        }

        /// <summary>
        /// Method to add an xml element to a specific part of a document.
        /// </summary>
        /// <param name="pobjXMLDoc"></param>
        /// <param name="pobjXMLParentNode"></param>
        /// <param name="pstrNewElementName"></param>
        /// <param name="pstrNewElementInnerText"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static XmlElement AddXMLElement(XmlDocument pobjXMLDoc, XmlNode pobjXMLParentNode, string pstrNewElementName, string pstrNewElementInnerText)
        {
            XmlElement objNode = pobjXMLDoc.CreateElement(pstrNewElementName);
            objNode.InnerText = pstrNewElementInnerText;
            pobjXMLParentNode.AppendChild(objNode);
            return objNode;
        }

        #endregion "METHODS"
    }
}
