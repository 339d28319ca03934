using System;
using System.Collections;
using System.Xml;
using SPF.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

// PURPOSE: .Net wrapper for the SOAPException thrown by Web Services. SOAPException hides the attributes and standard elements of the SOAP Exception detail element that html call to web services throw. This class stores those attributes and elements

namespace SPF.Client
{
    /// <summary>
    /// Server error rebuilt from XML or SOAP detail, adding the reporting procedure and file name.
    /// </summary>
    public class SPFServerException : SPFException
    {
        private string mstrProcedure;
        private string mstrFileName;

        /// <summary>
        /// The f attribute is used both as Source and as FileName; p becomes Procedure.
        /// </summary>
        protected SPFServerException(XmlElement pnodError, string pstrString, int pintNumber) : base(pstrString, pintNumber, ExtractParameters(ref pnodError), XmlUtilities.GetXMLAttribute(pnodError, "f", ""))
        {

            SetAttributes(ref pnodError);
        }

        protected SPFServerException(XmlElement pnodError, string pstrString, int pintNumber, ref Exception pobjInnerException) : base(pstrString, pintNumber, ExtractParameters(ref pnodError), XmlUtilities.GetXMLAttribute(pnodError, "f", ""), ref pobjInnerException)
        {
            SetAttributes(ref pnodError);
        }

        protected SPFServerException(string pstrMsg, int pintNum, string[] pstrParams, string pstrSrc, string pstrProceedure, string pstrFileName, Exception pobjInnerException) : base(pstrMsg, pintNum, pstrParams, pstrSrc, ref pobjInnerException)
        {
            mstrProcedure = pstrProceedure;
            mstrFileName = pstrFileName;
        }

        protected SPFServerException(string pstrMsg, int pintNum, string[] pstrParams, string pstrSrc, string pstrProceedure, string pstrFileName, string pstrStackTrace, Exception pobjInnerException) : base(pstrMsg, pintNum, pstrParams, pstrSrc, pstrStackTrace, ref pobjInnerException)
        {
            mstrProcedure = pstrProceedure;
            mstrFileName = pstrFileName;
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
        /// Every Error element in the whole document is taken in document order, regardless of
        /// where this node sits.
        /// </summary>
        public static SPFServerException Create(XmlElement pnodXMLNode)
        {
            IEnumerator objIterator;
            int xmlNodeNumber;
            XmlNodeList xmlNodeList = pnodXMLNode.SelectNodes("//Error");

            // Since each error must be generated as an SPFServerException in its own right then
            // We need to begin by creating the last inner exception, then updating the wrappers
            // To facillitate this we must use an enumerator of the nodelist, which we'll  start at the bottom
            // and work up using the MoveNext method...
            objIterator = xmlNodeList.GetEnumerator();
            SPFServerException objLastInnerException = null;
            // The first Error found becomes the innermost exception and each later one wraps the
            // previous, so the last in document order is returned outermost. Example: errors A, B,
            // C give C wrapping B wrapping A.
            while (objIterator.MoveNext())
            {
                XmlElement currentXMLNode = (XmlElement)objIterator.Current;

                // This is Set for this SPF Error only and NOT from other nested errors.
                xmlNodeNumber = Conversions.ToInteger(XmlUtilities.GetXMLAttribute(currentXMLNode, "n", "0"));

                SPFServerException objInnerException;
                if ((objLastInnerException == null))
                {
                    objInnerException = new SPFServerException(currentXMLNode, currentXMLNode.InnerText, xmlNodeNumber);
                }
                else
		        {
                    Exception objPreviousException = objLastInnerException;
                    objInnerException = new SPFServerException(currentXMLNode, currentXMLNode.InnerText, xmlNodeNumber, ref objPreviousException);
		        }
                objLastInnerException = objInnerException;
            } //end of while loop
            // Null when the document holds no Error element.
            return objLastInnerException; //Returns the Last Error created, chained to the previous ones....
        }

        /// <summary>
        /// The innermost detail is found first so the chain can be rebuilt from the inside outward
        /// via OuterException.
        /// </summary>
        public static SPFServerException Create(SoapExceptionHelper pobjSoapExceptionHelper)
        {
            Detail soapDetail = pobjSoapExceptionHelper.InnerException;
            // To facillitate this we must walk down the detail structure until nothing remains
            while (soapDetail != null && soapDetail.InnerException != null)
            {
                // Walks down the inner exception structure and references only the last one
                soapDetail = soapDetail.InnerException;
            } //end of while loop
            SPFServerException objLastInnerException = null;
            while (soapDetail != null)
            {
                // The first exception built gets a null inner exception; each later one wraps the
                // one before.
                SPFServerException objInnerException = new SPFServerException(soapDetail.Message, soapDetail.Number, soapDetail.Parameters, soapDetail.Source, soapDetail.Proceedure, soapDetail.FileName, soapDetail.StackTrace, objLastInnerException);
                objLastInnerException = objInnerException;
                if (soapDetail.OuterException == null)
                    soapDetail = null;
                else
                    soapDetail = soapDetail.OuterException;
            }
            // The outermost detail reached last is returned, with the full chain beneath it.
            return objLastInnerException;
        }

        private void SetAttributes(ref XmlElement pnodErrorNode)
        {
            mstrProcedure = pnodErrorNode.GetAttribute("p");
            mstrFileName = pnodErrorNode.GetAttribute("f");
        }

        /// <summary>
        /// Reads only the first Parameters child; with none, the result is null rather than an
        /// empty array.
        /// </summary>
        private static string[] ExtractParameters(ref XmlElement pnodErrorNode)
        {
            XmlNode NameArray = pnodErrorNode.SelectSingleNode("Parameters");
            SPFException.SPFParameters objParameters = new SPFException.SPFParameters(ref NameArray);
            return objParameters.ToString();
        }
    }
}
