using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using SPF.Diagnostics;
using System.Runtime.InteropServices;

namespace BELVATEC.Utilities.FileTransactionClasses
{
    /// <summary>
    /// Creates an file download transaction.
    /// </summary>
    /// <example>
    /// This example demonstrates carrying out a file download transaction.
    /// <code>
    /// BELVATECFileTransaciton.DownloadTransaction objDownloadTrans = null;
    /// try
    /// {
    /// objDownloadTrans = new BELVATECFileTransaction.DownloadTransaction();
    /// objDownloadTrans.DownloadFile("http://localhost/BELVATECInstallv2.0.4.exe", "c:\\Temp\\BELVATECInstallv2.0.4.exe");
    /// }
    /// catch(Exception ex)
    /// {
    /// Error.Raise(Information.Err().Number, "FileTransactionClasses", Information.Err().Description);
    /// }
    /// finally
    /// {
    /// objDownloadTrans = null;
    /// }
    /// </code>
    /// </example>
    [Guid("54e474d1-5a54-42f2-a63c-bde073aa5bd7")]
    [ProgId("BELVATECFileTransaction.DownloadTransaction")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DownloadTransaction: _DownloadTransaction
    {
        #region "public_methods"

        /// <summary>
        /// Start a file download transaction.
        /// </summary>
        /// <exception cref="System.Exception">Timeout expired.  The timeout period elapsed prior to completion of the operation or the server is not responding.</exception>
        /// <param name="pstrFileDownloadURL">The URL of the file we are downloading.</param>
        /// <param name="pstrDownloadPath">Downoad path.</param>
        public void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath)
        {
            // This overload always passes false, so the downloaded file is decompressed rather
            // than kept compressed.
            BELVATEC.Utilities.FileUtilities.DownloadFile(pstrFileDownloadURL, pstrDownloadPath, false);
        }

        /// <summary>
        /// Start a file download transaction.
        /// </summary>
        /// <exception cref="System.Exception">Timeout expired.  The timeout period elapsed prior to completion of the operation or the server is not responding.</exception>
        /// <param name="pstrFileDownloadURL">The URL of the file we are downloading.</param>
        /// <param name="pstrDownloadPath">Downoad path.</param>
        /// <param name="pblnKeepFileCompressed">Set this to true to keep the file compressed after the file has been downloaded.</param>
        public void DownloadFile(string pstrFileDownloadURL, string pstrDownloadPath, bool pblnKeepFileCompressed)
        {
            // Exposed to COM via the ProgId. Timeouts and other errors come from
            // FileUtilities.DownloadFile unchanged.
            BELVATEC.Utilities.FileUtilities.DownloadFile(pstrFileDownloadURL, pstrDownloadPath, pblnKeepFileCompressed);
        }
        #endregion
    }
}
