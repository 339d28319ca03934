/*
 * Uploads local files to a remote upload service over HTTP as one transaction. StartTransaction
 * must run first: it checks the session ID and URL, appends upload.aspx when it is missing, sets a
 * default timeout and creates the empty file list. AddFile fills that list, and EndTransaction
 * walks it. EndTransaction hands each queued file to UploadFile, which authenticates with a HEAD
 * request, compresses the file into a temporary folder, posts it as multipart form data and reads
 * an XML reply. Errors raised inside the upload are wrapped in BELVATECException, and the
 * temporary folder is removed either way.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Xml;
using System.Runtime.InteropServices;
using BELVATEC.Common;
using SPF.Diagnostics;

namespace BELVATEC.Utilities.FileTransactionClasses
{
    /// <summary>Creates an file upload transaction.</summary>
    /// <example>
    /// This example demonstrates carrying out an file upload transaction.
    /// <code>
    /// BELVATECFileTransaciton.UploadTransaction objUploadTrans = null;
    /// try
    /// {
    ///    objUploadTrans = new BELVATECFileTransaction.UploadTransaction ();
    ///    objUploadTrans.Timeout = 10000;
    ///    objUploadTrans.StartTransaction ("&lt;GUID&gt;", "http://localhost/Service/Upload.aspx");
    ///    objUploadTrans.AddFile ("g:\\downloads\\BELVATECInstallv2.0.4.exe");
    ///    objUploadTrans.AddFile ("g:\\downloads\\_upcoming.inexus");
    ///    objUploadTrans.EndTransaction (false);
    /// }
    /// catch (Exception ex)
    /// {
    ///    Error.Raise(Information.Err().Number, "FileTransactionClasses", Information.Err().Description);
    /// }
    /// finally
    /// {
    ///    objUploadTrans = null;
    /// }
    /// </code>
    /// </example>
    [Guid("54e474d1-5a54-42f2-a63c-bde073aa5bd6")]
    [ProgId("BELVATECFileTransaction.UploadTransaction")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UploadTransaction : _UploadTransaction
    {
        /// <summary>
        /// Zero means no timeout was chosen. StartTransaction replaces zero with 40000 ms, and
        /// UploadFile applies the value to a request only when it is non-zero.
        /// </summary>
        private int mintTimeout;
        private string mstrTargetURL;
        private string mstrSessionID;
        /// <summary>
        /// Created by StartTransaction, so calling AddFile or EndTransaction before it hits a null
        /// collection. A second StartTransaction discards any files already added.
        /// </summary>
        private Collection mcolFilesToUpload;
        const int BLOCK_SIZE = 1024;
        #region "public_members"
        /// <summary>
        /// Gets or sets the timeout length for the transaction in milliseconds
        /// </summary>
        public int Timeout
        {
            get
            {
                return mintTimeout;
            }
            set
            {
                mintTimeout = value;
            }

        }

        #endregion

        #region "public_methods"
        /// <summary>Start a file Upload transaction</summary>
        /// <exception cref="System.Exception">
        /// * Invalid session ID, cannot continue.
        /// * No URL specified, cannot continue.
        /// </exception>
        /// <param name="pstrSessionID">The session ID for the connection.</param>
        /// <param name="pstrTargetURL">The URL of the remote upload service.</param>
        public void StartTransaction(string pstrSessionID, string pstrTargetURL)
        {
           Tracing.Info(TracingTypes.Core, "Creating file upload transaction.");
            
           // Only null or empty values are rejected; a whitespace-only session ID or URL passes.
           if (pstrSessionID == null || pstrSessionID == "") throw new Exception("Invalid session ID, cannot continue.");
           if (pstrTargetURL == null || pstrTargetURL == "") throw new Exception("No URL specified, cannot continue.");



           if (pstrTargetURL.ToLower().IndexOf("upload.aspx") == -1)
           {
               if (pstrTargetURL.LastIndexOf('/') == pstrTargetURL.Length - 1)
                   pstrTargetURL += "upload.aspx";
               else
               {
                   pstrTargetURL += @"/upload.aspx";
               }
           }

           //Ensure the transaction has a timeout value set, 
           //if not set to default.
           
           if (Timeout == 0) Timeout = 40000;

           Tracing.Info(TracingTypes.Core, "Validating file upload transaction URL.");
           // For any URL containing "https", this installs a certificate callback on
           // ServicePointManager, which affects every later HTTPS request in the process, not just
           // this transaction.
           TransactionHelper.AcceptSSLCertificatePolicy(pstrTargetURL);
           mstrTargetURL = pstrTargetURL;
           mstrSessionID = pstrSessionID;

          

           mcolFilesToUpload = new Collection();

        }
        /// <exception cref="BELVATECException">
        /// File not found.
        /// </exception>
        /// <summary>Adds a file to the current upload transaction</summary>
        /// <param name="pstrFilePath">The path of the file to upload.</param>
        public void AddFile(string pstrFilePath)
        {
           Tracing.Info(TracingTypes.Core, "Adding file '" + pstrFilePath + "' to the transaction.");
            
           // The check happens when the file is queued. UploadFile checks again because the file
           // may disappear before EndTransaction runs.
           if (File.Exists(pstrFilePath) == false)
           {
               Tracing.Info(TracingTypes.Core, "File not found " + pstrFilePath);
               throw new BELVATECException(6715,1806, new string[] { pstrFilePath });
           }
            
           // Collection.Add is given no key, so the same path can be queued more than once and is
           // then uploaded once for each entry.
           mcolFilesToUpload.Add(new FileInfo(pstrFilePath), null, null, null);

        }
        /// <summary>
        /// Ends the upload transaction
        /// </summary>
        /// <exception cref="BELVATECException">
        /// This exception is thrown when an exception of any type occurs.
        /// </exception>
        /// <param name="pblnRemoveLocalFiles">If true, all files to upload in the transaction will be removed</param>
        public void EndTransaction(bool pblnRemoveLocalFiles)
        {
            Tracing.Info(TracingTypes.Core, "Beginning upload transaction.");
            // An empty list does nothing, not even the completion trace.
            if (mcolFilesToUpload.Count == 0)
            {}
            else
            {
                // Files go up one at a time, in the order they were added. The first failure
                // propagates out of the loop, so later files are not sent. Earlier files stay
                // uploaded and, when pblnRemoveLocalFiles is true, are already deleted.
                foreach (FileInfo objFileToUpload in mcolFilesToUpload)
                {
                    UploadFile(objFileToUpload);

                    // A file is deleted only after its own UploadFile call returns, since any
                    // failure has already thrown.
                    if (pblnRemoveLocalFiles)
                        objFileToUpload.Delete();
                }

                Tracing.Info(TracingTypes.Core, "Transaction complete.");    
            }
            
            
        }


        #endregion

        #region "private_methods"
        private void UploadFile(System.IO.FileInfo pobjFile)
        {
            // These two checks sit outside the try, so they surface as plain argument exceptions
            // rather than BELVATECException, and the temp-folder cleanup does not run.
            if (pobjFile == null) throw new ArgumentNullException("pobjFile");
            if (!pobjFile.Exists) throw new ArgumentException("File not found");

            // Generate post objects

            string strPostData = "";
            try
            {
                Tracing.Info(TracingTypes.Core, "Preparing to upload file '" + pobjFile.FullName + "'.");

                // The first request is a HEAD with no body that uses the default credentials, so
                // the server can negotiate authentication. UnsafeAuthenticatedConnectionSharing is
                // set here and on the POST, which lets the upload reuse the authenticated
                // connection. An error status makes GetResponse throw a WebException, which is
                // handled below.
                HttpWebRequest objUploadRequest = (HttpWebRequest) WebRequest.Create(mstrTargetURL);
                objUploadRequest.Proxy = WebRequest.DefaultWebProxy;
                objUploadRequest.Credentials = CredentialCache.DefaultCredentials;
                objUploadRequest.UnsafeAuthenticatedConnectionSharing = true;
                objUploadRequest.UserAgent = "Upload Test";
                objUploadRequest.Method = "HEAD";

                if (mintTimeout != 0) objUploadRequest.Timeout = mintTimeout;

                Tracing.Info(TracingTypes.Core, "Sending HEAD request to pre-authenticate the connection '" + mstrTargetURL + "'.");
                HttpWebResponse objResponse = (HttpWebResponse)objUploadRequest.GetResponse();
                Tracing.Info(TracingTypes.Core, "Connection has now been pre-authenticated.");
                // Closing the response releases the connection for the following POST.
                objResponse.Close();

                Tracing.Info(TracingTypes.Core, "Compressing the file into the temp dir.");
                // Despite its name, strPostData receives the path of the compressed copy. The
                // finally block uses it to find the temporary folder to delete, and it stays empty
                // if anything fails before this point.
                strPostData = FileUtilities.CompressFileToTempDir(pobjFile.FullName);
                Tracing.Info(TracingTypes.Core, "File compressed to '" + strPostData + "'.");

                #region Generate the file header

                // The boundary is ten dashes followed by the current tick count in lowercase hex,
                // so it differs from one upload to the next.
                string boundary = "----------" + DateTime.Now.Ticks.ToString("x", System.Globalization.NumberFormatInfo.InvariantInfo);

                // This is the closing delimiter written after the file bytes: CRLF, two dashes,
                // the boundary, two more dashes and CRLF.
                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                // Builds the single part header: the opening delimiter, a Content-Disposition
                // naming the form field "file" with the uncompressed file's name, an octet-stream
                // content type, and the blank line that separates headers from data.
                StringBuilder sb = new StringBuilder();
                sb.Append("--");
                sb.Append(boundary);
                sb.Append("\r\n");
                sb.Append("Content-Disposition: form-data; ");
                sb.Append("name=\"file\"; ");
                sb.Append("filename=\"" + pobjFile.Name + "\"");
                sb.Append("\r\n");
                sb.Append("Content-Type: ");
                sb.Append("application/octet-stream");
                sb.Append("\r\n");
                sb.Append("\r\n");

                // The header is encoded as UTF-8, so a non-ASCII file name is sent as UTF-8 bytes.
                byte[] fileData = System.Text.Encoding.UTF8.GetBytes(sb.ToString());

                #endregion

                Tracing.Info(TracingTypes.Core, "File upload target URL: " + mstrTargetURL);

                // A new request object is needed because an HttpWebRequest that has already
                // produced a response cannot be sent again.
                objUploadRequest = (HttpWebRequest) WebRequest.Create(mstrTargetURL);

                // The session ID from StartTransaction travels as a custom header, not as a form
                // field.
                objUploadRequest.Headers.Add("SessionID", mstrSessionID);

                if (mintTimeout != 0) objUploadRequest.Timeout = mintTimeout;

                objUploadRequest.Proxy = WebRequest.DefaultWebProxy;
                objUploadRequest.Credentials = CredentialCache.DefaultCredentials;
                objUploadRequest.UnsafeAuthenticatedConnectionSharing = true;

                objUploadRequest.ContentType = "multipart/form-data; boundary=" + boundary;
                objUploadRequest.Method = "POST";

                // With buffering off and chunked sending on, the body is streamed to the server as
                // it is written instead of being held in memory first.
                objUploadRequest.AllowWriteStreamBuffering = false;
                objUploadRequest.SendChunked = true;

                long length = fileData.Length + pobjFile.Length + boundarybytes.Length;
                objUploadRequest.ContentLength = length;

                #region Write out file and post elements

                using (Stream requestStream = objUploadRequest.GetRequestStream())
                {
                    requestStream.Write(fileData, 0, fileData.Length);

                    using (FileStream inputFileStream = new FileStream(strPostData, FileMode.Open, FileAccess.Read))
                    {
                        // The count comes from the compressed temp file, which is the file
                        // actually sent.
                        int intUploadBytesRemaining = (int)inputFileStream.Length;

                        // Blocks are 4097 bytes while more than 4096 bytes remain, then exactly
                        // the remainder. Example: 10000 bytes are read as 4097, 4097 and 1806.
                        // Only the count that Read returned is subtracted, so a short read is
                        // carried into the next pass.
                        byte[] buffer = new byte[4097];

                        while (intUploadBytesRemaining > 0)
                        {
                            if (intUploadBytesRemaining > 4096) 
                                buffer = new byte[4097];
                            else
                            {
                                buffer = new byte[intUploadBytesRemaining-1 + 1];
                            }
                            int numBytesRead = inputFileStream.Read(buffer, 0, buffer.Length);

                            requestStream.Write(buffer, 0, numBytesRead);

                            intUploadBytesRemaining = intUploadBytesRemaining - numBytesRead;
                        }
                    }

                    //Write out boundary
                    requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                }


                #endregion

                Tracing.Info(TracingTypes.Core, "Reading response stream");
                // GetResponse completes the POST and waits for the server's reply.
                objResponse = (HttpWebResponse)objUploadRequest.GetResponse();
                using (Stream objResponseStream = objResponse.GetResponseStream())
                {
                    Tracing.Info(TracingTypes.Core, "Read response stream");
                    using (StreamReader objResponseStreamReader = new StreamReader(objResponseStream, System.Text.Encoding.UTF8))
                    {
                        string strResult = objResponseStreamReader.ReadToEnd();
                        Tracing.Info(TracingTypes.Core, "File upload response: " + strResult);

                        Tracing.Info(TracingTypes.Core, "Loading server response in to xml document.");
                        XmlDocument objXMLResult = new XmlDocument();
                        // A null resolver stops the parser from fetching any external DTD or
                        // entity that the reply references.
                        objXMLResult.XmlResolver = null;
                        // A reply that is not well-formed XML throws here, and the general catch
                        // below wraps it.
                        objXMLResult.LoadXml(strResult);
                        Tracing.Info(TracingTypes.Core, "Finished loading server response in to xml document.");

                        if (objXMLResult != null)
                        {
                            // A reply without a Reply/Success element makes InnerText fail on a
                            // null node, which the general catch also wraps. Any Success value
                            // other than FALSE counts as success.
                            string strSuccess = objXMLResult.SelectSingleNode("Reply/Success").InnerText;
                            // The comparison ignores case. A reply of FALSE fails the upload,
                            // using the ERROR element's text when one is present.
                            if (string.Compare(strSuccess.ToUpper(), "FALSE") == 0)
                            {
                                // The element lookup is case-sensitive and uses only the first
                                // ERROR element.
                                if (objXMLResult.GetElementsByTagName("ERROR").Count > 0)
                                    throw new Exception(objXMLResult.GetElementsByTagName("ERROR").Item(0).InnerText.ToString(), new Exception("File upload failed."));
                                throw new Exception("File upload failed.");
                            }
                        }

                        objResponse.Close();

                        Tracing.Info(TracingTypes.Core, "File upload completed");
                    }
                }
                objUploadRequest = null;

            }
            catch (WebException ex)
            {
                // Network failures and HTTP error statuses from either request land here.
                WebExceptionStatus webStatus = ex.Status;
             
                 Tracing.Info(TracingTypes.Core, "UploadFile: Failed to upload file to server. Web Exception Status: " + webStatus.ToString());
                 Tracing.Error(TracingTypes.Core, ex);
                
                 // A 404 is recognised by the text of the exception message and reported as error
                 // 16104, with the lowercased URL and the status. Every other web failure becomes
                 // 16121, with the status alone.
                 if(ex.Message.Contains("(404) Not Found"))
                 {
                     Tracing.Warning(TracingTypes.Core, "No File Service available at specified address: " + mstrTargetURL.ToLower());
                     Exception innerEx = new Exception("File upload failed.", ex);
                     throw new BELVATECException(16104, 2243, new string[] { mstrTargetURL.ToLower(), "Web Exception Status: " + webStatus.ToString() }, ref innerEx);
                 }
                 else
                 {
                     Exception innerEx = ex;
                     throw new BELVATECException(16121, 2246, new string[] { "Web Exception Status: " + webStatus.ToString() }, ref innerEx);
                 }
               
            }
            catch (Exception ex)
            {
                 // This catches everything else thrown in the try, including the upload-failed
                 // exceptions built from the reply. The BELVATECException thrown in the
                 // WebException handler does not reach here, because one catch clause never
                 // catches what a sibling clause throws.
                 Tracing.Info(TracingTypes.Core, "UploadFile: Failed to upload file to server");
                 Tracing.Error(TracingTypes.Core, ex);

                 throw new BELVATECException(16121, 2246, ex);
            }
            finally
            {
                //Clean up
                if (!string.IsNullOrEmpty(strPostData))
                {
                    // Runs on success and on failure. The read-only flag is cleared first because
                    // a recursive directory delete fails on read-only files. Then the whole folder
                    // holding the compressed copy is removed, along with anything else in it.
                    FileInfo fileInfo = new FileInfo(strPostData);
                    if ((fileInfo.Exists) && fileInfo.IsReadOnly)
                        File.SetAttributes(strPostData, FileAttributes.Normal);

                    DirectoryInfo directoryInfo = new DirectoryInfo(fileInfo.DirectoryName);
                    if (directoryInfo.Exists)
                        directoryInfo.Delete(true);
                }
            }
        }

    #endregion
    }
}
