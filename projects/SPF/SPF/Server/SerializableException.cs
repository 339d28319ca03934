using System;
using System.Xml;

namespace SPF.Server
{
    /// <summary>
    /// An exception that can be written to and read back from XML.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default it behaves as the original <see cref="Exception" />. But if it is created
    /// with FromXml or FromException, it takes its values from the given source.
    /// </para>
    /// One specific problem is what happens with the StackTrace? You don't want to create a
    /// new object the see what happens locally, but rather assemble the stack trace from all
    /// call created on all nodes. Therefore, the stack trace can be set after creation.
    /// </remarks>
    public class SerializableException : Exception
    {
        /// <summary>
        /// Set when a stack trace was supplied from XML or from another exception, so it replaces
        /// the runtime trace.
        /// </summary>
        private bool mblnStackTraceIsSet;
        private string mstrStackTrace;

        /// <summary>
        /// Creates a new <see cref="SerializableException" /> with empty fields.
        /// </summary>
        public SerializableException()
        { }

        /// <summary>
        /// Creates a new <see cref="SerializableException" /> with the given message.
        /// </summary>
        /// <param name="message"></param>
        public SerializableException(string message) : base(message)
        { }

        /// <summary>
        /// Creates a new <see cref="SerializableException" /> with the given message and innerexceptions.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public SerializableException(string message, Exception innerException)
            : base(message, innerException)
        { }

        public override string Message
        {
            get { return base.Message; }
        }

        public override string StackTrace
        {
            get { if (mblnStackTraceIsSet) return mstrStackTrace; else return base.StackTrace; }
        }

        /// <summary>
        /// Null clears the override, so StackTrace falls back to the runtime trace.
        /// </summary>
        private void SetStackTrace(string value)
        {
            if (value == null)
            {
                mblnStackTraceIsSet = false;
                mstrStackTrace = value;
            }
            else
            {
                mblnStackTraceIsSet = true;
                mstrStackTrace = value;
            }
        }

        /// <summary>
        /// The reverse action of ToXml.
        /// </summary>
        /// <param name="pdomXml"></param>
        /// <returns></returns>
        public static SerializableException FromXml(XmlDocument pdomXml)
        {
            return FromXml((XmlElement)pdomXml.FirstChild);
        }

        /// <summary>
        /// The reverse action of ToXml.
        /// </summary>
        /// <param name="pnodXml"></param>
        /// <returns></returns>
        public static SerializableException FromXml(XmlElement pnodXml)
        {
            Exception innerException = null;
            // Only a direct child named "Exception" is read, which matches ToXml nesting the inner
            // exception one level down.
            XmlElement e = (XmlElement)pnodXml.SelectSingleNode("Exception");

            if (e != null) innerException = FromXml(e);

            // A missing attribute gives "", so the rebuilt message is never null.
            SerializableException result = new SerializableException(pnodXml.GetAttribute("Message"), innerException);

            result.HelpLink = pnodXml.GetAttribute("HelpLink");
            result.Source = pnodXml.GetAttribute("Source");
            // GetAttribute returns "" rather than null for a missing attribute, so the override is
            // still set and StackTrace becomes "".
            result.SetStackTrace(pnodXml.GetAttribute("StackTrace"));
            return result;
        }

        /// <summary>
        /// Creates a serializable exception based on the given exception.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static SerializableException FromException(Exception value)
        {
            Exception innerException = null;

            // Recurses through the inner chain; each level is copied as a SerializableException,
            // so the original exception types are lost.
            if (value.InnerException != null) innerException = FromException(value.InnerException);

            SerializableException result = new SerializableException(value.Message, innerException);

            result.HelpLink = value.HelpLink;
            result.Source = value.Source;
            result.SetStackTrace(value.StackTrace);
            return result;
        }

        public XmlElement ToXml()
        {
            // Uses a new document each time; callers must import the element before adding it to
            // their own document.
            return ToXml(this, new XmlDocument());
        }

        private static XmlElement ToXml(Exception pobjException, XmlDocument pobjExceptionDocument)
        {
            System.Xml.XmlElement result = pobjExceptionDocument.CreateElement("Exception");
            result.SetAttribute("Message", pobjException.Message);
            result.SetAttribute("StackTrace", pobjException.StackTrace);
            result.SetAttribute("HelpLink", pobjException.HelpLink);
            result.SetAttribute("Source", pobjException.Source);
            if (pobjException.InnerException != null)
                result.AppendChild(ToXml(pobjException.InnerException, pobjExceptionDocument));
            return result;
        }
    }
}
