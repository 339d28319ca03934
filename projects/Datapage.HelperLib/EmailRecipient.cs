/*
 * Holds one set of email settings: recipient strings, subject, header, two flags, body, tag and
 * attachment paths. Save and Load persist some of these as Value attributes on children of a
 * GlobalEmailRecipient element. Content, Tag and the attachments are not persisted. The recipient
 * strings are split into address lists with the same separators, and Clone copies the settings
 * into a new instance.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	using System.Collections.Generic;
	
	using System.ComponentModel;
	using System.Xml.Linq;
	
	public class EmailRecipient : INotifyPropertyChanged
	{
		#region Members

		private List<string>                         _attachments = new List<string>();
		
		#endregion
		
		#region Constructor
		
		public EmailRecipient()
		{
			IsRequireReportAttached    = false;
			IsRequireOutOfTolInfo      = false;
			EmailTo                    = string.Empty;
			EmailCC                    = string.Empty;
			Subject                    = string.Empty;
			ContentHeader              = string.Empty;
			_attachments.Clear();
		}
		
		#endregion
		
		#region Save / Load methods

		/// <summary>
		/// A null root is a no-op. Booleans are written through ToString, as "True" or "False". The
		/// element for EmailCC is named "EmailCc", and Load reads the same name, so the two methods
		/// must change together.
		/// </summary>
		public void Save(XElement root)
		{
			if (root == null)
			{
				return;
			}

			XElement n_root = XMLFile.RetrieveElement(root, "GlobalEmailRecipient");

			XMLFile.RetrieveElement(n_root, "EmailTo").SetAttributeValue("Value", EmailTo);
			XMLFile.RetrieveElement(n_root, "EmailCc").SetAttributeValue("Value", EmailCC);
			XMLFile.RetrieveElement(n_root, "Subject").SetAttributeValue("Value", Subject);
			XMLFile.RetrieveElement(n_root, "IsRequireReportAttached").SetAttributeValue("Value", IsRequireReportAttached.ToString());
			XMLFile.RetrieveElement(n_root, "IsRequireOutOfTolInfo").SetAttributeValue("Value", IsRequireOutOfTolInfo.ToString());
			XMLFile.RetrieveElement(n_root, "ContentHeader").SetAttributeValue("Value", ContentHeader);
		}

		/// <summary>
		/// For the string settings the current value is the fallback when an entry is absent, but
		/// both flags fall back to false rather than to their current values.
		/// </summary>
		public void Load(XElement root)
		{
			if (root == null)
			{
				return;
			}

			XElement n_root = XMLFile.RetrieveElement(root, "GlobalEmailRecipient");

			EmailTo                    = XMLFile.ReadAttributeValue(n_root, "EmailTo", "Value", EmailTo);
			EmailCC                    = XMLFile.ReadAttributeValue(n_root, "EmailCc", "Value", EmailCC);
			Subject                    = XMLFile.ReadAttributeValue(n_root, "Subject", "Value", Subject);
			IsRequireReportAttached    = XMLFile.ReadAttributeValueAsBool(n_root, "IsRequireReportAttached", "Value", false);
			IsRequireOutOfTolInfo      = XMLFile.ReadAttributeValueAsBool(n_root, "IsRequireOutOfTolInfo", "Value", false);
			ContentHeader              = XMLFile.ReadAttributeValue(n_root, "ContentHeader", "Value", ContentHeader);
		}
		
		#endregion
		
		#region Email Lists
		
		public List<string> GetEmailToList()
		{
			return DPApplication.GetSplitStrings(EmailTo, true, new char[] { ';', ' ', ',' });
		}
		
		public List<string> GetEmailCcList()
		{
			return DPApplication.GetSplitStrings(EmailCC, true, new char[] { ';', ' ', ',' });
		}
		
		#endregion
		
		#region INotifyPropertyChanged Members
		
		public event PropertyChangedEventHandler PropertyChanged;
	
		private void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#endregion
		
		#region Public Properties
		
		public bool                     IsRequireReportAttached
		{
			get ;
			set ;
		}
		public bool                     IsRequireOutOfTolInfo
		{
			get ;
			set ;
		}
		public string                   EmailTo
		{
			get ;
			set ;
		}
		public string                   EmailCC
		{
			get ;
			set ;
		}
		public string                   Subject
		{
			get ;
			set ;
		}
		public string                   ContentHeader
		{
			get ;
			set ;
		}
		public string                   Content
		{
			get ;
			set ;
		}
		public object                   Tag
		{
			get ;
			set ;
		}
		/// <summary>
		/// Only checks that EmailTo is non-null and non-empty; a lone space counts as valid, and
		/// EmailCC and Subject are not considered.
		/// </summary>
		public bool                     IsValid
		{
			get
			{
				return !string.IsNullOrEmpty(EmailTo);
			}
		}
		/// <summary>
		/// Returns the live list with no setter, so callers add or remove paths on this object
		/// directly.
		/// </summary>
		public List<string>             Attachments
		{
			get
			{
				return _attachments;
			}
		}
		#endregion
		
		#region Clone methods
		
		/// <summary>
		/// Strings and Tag are copied by reference, so a mutable Tag object ends up shared by both
		/// instances. The new instance starts with its own empty attachment list.
		/// </summary>
		public EmailRecipient Clone()
		{
			EmailRecipient              cloned = new EmailRecipient();

			cloned.IsRequireReportAttached = IsRequireReportAttached;
			cloned.IsRequireOutOfTolInfo   = IsRequireOutOfTolInfo;
			cloned.EmailTo                 = EmailTo;
			cloned.EmailCC                 = EmailCC;
			cloned.Subject                 = Subject;
			cloned.ContentHeader           = ContentHeader;
			cloned.Content                 = Content;
			cloned.Tag                     = Tag;

			if (IsRequireReportAttached)
			{	/* copy the attachment list only when the report is attached */
				cloned.Attachments.AddRange(Attachments);
			}
			return cloned;
		}
		#endregion
	}
}
