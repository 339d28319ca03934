using System;

namespace BELVATEC.Common
{
    /// <summary>
    /// The common SPF exception under its BELVATEC name: looks up the message for the client and
    /// server numbers and raises the client or server exception.
    /// </summary>
    public class BELVATECException : SPF.Common.SPFException
    {
        public BELVATECException(int pintClientNumber, int pintServerNumber) : base(pintClientNumber, pintServerNumber) { }

        public BELVATECException(int pintClientNumber, int pintServerNumber, string[] pstrParameters) : base(pintClientNumber, pintServerNumber, pstrParameters) { }

        public BELVATECException(int pintClientNumber, int pintServerNumber, Exception pobjInnerException) : base(pintClientNumber, pintServerNumber, pobjInnerException) { }

        public BELVATECException(int pintClientNumber, int pintServerNumber, string[] pstrParameters, ref Exception pobjInnerException) : base(pintClientNumber, pintServerNumber, pstrParameters, ref pobjInnerException) { }
    }
}
