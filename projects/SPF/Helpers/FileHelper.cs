/*
 * Two routines push a local file to the server side. UploadFileToServerFolder wraps the file in a
 * locally created file object and uploads it. It then sends a second request that moves the
 * uploaded file, identified only by its name, into the target folder, and rethrows the first error
 * that request reports. UploadToLocalFileService makes two server queries for a vault to build an
 * HTTP upload address. It then uploads the file's local copy straight to that address with a
 * configurable timeout.
 */
using System;
using SPF.Client.Schema;
using SPF.Client.Administration;
using System.IO;
using SPF.Client.Schema.Interface;
using SPF.Utilities;
using System.Xml;
using ProductModel;


namespace Helpers
{
    public static class FileHelper
    {
        public static void UploadFileToServerFolder(SPFSession i_SPFSession, string i_FileToUpload, string i_ServerFolderKey)
        {
            try
            {
                // The object is built only on the client and serves here as a carrier for
                // SetFileInfo and the upload; it is not submitted as data.
                IObject ifile = Utilities.CreateObjectLocally(i_SPFSession, "SPFFile", "", "", "", "");

                ISPFFile spfFile = (ISPFFile)ifile.Interfaces["ISPFFile"];

                FileInfo fileInfo = new FileInfo(i_FileToUpload);

                spfFile.SetFileInfo(fileInfo);

                spfFile.UploadToSPFServer();

                ServerRequest req = i_SPFSession.CreateRequest("RENVATECMoveUploadedFileToFolder");
                // The move request names the file by fileInfo.Name without its directory, so two
                // uploads with the same file name from different folders look identical to the
                // server.
                req.AddQueryElement("FileName", fileInfo.Name);
                req.AddQueryElement("TargetFolder", i_ServerFolderKey);
                req.Execute();

                // A failure takes priority over a plain exception, and from the exception list
                // only the first entry is thrown; when neither is present the method returns
                // normally.
                Exception firstException = null;
                if (req.HasFailures())
                {
                    firstException = req.GetFailureException();
                }
                else if (req.HasExceptions())
                {
                    firstException = (Exception)req.GetFailureExceptions()[0];
                }
                if (firstException != null)
                {
                    throw firstException;
                }
            }
            catch (Exception ex) 
            {
                throw ex;
            }
        }

        internal static void UploadToLocalFileService(RENVATECLoginUser loginuser, ISPFFile pobjISPFFile, IObject pobjVault)
        {
            // The vault is identified to the server by an Object element carrying both its OBID
            // and DomainUID.
            XmlDocument xmlOBIDDoc = new XmlDocument();
            XmlElement xmlObjectElement = xmlOBIDDoc.CreateElement("Object");
            xmlObjectElement.SetAttribute("OBID", pobjVault.OBID);
            xmlObjectElement.SetAttribute("DomainUID", pobjVault.DomainUID);

            ServerRequest GetFileServiceDetailsForVaultReq = pobjISPFFile.IObject.SPFSession.CreateRequest("GetFileServiceDetailsForVault");
            GetFileServiceDetailsForVaultReq.AddQueryElement((XmlNode)xmlObjectElement);
            GetFileServiceDetailsForVaultReq.Execute();
            // Both nodes are expected in the reply; if one is missing, SelectSingleNode returns
            // null and reading InnerText throws.
            string fileServiceDirectory = GetFileServiceDetailsForVaultReq.Response.SelectSingleNode("/Reply/FileServiceDirectory").InnerText;
            string fileServiceHTTPScheme = GetFileServiceDetailsForVaultReq.Response.SelectSingleNode("/Reply/FileServiceHTTPScheme").InnerText;

            ServerRequest GetLocalHostAndAnyRemoteHostReq = pobjISPFFile.IObject.SPFSession.CreateRequest("GetLocalHostAndAnyRemoteHost");
            GetLocalHostAndAnyRemoteHostReq.AddQueryElement("OBID", pobjVault.OBID);
            GetLocalHostAndAnyRemoteHostReq.Execute();

            string fileServiceAddress = fileServiceHTTPScheme + "://" + GetLocalHostAndAnyRemoteHostReq.Response.SelectSingleNode("/Reply/LocalHost").InnerText + "/" + fileServiceDirectory + "/Upload.aspx";

            // Default in milliseconds, used whenever the setting does not parse as an integer; a
            // null or non-numeric value such as "abc" keeps 3000000.
            int requestTimeoutMs = 3000000;
            int parsedTimeoutMs;
            if (int.TryParse(loginuser.RENVATECSettings.FileServiceTimeout, out parsedTimeoutMs))
                requestTimeoutMs = parsedTimeoutMs;
            // The upload is authenticated with the session's ID and sends the file at the
            // ISPFFile's LocalFile path, not a path supplied by the caller.
            FileUtilities.UploadFile(pobjISPFFile.IObject.SPFSession.SessionID, fileServiceAddress, pobjISPFFile.LocalFile.FullName, requestTimeoutMs);
        }
    }
}
