/*
 * Builds a chain of LoadException objects from XML error elements. CreateException visits every
 * descendant element named Exception in document order and creates one exception from each, with
 * its msg, num and src attributes and its Parameters child. Each new exception takes the one
 * before it as inner exception, so the result belongs to the last element and the first element is
 * the innermost. When no such element exists, null is returned.
 */
using System;
using System.Xml;
using SPF.Utilities;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Client
{
    public class LoadException : SPFException
    {
        private XmlDocument mdomObjectXML;
        private string mstrProcedure;
        private string mstrFileName;

        //Access ObjectXML

        public XmlDocument ObjectXML
        {
            get
            {
                return mdomObjectXML;
            }
            set
            {
                mdomObjectXML = value;
            }
        }

        public string Procedure
        {
            get
            {
                return mstrProcedure;
            }
        }

        public string FileName
        {
            get
            {
                return mstrFileName;
            }
        }
        /// <summary>
        /// ExtractParameters is static because it must run before the base constructor. When the
        /// src lookup yields an empty string, the base constructor walks the stack to choose a
        /// source.
        /// </summary>
        protected LoadException(XmlElement pnodError, string pstrString, int pintNumber) : base(pstrString, pintNumber, ExtractParameters(ref pnodError), XmlUtilities.GetXMLAttribute(pnodError, "src", ""))
        {

            SetAttributes(ref pnodError);
        }

        protected LoadException(XmlElement pnodError, string pstrString, int pintNumber, ref Exception pobjInnerException) : base(pstrString, pintNumber, ExtractParameters(ref pnodError), XmlUtilities.GetXMLAttribute(pnodError, "src", ""), ref pobjInnerException)
        {
            SetAttributes(ref pnodError);
        }

        /// <summary>
        /// Takes every value directly, with no XML, and does not read the element attributes.
        /// </summary>
        protected LoadException(string pstrMsg, int pintNum, string[] pstrParams, string pstrSrc, string pstrProceedure, string pstrFileName, Exception pobjInnerException) : base(pstrMsg, pintNum, pstrParams, pstrSrc, ref pobjInnerException)
        {
            mstrProcedure = pstrProceedure;
            mstrFileName = pstrFileName;
        }

        public static LoadException CreateException(XmlNode pnodXMLNode)
        {
            int xmlExceptionNumber;
            XmlNodeList colExceptionNodes = ((XmlElement)pnodXMLNode).GetElementsByTagName("Exception");
            LoadException objInnerException = null;
            string xmlExceptionMessage;
            XmlElement elmParent;
            var enumerator = colExceptionNodes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                elmParent = (XmlElement)enumerator.Current;
                // A missing num attribute falls back to "0", but non-numeric text makes the
                // conversion throw and abandons the whole chain.
                xmlExceptionNumber = Conversions.ToInteger(XmlUtilities.GetXMLAttribute(elmParent, "num", "0"));
                xmlExceptionMessage = XmlUtilities.GetXMLAttribute(elmParent, "msg", "");
                if (objInnerException == null)
                {
                    objInnerException = new LoadException(elmParent, xmlExceptionMessage, xmlExceptionNumber);
                }
                else
                {
                    Exception objPreviousException = objInnerException;
                    objInnerException = new LoadException(elmParent, xmlExceptionMessage, xmlExceptionNumber, ref objPreviousException);
                }

            }
            return objInnerException;
        }

        private void SetAttributes(ref XmlElement pnodErrorNode)
        {
            // GetAttribute returns an empty string, not null, when the attribute is absent.
            mstrProcedure = pnodErrorNode.GetAttribute("site");
            mstrFileName = pnodErrorNode.GetAttribute("src");
        }
        private static string[] ExtractParameters(ref XmlElement pnodErrorNode)
        {
            XmlNode NameArray = pnodErrorNode.SelectSingleNode("Parameters");
            SPFException.SPFParameters objParameters = new SPFException.SPFParameters(ref NameArray);
            // Yields null when the element has no Parameters child or no Parameter entries. The
            // base constructor then builds an empty SPFParameters from that null.
            return objParameters.ToString();
        }
    }
}
