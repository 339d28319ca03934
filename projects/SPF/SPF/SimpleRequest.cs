/*
 * Builds an XML query document for the web service, sends it through SimpleRequestProtocol and
 * keeps the reply. The constructor creates a Query element holding NewFormat, an empty Method and
 * a SessionInfo block. That block is either a deep copy of the caller's node or a default one from
 * GetSessionNode. The properties and Add/Clear methods then read and write fixed XPath locations
 * inside that block, and AddQueryElement appends further elements after it. Execute sends the
 * Query element and stores the response document, while ExecuteAsync sends it on a pool thread
 * without keeping the reply.
 */
using SPF.Client;
using SPF.Server.Resources;
using System;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF
{
	public class SimpleRequest
	{
		private string mstrURL;
		private XmlDocument mobjRequest;
		private XmlDocument mobjResponse;

		public SimpleRequest(string pstrWebServiceURL) : this(pstrWebServiceURL, null)
		{
		}

		public SimpleRequest(string pstrWebServiceURL, XmlNode pnodSessionInfo) : this(pstrWebServiceURL, pnodSessionInfo, "VBCLIENT")
		{
		}

		/// <summary>
		/// After this constructor mobjRequest is always set, which the properties rely on because
		/// they use the field rather than Request.
		/// </summary>
		public SimpleRequest(string pstrWebServiceURL, XmlNode pnodSessionInfo, string pstrCalledFrom)
		{
			this.mstrURL = pstrWebServiceURL;
			var query = (XmlElement)this.Request.AppendChild(this.Request.CreateElement("Query"));
			XmlNode xmlNode = query.AppendChild(this.Request.CreateElement("NewFormat"));
			xmlNode.InnerText = "True";
			query.AppendChild(this.Request.CreateElement("Method"));
			if (pnodSessionInfo == null)
			{
				pnodSessionInfo = this.GetSessionNode(query.OwnerDocument, pstrCalledFrom);
			}
			// ImportNode with deep=true copies the caller's node, so later edits through this
			// object leave it untouched. A caller-supplied node must contain every element the
			// properties address; otherwise their SelectSingleNode returns null and they throw.
			query.AppendChild(this.Request.ImportNode(pnodSessionInfo, true));
		}

		public XmlDocument Request
		{
			get
			{
				if (this.mobjRequest == null)
				{
					this.mobjRequest = new XmlDocument();
				}
				return this.mobjRequest;
			}
		}

		public XmlDocument Response
		{
			get
			{
				return this.mobjResponse;
			}
		}

		public string UserName
		{
			get
			{
				return this.mobjRequest.SelectSingleNode("/Query/SessionInfo/UserName").InnerText;
			}
			set
			{
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/UserName").InnerText = value;
			}
		}

		public string ServerAPI
		{
			get
			{
				return this.mobjRequest.SelectSingleNode("/Query/Method").InnerText;
			}
			set
			{
				// Also writes the name into SessionInfo/OrigMethodName, so the two stay equal
				// whenever they are set through this property.
				this.mobjRequest.SelectSingleNode("/Query/Method").InnerText = value;
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/OrigMethodName").InnerText = value;
			}
		}

		public string SessionID
		{
			get
			{
				return this.mobjRequest.SelectSingleNode("/Query/SessionInfo/SessionID").InnerText;
			}
			set
			{
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/SessionID").InnerText = value;
			}
		}

		public bool IncludeHigherConfig
		{
			get
			{
				// Comparison is case-insensitive: "true", "True" and "TRUE" all read as true, and
				// anything else reads as false.
				return Strings.UCase(this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationQuery/@IncludeHigherConfiguration").Value) == "TRUE";
			}
			set
			{
				string text;
				if (value)
				{
					text = "True";
				}
				else
				{
					text = "False";
				}
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationQuery/@IncludeHigherConfiguration").Value = text;
			}
		}

		public bool IgnoreConfig
		{
			get
			{
				return Strings.UCase(this.mobjRequest.SelectSingleNode("/Query/SessionInfo/IgnoreConfig").InnerText) == "TRUE";
			}
			set
			{
				string text;
				if (value)
				{
					text = "True";
				}
				else
				{
					text = "False";
				}
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/IgnoreConfig").InnerText = text;
			}
		}

		public SPFDate EffectivityDate
		{
			get
			{
				SPFDate result;
				// Returns null when effectivity is off, or when SPFDate.CreateServer throws for
				// the stored date text.
				if (Strings.UCase(this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ApplyEffectivity").InnerText) == "TRUE")
				{
					try
					{
						result = SPFDate.CreateServer(this.mobjRequest.SelectSingleNode("/Query/SessionInfo/CurEffectivityDate").InnerText);
						return result;
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						result = null;
						ProjectData.ClearProjectError();
						return result;
					}
				}
				result = null;
				return result;
			}
			set
			{
				// Null turns effectivity off and blanks the date; a value turns it on and stores
				// the date's server string.
				if (value == null)
				{
					this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ApplyEffectivity").InnerText = "False";
					this.mobjRequest.SelectSingleNode("/Query/SessionInfo/CurEffectivityDate").InnerText = "";
					return;
				}
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ApplyEffectivity").InnerText = "True";
				this.mobjRequest.SelectSingleNode("/Query/SessionInfo/CurEffectivityDate").InnerText = value.ToServerString();
			}
		}

		public string CreateConfig
		{
			get
			{
				// Joins the Level UIDs with ", ", so levels A and B give "A, B" and no levels give
				// "".
				string text = "";
				foreach (XmlElement xmlElement in this.mobjRequest.SelectNodes("/Query/SessionInfo/ConfigurationCreate/Level"))
				{
					if (Operators.CompareString(text, "", false) == 0)
					{
						text = xmlElement.GetAttribute("UID");
					}
					else
					{
						text = text + ", " + xmlElement.GetAttribute("UID");
					}
				}
				return text;
			}
			set
			{
				// Replaces all levels: the value is split on commas, each part is trimmed and
				// blank parts are skipped, so " A, ,B" creates levels A and B in that order.
				this.ClearCreateConfigLevels();
				foreach (string item in value.Split(new char[] { ',' }))
				{
					string text = Conversions.ToString(item).Trim();
					if (Operators.CompareString(text, "", false) != 0)
					{
						this.AddCreateConfigLevel(text);
					}
				}
			}
		}

		public string QueryConfig
		{
			get
			{
				string text = "";
				foreach (XmlElement xmlElement in this.mobjRequest.SelectNodes("/Query/SessionInfo/ConfigurationQuery/Level"))
				{
					if (Operators.CompareString(text, "", false) == 0)
					{
						text = xmlElement.GetAttribute("UID");
					}
					else
					{
						text = text + ", " + xmlElement.GetAttribute("UID");
					}
				}
				return text;
			}
			set
			{
				// Uses the same clear-then-split rules as CreateConfig, applied to
				// ConfigurationQuery.
				this.ClearQueryConfigLevels();
				foreach (string item in value.Split(new char[] { ',' }))
				{
					string text = Conversions.ToString(item).Trim();
					if (Operators.CompareString(text, "", false) != 0)
					{
						this.AddQueryConfigLevel(text);
					}
				}
			}
		}

		public string Roles
		{
			get
			{
				string text = "";
				foreach (XmlElement xmlElement in this.mobjRequest.SelectNodes("/Query/SessionInfo/Roles/Object"))
				{
					if (Operators.CompareString(text, "", false) == 0)
					{
						text = xmlElement.GetAttribute("UID");
					}
					else
					{
						text = text + ", " + xmlElement.GetAttribute("UID");
					}
				}
				return text;
			}
			set
			{
				// Uses the same clear-then-split rules as CreateConfig, applied to Roles/Object
				// elements.
				this.ClearRoles();
				foreach (string item in value.Split(new char[] { ',' }))
				{
					string text = Conversions.ToString(item).Trim();
					if (Operators.CompareString(text, "", false) != 0)
					{
						this.AddRole(text);
					}
				}
			}
		}

		/// <summary>
		/// Appends without checking for an existing UID, so adding the same UID twice yields two
		/// Level elements.
		/// </summary>
		public void AddCreateConfigLevel(string pstrUID)
		{
			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationCreate");
			XmlElement xmlElement = (XmlElement)xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Level"));
			xmlElement.SetAttribute("UID", pstrUID);
		}

		public void AddQueryConfigLevel(string pstrUID)
		{
			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationQuery");
			XmlElement xmlElement = (XmlElement)xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Level"));
			xmlElement.SetAttribute("UID", pstrUID);
		}

		public void AddRole(string pstrUID)
		{
			XmlElement xmlRoleElement;

			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/Roles");
			xmlRoleElement = (XmlElement)xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Object"));
			xmlRoleElement.SetAttribute("UID", pstrUID);
		}

		public void ClearCreateConfigLevels()
		{
			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationCreate");
			// Removes the first child until none remain, which empties the element but keeps it in
			// place for later Add calls.
			while (xmlNode.HasChildNodes)
			{
				xmlNode.RemoveChild(xmlNode.FirstChild);
			}
		}

		public void ClearQueryConfigLevels()
		{
			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/ConfigurationQuery");
			while (xmlNode.HasChildNodes)
			{
				xmlNode.RemoveChild(xmlNode.FirstChild);
			}
		}

		public void ClearRoles()
		{
			XmlNode xmlNode = this.mobjRequest.SelectSingleNode("/Query/SessionInfo/Roles");
			while (xmlNode.HasChildNodes)
			{
				xmlNode.RemoveChild(xmlNode.FirstChild);
			}
		}

		/// <summary>
		/// Builds the default SessionInfo with effectivity off, configuration ignored, higher
		/// configuration included, and the client's culture name, machine name and CalledFrom
		/// value. Elements are created from both pobjDocument and Request. These must be the same
		/// document, as the constructor ensures, or AppendChild throws.
		/// </summary>
		private XmlNode GetSessionNode(XmlDocument pobjDocument, string pstrCalledFrom)
		{
			XmlNode xmlNode = pobjDocument.CreateElement("SessionInfo");
			XmlNode xmlNode2 = xmlNode.AppendChild(pobjDocument.CreateElement("SessionID"));
			xmlNode2.InnerText = "";
			XmlNode xmlNode3 = xmlNode.AppendChild(pobjDocument.CreateElement("ApplyEffectivity"));
			xmlNode3.InnerText = "False";
			XmlNode newChild = xmlNode.AppendChild(pobjDocument.CreateElement("CurEffectivityDate"));
			XmlNode newChild2 = xmlNode.AppendChild(pobjDocument.CreateElement("EffectivityDate"));
			XmlNode xmlNode4 = xmlNode.AppendChild(pobjDocument.CreateElement("ChgOBID"));
			xmlNode4.InnerText = "";
			XmlNode xmlNode5 = xmlNode.AppendChild(pobjDocument.CreateElement("UseCreateConfigForQuery"));
			xmlNode5.InnerText = "False";
			XmlNode xmlNode6 = xmlNode.AppendChild(pobjDocument.CreateElement("IgnoreConfig"));
			xmlNode6.InnerText = "True";
			var queryConfigLevelElement = (XmlElement)xmlNode.AppendChild(pobjDocument.CreateElement("ConfigurationQuery"));
			queryConfigLevelElement.SetAttribute("IncludeHigherConfiguration", "True");
			XmlNode newChild3 = xmlNode.AppendChild(pobjDocument.CreateElement("ConfigurationCreate"));
			XmlNode newChild4 = xmlNode.AppendChild(pobjDocument.CreateElement("Roles"));
			XmlNode xmlNode7 = xmlNode.AppendChild(pobjDocument.CreateElement("ClientLocale"));
			xmlNode7.InnerText = CultureInfo.CurrentCulture.Name;
			XmlNode xmlNode8 = xmlNode.AppendChild(pobjDocument.CreateElement("ClientMachineName"));
			xmlNode8.InnerText = Environment.MachineName;
			XmlNode newChild5 = xmlNode.AppendChild(this.Request.CreateElement("OrigMethodName"));
			XmlNode xmlNode9 = xmlNode.AppendChild(this.Request.CreateElement("CalledFrom"));
			xmlNode9.InnerText = pstrCalledFrom;
			XmlNode xmlNode10 = xmlNode.AppendChild(this.Request.CreateElement("UserName"));
			xmlNode10.InnerText = "";
			XmlNode xmlNode11 = xmlNode.AppendChild(this.Request.CreateElement("CMaxSQLLimit"));
			xmlNode11.InnerText = "200";
			XmlNode xmlNode12 = xmlNode.AppendChild(this.Request.CreateElement("CalledFromDialog"));
			xmlNode12.InnerText = "";
			return xmlNode;
		}

		/// <summary>
		/// Adds a child of Query after SessionInfo and any earlier elements. A null value gives an
		/// empty element.
		/// </summary>
		public void AddQueryElement(string pstrXMLName, string pstrValue)
		{
			XmlNode xmlNode = this.Request.SelectSingleNode("/Query").AppendChild(this.Request.CreateElement(pstrXMLName));
			if (pstrValue != null)
			{
				xmlNode.InnerText = pstrValue;
				return;
			}
			xmlNode.InnerText = "";
		}

		public void AddQueryElement(XmlNode pnodXMLNode)
		{
			// A node already in this document is moved rather than copied, because AppendChild
			// detaches it from its current parent. A node from another document is deep-copied.
			if (pnodXMLNode.OwnerDocument == this.Request)
			{
				this.Request.SelectSingleNode("/Query").AppendChild(pnodXMLNode);
				return;
			}
			this.Request.SelectSingleNode("/Query").AppendChild(this.Request.ImportNode(pnodXMLNode, true));
		}

		/// <summary>
		/// Sends the Query element rather than the document. The returned element becomes the root
		/// of its own document, and that document becomes Response.
		/// </summary>
		public void Execute()
		{
			var simpleRequestProtocol = new SimpleRequestProtocol(this.mstrURL);
			var xmlElement = (XmlElement)simpleRequestProtocol.ProcessRequest(this.Request.FirstChild);
			XmlDocument ownerDocument = xmlElement.OwnerDocument;
			this.mobjResponse = ownerDocument;
			ownerDocument.AppendChild(xmlElement);
		}

		/// <summary>
		/// Runs DoExecuteAsync on a thread-pool thread and returns at once. The delegate is passed
		/// as state so the completion callback can call EndInvoke.
		/// </summary>
		public void ExecuteAsync()
		{
			SimpleRequest.DoExecuteAsyncDelegate doExecuteAsyncDelegate;
			SimpleRequestProtocol simpleRequestProtocol = new SimpleRequestProtocol(this.mstrURL);
			doExecuteAsyncDelegate = new DoExecuteAsyncDelegate(this.DoExecuteAsync);
			doExecuteAsyncDelegate.BeginInvoke(simpleRequestProtocol, new AsyncCallback(this.DoExecuteAsyncComplete), doExecuteAsyncDelegate);
		}

		/// <summary>
		/// The reply is discarded, so an asynchronous call never sets Response.
		/// </summary>
		private void DoExecuteAsync(object sender)
		{
			((SimpleRequestProtocol)sender).ProcessRequest(this.Request.FirstChild);
		}

		/// <summary>
		/// EndInvoke rethrows any exception from the request. The exception is written to tracing
		/// and not passed on, so the caller of ExecuteAsync never sees failures.
		/// </summary>
		private void DoExecuteAsyncComplete(IAsyncResult pobjResult)
		{
			try
			{
				DoExecuteAsyncDelegate doExecuteAsyncDelegate = (DoExecuteAsyncDelegate)pobjResult.AsyncState;

				doExecuteAsyncDelegate.EndInvoke(pobjResult);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				SPF.Diagnostics.Tracing.Error(SPF.Diagnostics.TracingTypes.Loader, ex2.Message, ex2);
				ProjectData.ClearProjectError();
			}
		}

		private delegate void DoExecuteAsyncDelegate(object sender);
	}
}
