/*
 * Turns the detail block of a SoapException into a chain of Detail objects. The constructor starts
 * at the detail element nested inside SoapException.Detail and walks down through each further
 * nested detail element, building one Detail per level. Each new Detail gets the previous one as
 * its outer link and is set as that one's inner link, so the chain can be walked both ways. The
 * first Detail built is exposed as InnerException. The Message, Source, TargetSite and StackTrace
 * properties read the top-level detail node directly, not the chain.
 */
using System;
using Microsoft.VisualBasic;
using System.Xml;
using System.Web.Services.Protocols;

namespace SPF.Client {
    public class SoapExceptionHelper {
        /// <summary>
        /// Head of the chain: the Detail built from the first nested detail element. It stays null
        /// when SoapException.Detail is null or has no detail child.
        /// </summary>
        private Detail lobjInnerException;
        public SoapExceptionHelper(SoapException soapException) {
            this.SoapException = soapException;
            Detail objNewDetail;
            XmlNode objDetail = SoapException.Detail != null ? SoapException.Detail.SelectSingleNode("detail") : null;
            // Holds the Detail built on the previous pass, so each level can be linked to the one
            // above it; null on the first pass marks the new Detail as the head.
            Detail objLastException = null; 
            while ((objDetail != null)) {
                int i;
                string[] strParameters = null;
                // Rebuilds the array on every pass, each time sized to the full parameter count
                // and filled, so the result is one entry per parameter node, in
                // document order. With no parameter nodes the array stays null.
                for (i = 0; (i <= (objDetail.SelectNodes("parameters/parameter").Count - 1)); i++) {
                    strParameters = new string[objDetail.SelectNodes("parameters/parameter").Count];
                    int j = 0;
                    foreach (XmlElement objNode in objDetail.SelectNodes("parameters/parameter")) {
                        strParameters[j] = objNode.InnerText;
                        j = (j + 1);
                    }
                }
                // With a number element present, the numeric constructor is used. An empty number
                // leaves the number at 0 and the message empty; otherwise the text must parse as
                // an Int32 or Convert.ToInt32 throws.
                if ((objDetail.SelectSingleNode("number") != null)) {
                    int intNumber = 0;
                    string strMessage = "";
                if (string.Compare(objDetail.SelectSingleNode("number").InnerText, "", false) != 0) { 
                    intNumber = Convert.ToInt32(objDetail.SelectSingleNode("number").InnerText);
                    strMessage = objDetail.SelectSingleNode("message").InnerText;
                    if (string.Compare(strMessage, "", false) == 0) strMessage = objDetail.SelectSingleNode("message").InnerText;
                }
                // Each of source, targetSite, stackTrace, filename and proceedure must be present
                // as a child element, because InnerText is read on the selected node without a
                // null check.
                objNewDetail = new Detail(intNumber, strMessage, (objDetail.SelectSingleNode("source").InnerText),
                                (objDetail.SelectSingleNode("targetSite").InnerText), (objDetail.SelectSingleNode("stackTrace").InnerText), (objDetail.SelectSingleNode("filename").InnerText), (objDetail.SelectSingleNode("proceedure").InnerText), strParameters, objLastException);
                }
                else {
                    // Without a number element, the Detail gets number 0 through the shorter
                    // constructor, and the message element is required as well.
                    objNewDetail = new Detail((objDetail.SelectSingleNode("message").InnerText), (objDetail.SelectSingleNode("source").InnerText),
                                (objDetail.SelectSingleNode("targetSite").InnerText), (objDetail.SelectSingleNode("stackTrace").InnerText), (objDetail.SelectSingleNode("filename").InnerText), (objDetail.SelectSingleNode("proceedure").InnerText), strParameters, objLastException);
                }
                
                // Example: three nested detail elements A, B and C give lobjInnerException = A,
                // A.InnerException = B and B.InnerException = C, with B.OuterException = A and
                // C.OuterException = B.
                if (objLastException == null) lobjInnerException = objNewDetail; else {
                    objLastException.SetInnerException(objNewDetail);
                    
                }
                objLastException = objNewDetail; 
                
                // Steps one level deeper; the loop ends when the current element has no detail
                // child.
                objDetail = objDetail.SelectSingleNode("detail");
            }
        }

        public string Message {
            get {
                // Reads the message child of the top-level detail node, not of the nested chain. A
                // missing message child makes this throw rather than return null.
                if (SoapException.Detail != null) return SoapException.Detail.SelectSingleNode("message").InnerText; else {
                    return null;
                }
            }
        }

        public string Source {
            get {
                if (SoapException.Detail != null) return SoapException.Detail.SelectSingleNode("source").InnerText; else {
                    return null;
                }
            }
        }

        public string TargetSite {
            get {
                if (SoapException.Detail != null) return SoapException.Detail.SelectSingleNode("targetSite").InnerText; else {
                    return null;
                }
            }
        }

        public string StackTrace {
            get {
                if (SoapException.Detail != null) return SoapException.Detail.SelectSingleNode("stackTrace").InnerText; else {
                    return null;
                }
            }
        }
        public SoapException SoapException { get; }

        public Detail InnerException => lobjInnerException;
    }
    /// <summary>
    /// One level of the nested fault detail, linked to its neighbours through OuterException and
    /// InnerException. The constructors and SetInnerException are internal, so the chain is set up
    /// within this assembly.
    /// </summary>
    public class Detail {
        private int mintNumber;
        private string mstrMessage;
        private string mstrSource;
        private string mstrTargetSite;
        private string mstrStackTrace;
        private string mstrFileName;
        private string mstrProceedure;
        private string[] mstrParameters;
        private Detail mobjInnerException;
        private Detail mobjOuterException;
        internal Detail(string pstrMessage, string pstrSource, string pstrTargetSite, string pstrStackTrace, string pstrFileName, string pstrProceedure, string[] pstrParameters, Detail pobjOuterException)
            : this(0, pstrMessage, pstrSource, pstrTargetSite, pstrStackTrace, pstrFileName, pstrProceedure, pstrParameters, pobjOuterException) {
        }

        internal Detail(int pintNumber, string pstrMessage, string pstrSource, string pstrTargetSite, string pstrStackTrace, string pstrFileName, string pstrProceedure, string[] pstrParameters, Detail pobjOuterException) {
            this.mintNumber = pintNumber;
            this.mstrMessage = pstrMessage;
            this.mstrSource = pstrSource;
            this.mstrTargetSite = pstrTargetSite;
            this.mstrStackTrace = pstrStackTrace;
            this.mstrFileName = pstrFileName;
            this.mstrProceedure = pstrProceedure;
            this.mstrParameters = pstrParameters;
            this.mobjOuterException = pobjOuterException;
        }

        public int Number => mintNumber;

        public string Message => mstrMessage;

        public string Source => mstrSource;

        public string TargetSite => mstrTargetSite;

        public string FileName => mstrFileName;

        public string Proceedure => mstrProceedure;

        public string[] Parameters => mstrParameters;

        public string StackTrace => mstrStackTrace;

        public Detail OuterException => mobjOuterException;

        public Detail InnerException => mobjInnerException;

        internal void SetInnerException(Detail pobjInnerException) {
            this.mobjInnerException = pobjInnerException;
        }
    }
}
