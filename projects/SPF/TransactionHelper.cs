/*
 * For URLs containing "https", installs a process-wide certificate callback that accepts a server
 * certificate only when validation reports no errors.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

internal class TransactionHelper
{
    public static void AcceptSSLCertificatePolicy(string pstrURL)
    {
        if (pstrURL.ToLower().IndexOf("https") > -1)
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertificatePolicy.ValidateCertificate);
    }

    private class AcceptAllCertificatePolicy
    {
        public static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Example: a name mismatch or an untrusted chain gives a value other than None, so the
            // connection is refused.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
