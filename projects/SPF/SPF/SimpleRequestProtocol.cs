/*
 * Wraps SOAP calls to the ProcessRequest and ProcessRequestOneWay operations of the web service.
 * Faults from ProcessRequest are turned into SPFServerException when the fault carries one.
 */
using Microsoft.VisualBasic.CompilerServices;
using SPF.Client;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace SPF
{
	[DesignerCategory("code"), WebServiceBinding(Name = "SPFWebServiceSoap", Namespace = "http://localhost/SPF40Server/"), DebuggerStepThrough]
	public class SimpleRequestProtocol : SoapHttpClientProtocol
	{
		/// <summary>
		/// Defaults the timeout to 600000 ms, which is ten minutes.
		/// </summary>
		public SimpleRequestProtocol(string pstrURL) : this(pstrURL, 600000)
		{
		}

		public SimpleRequestProtocol(string pstrURL, int pintTimeout)
		{
			this.Timeout = pintTimeout;
			this.Url = pstrURL;
			// Each instance gets its own cookie container, so cookies carry across calls made on
			// this object only. The process's default credentials are sent for authentication.
			this.CookieContainer = new CookieContainer();
			this.Credentials = CredentialCache.DefaultCredentials;
		}

		[SoapDocumentMethod("http://localhost/SPF40Server/ProcessRequest", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped, RequestNamespace = "http://localhost/SPF40Server/", ResponseNamespace = "http://localhost/SPF40Server/")]
		public XmlNode ProcessRequest(XmlNode request)
		{
			object[] array;
			try
			{
				// The first element of the returned array holds the reply node, which is cast
				// below.
				array = this.Invoke("ProcessRequest", new object[] { request });
			}
			catch (SoapException ex)
			{
				ProjectData.SetProjectError(ex);
				SoapException ex2 = ex;
				SoapExceptionHelper pobjSoapException = new SoapExceptionHelper(ex2);
				SPFServerException objServerException = SPFServerException.Create(pobjSoapException);
				// A fault without a nested detail element gives no server exception; the SOAP fault
				// itself is thrown then.
				if (objServerException == null)
					throw;
				throw objServerException;
			}
			return (XmlNode)array[0];
		}

		[SoapDocumentMethod("http://localhost/SPF40Server/ProcessRequestOneWay", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped, OneWay = true, RequestNamespace = "http://localhost/SPF40Server/")]
		public void ProcessRequestOneWay(XmlNode request)
		{
			this.Invoke("ProcessRequestOneWay", new object[] { request });
		}
	}
}
