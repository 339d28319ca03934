/*
 * Declares a helper class whose only member is a protected enumeration of signing kinds, usable by
 * the class and its subclasses.
 */
using SPF.Diagnostics;
using System.Xml.Xsl;
using BELVATEC.Common;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace BELVATEC.Utilities
{
    public class XMLTransformationHelper
    {
        protected enum DigitalSignType
        {
            Normal = 0,
            Activity = 1,
            Activity_Container = 2,
            Activity_Thread = 3,
            APContainerSign = 4
        }
    }
} 
