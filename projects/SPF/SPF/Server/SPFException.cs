/*
 * Application exception that carries a numeric error code and a list of string parameters and can
 * write itself as XML. Each constructor chains to the four-argument one, which takes its message
 * from a resource lookup keyed by the code and parameters. When that lookup gives null or empty,
 * the passed description is used instead. The parameters live in a nested StringCollection that
 * keeps a reference back to the exception. ConvertToXMLElement writes the code, message, method,
 * source and parameters as short attributes and child elements.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.ApplicationServices;

namespace SPF.Server
{
	
	[Serializable()]
	public class SPFException : System.ApplicationException
	{
        private long mlngNumber;
		private SPFParameterCollection mobjParameters;

        public SPFException(long plngNumber, string pstrDescription)
            : this(plngNumber, pstrDescription, null, null)
		{
        }

        public SPFException(long plngNumber, string pstrDescription, string[] pobjParams)
            : this(plngNumber, pstrDescription, pobjParams, null)
        {
		}

        public SPFException(long plngNumber, string pstrDescription, System.Exception innerException)
            : this(plngNumber, pstrDescription, null, innerException)
        {
		}

        /// <summary>
        /// ConvertMsgPlaceHolders runs inside the base constructor call, before this body, so the
        /// message is fixed before any parameter is added. Null parameters leave the collection
        /// empty.
        /// </summary>
        public SPFException(long plngNumber, string pstrDescription, string[] pobjParams, System.Exception innerException)
            : base(ConvertMsgPlaceHolders(plngNumber, pstrDescription, ref pobjParams), innerException)
        {
            mobjParameters = new SPFParameterCollection(this);

            if (pobjParams != null)
                this.Parameters.AddRange(pobjParams);
                
            mlngNumber = plngNumber;
        }

		public long Number
		{
			get { return mlngNumber; }
		}

		public SPFParameterCollection Parameters
		{
			get { return mobjParameters; }
        }

        /// <summary>
        /// The attributes are n for the code, m for the message, p for the throwing method (empty
        /// when TargetSite is null, as for an exception never thrown) and f for Source. Each
        /// parameter becomes a Parameter child holding its text in v. The element is created by
        /// pdomParent but not appended, so the caller must attach it.
        /// </summary>
        public System.Xml.XmlElement ConvertToXMLElement(System.Xml.XmlDocument pdomParent)
        {
            System.Xml.XmlElement xeResult = pdomParent.CreateElement("Exception");

            xeResult.SetAttribute("n", mlngNumber.ToString());
            xeResult.SetAttribute("m", this.Message);

			if (this.TargetSite == null)
				xeResult.SetAttribute("p", "");
			else
				xeResult.SetAttribute("p", this.TargetSite.Name);

            xeResult.SetAttribute("f", this.Source);

            System.Xml.XmlElement xeParameter, xeParamList = pdomParent.CreateElement("Parameters");

            System.Collections.Specialized.StringEnumerator objParameterEnumerator = this.mobjParameters.GetEnumerator();
            while (objParameterEnumerator.MoveNext())
            {
                xeParameter = pdomParent.CreateElement("Parameter");
                xeParameter.SetAttribute("v", objParameterEnumerator.Current);
                xeParamList.AppendChild(xeParameter);
            }
            xeResult.AppendChild(xeParamList);
            return xeResult;
        }

        /// <summary>
        /// Builds the same element shape for a stack frame: code "1000", an empty message, the
        /// reflected type and method name in p, that type's namespace in f, and an empty Parameters
        /// list.
        /// </summary>
        public System.Xml.XmlElement ConvertStackFrameToXMLElement(System.Xml.XmlDocument pdomParent, StackFrame pobjStackFrame)
        {
            System.Xml.XmlElement xeResult = pdomParent.CreateElement("Exception");

            xeResult.SetAttribute("n", "1000");
            xeResult.SetAttribute("m", "");
            xeResult.SetAttribute("p", pobjStackFrame.GetMethod().ReflectedType.Name.ToString() + "." + pobjStackFrame.GetMethod().Name);
            xeResult.SetAttribute("f", pobjStackFrame.GetMethod().ReflectedType.Namespace.ToString());

            System.Xml.XmlElement xeParamList = pdomParent.CreateElement("Parameters");

            xeResult.AppendChild(xeParamList);
            return xeResult;
        }

		private static string ConvertMsgPlaceHolders(long plngNumber, string pstrString, ref string[] pstrParameters)
        {
            var strResult = pstrString;

            strResult = SPF.Server.Resources.SPFResources.GetStringWithParameters(plngNumber, pstrParameters);
            if ((strResult == null) || (string.Compare(strResult, "", false) == 0))
                strResult = pstrString;

            return strResult;
        }

		public class SPFParameterCollection : System.Collections.Specialized.StringCollection
		{			
			private SPFException mobjParent;

            public SPFParameterCollection(SPFException pobjParent)
            {
				mobjParent = pobjParent;
            }

			public SPFException Parent
			{
				get { return mobjParent; }
			}
        }
    }
}
