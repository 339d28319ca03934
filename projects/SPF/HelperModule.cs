using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Xml;
using System.IO;
using RENVATEC;
using System.Globalization;
using System.Drawing;

using SPF.Client;
using SPF.Client.Administration;
using SPF.Client.Desktop;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Service;
using SPF.Client.Schema.Model;

using SPF.Client.Common;
using SPF.Client.Schema;


/// <summary>
/// This class contains supporting function.
/// </summary>
internal static class HelperModule
{
    /// <summary>
    /// Chunk size used when streaming a picture into the upload request.
    /// </summary>
    private const int BUFFFER_LENGTH = 4096;

    /// <summary>
    /// This class used to call ServerRequest.
    /// </summary>
    /// <param name="pobjServerRequest">An ServerRequest objec.</param>
    public static void ExecuteServerRequest(ServerRequest pobjServerRequest)
    {
        pobjServerRequest.Execute();
        Exception exception = null;

        // Only the first exception is rethrown. Failures win over plain exceptions, and the first
        // exception in the list stands for the rest.
        if (pobjServerRequest.HasFailures())
        {
            exception = pobjServerRequest.GetFailureException();
        }
        else if (pobjServerRequest.HasExceptions())
        {
            exception = (System.Exception)pobjServerRequest.GetFailureExceptions()[0];
        }

        if (exception != null)
        {
            RENVATECLogger.Error(exception);
            // The exception is logged before it is rethrown, so callers must not log it again.
            throw exception;
        }
    }

    /// <summary>
    /// Handle Exception. log and throw exceptions.
    /// </summary>
    /// <param name="pobjException">Exception coming from catch block.</param>
    public static void HandleException(Exception pobjException)
    {
        RENVATECLogger.Error(pobjException);
        // The innermost exception is thrown, so the outer message and stack are kept only in the
        // log.
        throw HelperModule.GetInnerException(pobjException);
    }

    /// <summary>
    /// Handle Exception. Show exception through MessageBox and log the exception.
    /// </summary>
    /// <param name="pobjException">Exception coming from catch block.</param>
    public static void ShowException(Exception pobjException)
    {
        RENVATECLogger.Error(pobjException);
        ExceptionDialog.ShowException(pobjException, new SPFWindowsClient());
    }

    /// <summary>
    /// Returns inner exception
    /// </summary>
    /// <param name="pobjException">Curret Exception object</param>
    /// <returns></returns>
    public static Exception GetInnerException(Exception pobjException)
    {
        // Recurses down to the deepest InnerException. For example, A(B(C)) returns C.
        if (pobjException.InnerException != null)
        {
            return HelperModule.GetInnerException(pobjException.InnerException);
        }
        else
        {
            return pobjException;
        }
    }

    /// <summary>
    /// Deletes the target directory
    /// </summary>
    /// <param name="pstrTargetDir">Directory to be deleted</param>
    public static void DeleteDirectory(string pstrTargetDir)
    {
        string[] files = Directory.GetFiles(pstrTargetDir);
        string[] dirs = Directory.GetDirectories(pstrTargetDir);

        foreach (string file in files)
        {
            // Read-only files cannot be deleted until their attributes are cleared.
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
        }

        foreach (string dir in dirs)
        {
            HelperModule.DeleteDirectory(dir);
        }

        // A non-recursive delete works here because the files and subfolders were removed above.
        Directory.Delete(pstrTargetDir, false);
    }

    /// <summary>
    /// Copy source directot to target directory
    /// </summary>
    /// <param name="pstrSourceDirName">Source directory</param>
    /// <param name="pstrDestDirName">Target directory</param>
    /// <param name="pbCopySubDirs">Flag indicating whether to copy recursievely</param>
    public static void DirectoryCopy(string pstrSourceDirName, string pstrDestDirName, bool pbCopySubDirs)
    {
        DirectoryInfo dir = new DirectoryInfo(pstrSourceDirName);
        // Subfolders are listed before the target is created, so a target inside the source is not
        // copied into itself.
        DirectoryInfo[] dirs = dir.GetDirectories();

        if (!Directory.Exists(pstrDestDirName))
        {
            Directory.CreateDirectory(pstrDestDirName);
        }

        FileInfo[] files = dir.GetFiles();

        foreach (FileInfo file in files)
        {
            string temppath = Path.Combine(pstrDestDirName, file.Name);
            // overwrite is false, so a file that already exists in the target throws and stops the
            // copy partway.
            file.CopyTo(temppath, false);
        }

        if (pbCopySubDirs)
        {
            foreach (DirectoryInfo subdir in dirs)
            {
                string temppath = Path.Combine(pstrDestDirName, subdir.Name);
                HelperModule.DirectoryCopy(subdir.FullName, temppath, pbCopySubDirs);
            }
        }
    }

    /// <summary>
    /// This method searches for IObject based on given object name.
    /// </summary>
    /// <param name="pobjObjects">An IObject dictionary.</param>
    /// <param name="pstrName">Name of an IObject to be searched.</param>
    /// <returns>Returns the IObject based on pstrName</returns>
    internal static IObject GetObjectByName(IObjectDictionary pobjObjects, string pstrName)
    {
        if (pobjObjects != null)
        {
            IObjectEnumerator objectEnum = pobjObjects.GetEnumerator();
            while (objectEnum.MoveNext())
            {
                // The name comparison is exact and case-sensitive. The first match wins, and null
                // means there was no match or no dictionary.
                if (objectEnum.Value.Name == pstrName)
                {
                    return objectEnum.Value;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// This method searches for IObject based on UID.
    /// </summary>
    /// <param name="pobjObjects">An IObject dictionary.</param>
    /// <param name="pstrUID">Unique Identifier of an IObject to be searched.</param>
    /// <returns>Returns the IObject based on pstrUID</returns>
    public static IObject GetObjectByUID(IObjectDictionary pobjObjects, string pstrUID)
    {
        if (pobjObjects != null)
        {
            IObjectEnumerator objectEnum = pobjObjects.GetEnumerator();
            while (objectEnum.MoveNext())
            {
                // The first object whose UID matches is returned, or null if none matches.
                if (objectEnum.Value.UID == pstrUID)
                {
                    return objectEnum.Value;
                }
            }
        }

        return null;
    }


    /// <summary>
    /// This method creates RENVATECLoaderInstruction Object
    /// </summary>
    /// <param name="pobjSPFSession">An SPFSession Object</param>
    /// <param name="pstrInstructionType">Instruction Type</param>
    /// <param name="pstrRefClass">RefClass of an object</param>
    /// <param name="pstrRefUID">RefUID of an object</param>
    /// <param name="pstrRefName">RefName of an object</param>
    /// <param name="pstrRefDefUID">RefDefUID of an object</param>
    /// <param name="pstrRefUID1">RefUID1 of an object</param>
    /// <param name="pstrRefUID2">RefUID2 of an object</param>
    /// <returns>Returns an IObjectobkject</returns>
    public static IObject CreateRENVATECLoaderInstruction(SPFSession pobjSPFSession, string pstrInstructionType, string pstrRefClass, string pstrRefUID, string pstrRefName, string pstrRefDefUID, string pstrRefUID1, string pstrRefUID2)
    {
        // A fresh GUID is used as both name and description, so every instruction created here is
        // unique.
        string strName = Guid.NewGuid().ToString();
        IObject obj = Utilities.CreateObject(pobjSPFSession, "RENVATECLoaderInstruction", strName, strName, "");

        // IRefObject identifies the object the instruction refers to.
        IInterface item = obj.Interfaces.Add("IRefObject");
        item.Properties.Add("RefClass").SetValue(pstrRefClass);
        item.Properties.Add("RefUID").SetValue(pstrRefUID);
        item.Properties.Add("RefName").SetValue(pstrRefName);

        // IRefRel is always added. For instructions that are not about relationships, its values
        // are empty strings.
        item = obj.Interfaces.Add("IRefRel");
        item.Properties.Add("RefDefUID").SetValue(pstrRefDefUID);
        item.Properties.Add("RefUID1").SetValue(pstrRefUID1);
        item.Properties.Add("RefUID2").SetValue(pstrRefUID2);

        item = obj.Interfaces.Add("IInstruction");

        IInterface item1 = obj.Interfaces.Add("IMMSLoaderInstruction");
        item1.Properties.Add("RENVATECLoaderInstructionType").SetValue(pstrInstructionType);

        return obj;
    }

    /// <summary>
    /// This method creates RENVATECLoaderInstruction Object
    /// </summary>
    /// <param name="pobjSPFSession">An SPFSession Object</param>
    /// <param name="pstrInstructionType">Instruction Type</param>
    /// <param name="pstrRefClass">RefClass of an object</param>
    /// <param name="pstrRefUID">RefUID of an object</param>
    /// <param name="pstrRefName">RefName of an object</param>
    /// <returns>Returns an IObjectobkject</returns>
    public static IObject CreateRENVATECLoaderInstruction(SPFSession pobjSPFSession, string pstrInstructionType, string pstrRefClass, string pstrRefUID, string pstrRefName)
    {
        // Overload for object instructions. The relationship fields are set to empty strings.
        return HelperModule.CreateRENVATECLoaderInstruction(pobjSPFSession, pstrInstructionType, pstrRefClass, pstrRefUID, pstrRefName, "", "", "");
    }

    /// <summary>
    /// This method used to upload picture file
    /// </summary>
    /// <param name="loginUser">An RENVATECLoginUser object</param>
    /// <param name="pictureFile">A picture file to be uploaded</param>
    /// <returns>Returns uploaded file name on the server</returns>
    public static string UploadPictureFile(RENVATECLoginUser loginUser, string pictureFile)
    {
        string fileGUIDName = null;

        try
        {
            FileInfo fileinfopicture = new FileInfo(pictureFile);

            // The picture is resized in place further down, so a file that is locked elsewhere is
            // rejected first.
            if (HelperModule.IsFileInUse(fileinfopicture.FullName))
                throw new Exception(string.Format("File \"{0}\" is in use", fileinfopicture.Name) + DateTime.Now.ToString());

            //Generate the GUID through which we will store the files in file server and access the same in search
            fileGUIDName = System.Guid.NewGuid().ToString() + fileinfopicture.Extension.Trim().ToLower();

            // This overwrites the user's original file with a copy 350 pixels wide.
            ResizeImage(fileinfopicture.FullName, 350);
            uploadPictureFile(loginUser.FileUploadURL, fileinfopicture.FullName, fileGUIDName, string.Empty, 60000);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return fileGUIDName;
    }

    /// <summary>
    /// Resize given picture
    /// </summary>
    /// <param name="i_Filename">File name to be resizes</param>
    /// <param name="imageWidth">Width of the resized picture</param>
    private static void ResizeImage(string i_Filename, int imageWidth)
    {
        // Loading through a byte copy avoids keeping a lock on the file, which is then
        // overwritten.
        byte[] bytes = System.IO.File.ReadAllBytes(i_Filename);
        System.Drawing.Image image;
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            ms.Write(bytes, 0, bytes.Length);
            ms.Position = 0;
            image = System.Drawing.Image.FromStream(ms);
        // The height keeps the aspect ratio. For example, 1400x1050 becomes 350x262, because
        // integer division truncates.
        Image thumb = image.GetThumbnailImage(imageWidth, imageWidth * image.Size.Height / image.Size.Width, () => false, IntPtr.Zero);
        // Save with no format argument writes the thumbnail back to the same file path.
        thumb.Save(i_Filename);
        }
    }

    /// <summary>
    /// Upload picture file
    /// </summary>
    /// <param name="uploadURL">URL to upload the picture</param>
    /// <param name="fileFullName">Fie to be uploaded</param>
    /// <param name="fileGUIDName">GUID of a picture file</param>
    /// <param name="fileGUIDNameToDelete">GUID of a picture file to be deleted</param>
    /// <param name="uploadTimeout">Upload timeout in milliseconds</param>
    private static void uploadPictureFile(string uploadURL, string fileFullName, string fileGUIDName, string fileGUIDNameToDelete, int uploadTimeout = 60000)
    {
        string filePath = "";
        if (!System.IO.File.Exists(fileFullName))
        {
            throw new Exception("File not found " + fileFullName);
        }
        System.IO.FileInfo file = new System.IO.FileInfo(fileFullName);
        try
        {

            System.Net.HttpWebRequest http = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(uploadURL);
            System.Net.WebProxy proxy = new System.Net.WebProxy();
            proxy = System.Net.WebProxy.GetDefaultProxy();
            proxy.BypassProxyOnLocal = true;
            proxy.UseDefaultCredentials = true;
            System.Net.GlobalProxySelection.Select = proxy;
            http.Proxy = proxy;
            http.Credentials = System.Net.CredentialCache.DefaultCredentials;
            http.UnsafeAuthenticatedConnectionSharing = true;
            http.UserAgent = "Upload Test";
            http.Method = "HEAD";
            if (uploadTimeout != 0)
            {
                http.Timeout = uploadTimeout;
            }
            // The HEAD request checks that the server is reachable and that authentication works
            // before the file is sent.
            System.Net.HttpWebResponse upResponse = (System.Net.HttpWebResponse)http.GetResponse();
            upResponse.Close();


            // The boundary comes from the current tick count in hex, which makes a clash with file
            // content unlikely.
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x",
                System.Globalization.NumberFormatInfo.InvariantInfo);

            // This is the closing boundary, with a leading CRLF and a trailing "--".
            byte[] boundarybytes =
                System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            //Set Header Start
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("--");
            sb.Append(boundary);
            sb.Append("\r\n");
            sb.Append("Content-Disposition: form-data; ");
            //Set UploadName
            sb.Append("name=\"file\"; ");
            sb.Append("filename=\"" + file.Name + "\"");
            sb.Append("\r\n");
            sb.Append("Content-Type: ");
            sb.Append("application/octet-stream");
            sb.Append("\r\n");
            sb.Append("\r\n");
            //Set Header End

            byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(sb.ToString());

            //Set ContentLength,ContentType Start

            http = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(uploadURL);
            http.Headers.Add("RENVATECFileType", "Pictures");
            http.Headers.Add("GUIDPictureFile", fileGUIDName);
            if (!String.IsNullOrEmpty(fileGUIDNameToDelete))
                http.Headers.Add("GUIDPictureFileToDelete", fileGUIDNameToDelete);
            if (uploadTimeout != 0)
            {
                http.Timeout = uploadTimeout;
            }
            http.Proxy = proxy;
            http.Credentials = System.Net.CredentialCache.DefaultCredentials;
            http.UnsafeAuthenticatedConnectionSharing = true;
            http.ContentType = "multipart/form-data; boundary=" + boundary;
            http.Method = "POST";
            // Buffering is off and the body is sent chunked, so large pictures are streamed rather
            // than held in memory.
            http.AllowWriteStreamBuffering = false;
            http.SendChunked = true;
            // The length equals the header plus the file plus the closing boundary, and it must
            // match exactly what is written below.
            Int64 length = headerbytes.Length + file.Length + boundarybytes.Length;//Calc length
            http.ContentLength = length;
            //Set ContentLength,ContentType End

            System.IO.Stream rs = http.GetRequestStream();
            try
            {
            rs.Write(headerbytes, 0, headerbytes.Length);

            using (System.IO.FileStream fileStream
                        = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open,
                                        System.IO.FileAccess.Read))
            {
                // Convert.ToInt32 throws for files larger than 2 GB.
                int contentLength = Convert.ToInt32(fileStream.Length);
                int bytesRead = 0;
                byte[] b1 = new byte[BUFFFER_LENGTH + 1];

                while (contentLength > 0)
                {
                    if (contentLength > BUFFFER_LENGTH)
                    {
                        b1 = new byte[BUFFFER_LENGTH + 1];
                    }
                    else
                    {
                        b1 = new byte[contentLength];
                    }
                    bytesRead = fileStream.Read(b1, 0, b1.Length);
                    rs.Write(b1, 0, bytesRead);
                    // The loop ends once the file's length in bytes has been read. Read may return
                    // fewer bytes than asked for.
                    contentLength -= bytesRead;
                }
            }

            rs.Write(boundarybytes, 0, boundarybytes.Length);
            }
            finally
            {
                rs.Close();
            }

            upResponse = (System.Net.HttpWebResponse)http.GetResponse();
            System.IO.Stream stream = upResponse.GetResponseStream();

            System.IO.StreamReader sRead = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
            string postresponse = sRead.ReadToEnd();
            System.Xml.XmlDocument rsXML = new System.Xml.XmlDocument();
            rsXML.XmlResolver = null;
            rsXML.LoadXml(postresponse);

            if (rsXML != null)
            {
                // A reply without Reply/Success makes this throw a NullReferenceException.
                string result = rsXML.SelectSingleNode("Reply/Success").InnerText;
                if (result.ToUpper().Equals("FALSE"))
                {
                    // When Success is false and no ERROR element is present, a generic upload
                    // failure is thrown.
                    if (rsXML.GetElementsByTagName("ERROR").Count > 0)
                    {
                        System.Exception innerException = new System.Exception("File upload failed.");
                        throw new System.Exception(rsXML.GetElementsByTagName("ERROR").Item(0).InnerText.ToString(), innerException);
                    }
                    throw new System.Exception("File upload failed.");
                }
                else
                    filePath = rsXML.SelectSingleNode("Reply/FilePath").InnerText;
            }
            upResponse.Close();
            http = null;
        }
        catch (System.Net.WebException wex)
        {
            System.Net.WebExceptionStatus status = wex.Status;
            // Only a 404 keeps the original WebException as an inner exception. Other statuses
            // keep only the status text.
            if (wex.Message.Contains("(404) Not Found"))
            {
                System.Exception innerException = new System.Exception("File upload failed", wex);
                throw new System.Exception("Web Exception Status: " + status.ToString(), innerException);
            }
            else
            {
                throw new System.Exception("Web Exception Status: " + status.ToString());
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Checks whether file is in use or not
    /// </summary>
    /// <param name="fileName">Name of a file to be checked</param>
    /// <returns>Returns true if the file is in use otherwise false</returns>
    private static bool IsFileInUse(string fileName)
    {
        // A missing file counts as not in use.
        if (!File.Exists(fileName)) return false;

        bool fileCheck = true;
        FileStream stream = null;

        try
        {
            // check file either in use or not
            stream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

            // file is not in use, so check file is writable
            fileCheck = !stream.CanWrite;
        }
        catch
        {
        }
        finally
        {
            if (stream != null)
                stream.Close();
        }

        return fileCheck;
    }

    /// <summary>
    /// Check given server and site is valid or not
    /// </summary>
    /// <param name="server">Host address of the server</param>
    /// <param name="siteName">Application name of the server</param>
    private static bool IsServerAndSiteValid(string server, string siteName)
    {
        try
        {
            if (string.IsNullOrEmpty(server))
                throw new Exception("File server host is empty.");
            if (string.IsNullOrEmpty(siteName))
                throw new Exception("File site name is empty.");

            string strURl = "http://" + server + "//" + siteName;
            if (!IsAuthenticated(strURl))
                throw new Exception("File server host or file site name is not valid.");

            return true;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Check given URl is authenticated
    /// </summary>
    /// <param name="strURl">Request URI </param>
    /// <returns>Returns true if the URI is valid and authenticated</returns>
    private static bool IsAuthenticated(string strURl)
    {
        bool value = false;
        try
        {
            // A short two-second timeout keeps a validation check from hanging the UI.
            int timeOut = 2000;
            System.Net.HttpWebRequest objHttpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strURl);
            objHttpRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
            objHttpRequest.Timeout = timeOut;
            System.Net.HttpWebResponse objHttpWebResponse = (System.Net.HttpWebResponse)objHttpRequest.GetResponse();
            value = objHttpRequest.HaveResponse;
            objHttpWebResponse.Close();
            objHttpRequest.Abort();
            return value;
        }
        catch (Exception ex)
        {
            // Any failure, including timeouts and error statuses, returns false instead of
            // throwing.
            return value;
        }
    }
}
