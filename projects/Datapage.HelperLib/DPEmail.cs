/*
 * Holds SMTP settings in an EmailEngine that can be written to and read back from an XML element
 * and that raises change notifications for binding, and sends a plain-text message through
 * DPEmail.SendEmail using those settings and an EmailRecipient. Save and Load both work under an
 * EmailEngine child of the given root, with one child element per setting whose value sits in a
 * Value attribute. SendEmail builds a MailMessage from the recipient, configures an SmtpClient
 * from the engine and sends synchronously, clearing the recipient's content and attachments after
 * each send attempt.
 */
using System.Net.Mail;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.IO;


namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
	public class EmailEngine : INotifyPropertyChanged
	{
		string _smtpServer;
		/// <summary>
		/// Starts at 25; Load also uses 25 as its default argument when reading the stored port.
		/// </summary>
		int _smtpPort = 25;
		string _emailAddress;
		/// <summary>
		/// Starts empty rather than null, so Save hands an empty string to DPAESEncrypt.Encrypt
		/// when no password was set.
		/// </summary>
		string _emailPassword = string.Empty;
		bool _isEnableSSL;
		
		/// <summary>
		/// Writes each setting as a Value attribute on its own child of the EmailEngine element.
		/// The port and SSL flag are written with ToString, and the password goes through
		/// DPAESEncrypt.Encrypt so only its encoded form reaches the XML. A null root is ignored.
		/// </summary>
		public void Save(XElement root)
		{
			if (root == null) return;
			
			XElement eeNode = XMLFile.RetrieveElement(root, "EmailEngine");
			
			XElement fieldValue = XMLFile.RetrieveElement(eeNode, "SMTPServer");
			fieldValue.SetAttributeValue("Value", _smtpServer);
			
			fieldValue = XMLFile.RetrieveElement(eeNode, "SMTPPort");
			fieldValue.SetAttributeValue("Value", _smtpPort.ToString());
			
			fieldValue = XMLFile.RetrieveElement(eeNode, "EmailAddress");
			fieldValue.SetAttributeValue("Value", _emailAddress);
			
			string emailPassWith3Des = DPAESEncrypt.Encrypt(_emailPassword);
			fieldValue = XMLFile.RetrieveElement(eeNode, "EmailPassword");
			fieldValue.SetAttributeValue("Value", emailPassWith3Des);

			fieldValue = XMLFile.RetrieveElement(eeNode, "IsEnableSSL");
			fieldValue.SetAttributeValue("Value", _isEnableSSL.ToString());
			
		}
		
		/// <summary>
		/// Reads the settings back through the property setters, so bindings see each change. The
		/// current field values serve as defaults for the string settings, while the port falls
		/// back to 25 and SSL to false. The stored password is run through DPAESEncrypt.Decrypt,
		/// mirroring Save.
		/// </summary>
		public void Load(XElement root)
		{
			if (root == null) return;

			XElement eeNode = XMLFile.RetrieveElement(root, "EmailEngine");
			SMTPServer = XMLFile.ReadAttributeValue(eeNode, "SMTPServer", "Value", _smtpServer);
			SMTPPort = XMLFile.ReadAttributeValueAsInt(eeNode, "SMTPPort", "Value", 25);
			EmailAddress = XMLFile.ReadAttributeValue(eeNode, "EmailAddress", "Value", _emailAddress);
			
			string passInXmlTemplate = XMLFile.ReadAttributeValue(eeNode, "EmailPassword", "Value", _emailPassword);
			EmailPassword = DPAESEncrypt.Decrypt(passInXmlTemplate);
			IsEnableSSL = XMLFile.ReadAttributeValueAsBool(eeNode,"IsEnableSSL","Value",false);
		}

		#region INotifyPropertyChanged member
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged only when a handler is attached.
		/// </summary>
		private void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		public string SMTPServer
		{
			get	
			{
				return _smtpServer;				
			}
			set	
			{ 
				if (_smtpServer != value)
				{
					_smtpServer = value;
					SendPropertyChanged("SMTPServer");
					// IsValid depends on the server, port and address, so each of these three
					// setters also announces IsValid.
					SendPropertyChanged("IsValid");
				}
			}
		}
		public int SMTPPort
		{
			get 
			{ 
				return _smtpPort; 
			}
			set	
			{ 
				if (_smtpPort != value)
				{
					_smtpPort = value;
					SendPropertyChanged("SMTPPort");
					SendPropertyChanged("IsValid");
				}
			}
		}
		public string EmailAddress
		{
			get 
			{ 
				return _emailAddress; 
			}
			set	
			{ 
				if (_emailAddress != value)
				{
					_emailAddress = value;
					SendPropertyChanged("EmailAddress");
					SendPropertyChanged("IsValid");
				}
			}
		}
		public string EmailPassword
		{
			get	
			{ 
				return _emailPassword; 
			}
			set
			{
				// Password and SSL take no part in IsValid, so these setters announce only their
				// own property.
				if (_emailPassword != value)
				{
					_emailPassword = value;
					SendPropertyChanged("EmailPassword");
				}
			}
		}
		
		public bool IsEnableSSL
		{
			get
			{
				return _isEnableSSL;
			}
			set
			{
				if(_isEnableSSL != value)
				{
					_isEnableSSL = value;
					SendPropertyChanged("IsEnableSSL");
				}
			}
		}
		
		/// <summary>
		/// True when the server and address are non-empty and the port is not negative; a port of 0
		/// counts as valid.
		/// </summary>
		public bool IsValid
		{
			get 
			{ 
				return !string.IsNullOrEmpty(_smtpServer) && _smtpPort >= 0 && !string.IsNullOrEmpty(_emailAddress) ;
			}
		}
		
	}

	public static class DPEmail
	{
	    /// <summary>
	    /// Returns false when the recipient is invalid, when the sender address or the To list is
	    /// null, or when SmtpClient.Send raises an SmtpException. The last three cases are first
	    /// passed to ExceptionHandler.ThrowException. Returns true after a successful send.
	    /// </summary>
	    public static bool SendEmail(EmailEngine sender, EmailRecipient recipient)
		{
			if (!recipient.IsValid) return false;
			
			MailMessage msg = new MailMessage();
			msg.Subject = recipient.Subject;
			msg.SubjectEncoding = Encoding.UTF8;

            string fullContent = GetFullContent(recipient);
			msg.Body = fullContent;
			msg.BodyEncoding = Encoding.UTF8;
			msg.IsBodyHtml = false;
			msg.Priority = MailPriority.High;
			msg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

			
			// Only null is checked here, and the sender address is reused as the display name.
			if (sender.EmailAddress != null)
			{
				msg.From = new MailAddress(sender.EmailAddress, sender.EmailAddress, System.Text.Encoding.UTF8);
			}
			else
			{
				ExceptionHandler.ThrowException(DPApplication.GetAppResource("strEmailInfoNotEnough"), true);
				return false;
			}

			if (recipient.EmailTo != null)
			{
				List<string> arrEmailTo = recipient.GetEmailToList();

				foreach (string item in arrEmailTo)
				{
					msg.To.Add(item);
				}
			}
			else
			{
				ExceptionHandler.ThrowException(DPApplication.GetAppResource("strEmailInfoNotEnough"), true);
				return false;
			}

			if (recipient.EmailCC != null)
			{
				List<string> arrEmailCC = recipient.GetEmailCcList();

				foreach (string item in arrEmailCC)
				{
					msg.CC.Add(item);
				}
			}

			// Paths that do not exist are skipped without notice, so the message can go out with
			// fewer attachments than listed.
			if (recipient.IsRequireReportAttached)
			{
				foreach (string path in recipient.Attachments)
				{
					if (File.Exists(path))
					{
						msg.Attachments.Add(new Attachment(path));
					}
				}

			}


			SmtpClient smtpClient = new SmtpClient();
			smtpClient.Host = sender.SMTPServer;
			smtpClient.Port = sender.SMTPPort;
			smtpClient.UseDefaultCredentials = false;
			// The sender address is also the login name for the SMTP server.
			smtpClient.Credentials = new System.Net.NetworkCredential(sender.EmailAddress, sender.EmailPassword);
			smtpClient.EnableSsl = sender.IsEnableSSL;
			smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

			try
			{
				smtpClient.Send(msg);
			}
			catch (SmtpException ex)
			{
				ExceptionHandler.ThrowException(ex);
				return false;
			}
			finally
			{
				// Runs after success or failure, so each attempt consumes the recipient's body
				// text and attachment list. Disposing the message also releases the attachment
				// files.
				recipient.Content = null;
				recipient.Attachments.Clear();
				msg.Dispose();
				smtpClient.Dispose();
				
			}
		    return true;
		}
		

		/// <summary>
		/// Joins the header and body with a blank line, and returns the header alone when the body
		/// is null or empty. For header "Hi" and body "Text" the result is "Hi\r\n\r\nText".
		/// </summary>
		static string GetFullContent(EmailRecipient recipient)
		{
			string headerContent = recipient.ContentHeader;

			string content = headerContent;
			if (!string.IsNullOrEmpty(recipient.Content))
			{
				content = headerContent + "\r\n\r\n" + recipient.Content;
			}

			return content;
		}
	}
}
