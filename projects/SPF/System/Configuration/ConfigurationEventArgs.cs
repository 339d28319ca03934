/*
 * Event data that carries an XmlDocument, set once in the constructor and exposed read-only
 * through Document.
 */
using System.Xml;

namespace System.Configuration
{
	public class ConfigurationEventArgs : EventArgs
	{
		private XmlDocument mobjXmlDocument;

		public ConfigurationEventArgs(XmlDocument pobjXmlDocument)
		{
			mobjXmlDocument = pobjXmlDocument;
		}

		public XmlDocument Document
		{
			get
			{
				return mobjXmlDocument;
			}
		}

	}
}
