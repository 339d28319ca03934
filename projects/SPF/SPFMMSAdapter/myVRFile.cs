/*
 * Describes one view file held on a file server, built either from a MMSmyVRView node of a server
 * response or from an IObject carrying IMMSmyVRView. Both constructors store the file name,
 * product ID and revision, creation user and date text, and a download URL formed by prefixing the
 * server URL to the remote file name. Save downloads that URL with WebClient into a path checked
 * by GetTargetPath.
 */
using System;
using System.Net;
using System.Xml;
using SPF.Client.Schema.Interface;

namespace SPFMMSAdapter
{
    public class myVRFile
    {
        #region Variables
        private string _serverURL = string.Empty;
        private string _fileName = string.Empty;
        private string _remoteFileName = string.Empty;
        private string _productRevision = string.Empty;
        private string _productID = string.Empty;
        private string _creationDate = string.Empty;
        private string _creationUser = string.Empty;
        #endregion

        #region Constructors

        public myVRFile(string serverURL, XmlNode myVRNode)
        {
            _serverURL = serverURL;

            // The name and view attributes are read only when the IMMSmyVRView child exists;
            // creation details come separately from the IObject child, so either part can be
            // absent and leave its fields empty.
            XmlNode myVRViewNode = myVRNode.SelectSingleNode("IMMSmyVRView");
            if (myVRViewNode != null)
            {
                _fileName = myVRNode.SelectSingleNode("IObject").Attributes.GetNamedItem("Name").InnerText;
                _remoteFileName = myVRViewNode.Attributes.GetNamedItem("MMSmyVRViewRemoteFileName").InnerText;
                _productID = myVRViewNode.Attributes.GetNamedItem("MMSmyVRViewProductID").InnerText;
                _productRevision = myVRViewNode.Attributes.GetNamedItem("MMSmyVRViewProductRevision").InnerText;
                // Backslashes become forward slashes before the prefix is added; example: server
                // URL S/ and remote name dir\a.v give S/dir/a.v.
                _remoteFileName = _remoteFileName.Replace("\\", "/");
                _remoteFileName = _serverURL + _remoteFileName;
            }
            myVRViewNode = myVRNode.SelectSingleNode("IObject");
            if (myVRViewNode != null)
            {
                _creationDate = myVRViewNode.Attributes.GetNamedItem("CreationDate").InnerText;
                _creationUser = myVRViewNode.Attributes.GetNamedItem("CreationUser").InnerText;
            }
        }

        public myVRFile(string serverURL, SPF.Client.Schema.Interface.IObject viewFile)
        {
            _serverURL = serverURL;
            _fileName = viewFile.Name;
            _remoteFileName = viewFile.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewRemoteFileName"].ToDisplayString();
            _productID = viewFile.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewProductID"].ToDisplayString();
            _productRevision = viewFile.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewProductRevision"].ToDisplayString();
            // The remote name is appended to the server URL as read, without the slash conversion
            // the XML constructor applies.
            _remoteFileName = _serverURL + viewFile.Interfaces["IMMSmyVRView"].Properties["MMSmyVRViewRemoteFileName"].ToDisplayString();                        
            _creationDate = viewFile.CreationDate.ToDateTimeDisplayString();            
            _creationUser = viewFile.CreationUser;            
        }
        #endregion

        #region Properties
        public string FileName
        {
            get { return _fileName; }
        }

        public string FileURL
        {
            get { return _remoteFileName; }
        }

        public string ProductID
        {
            get { return _productID; }
        }

        public string ProductRevision
        {
            get { return _productRevision; }
        }

        public string CreationUser
        {
            get { return _creationUser; }
        }
        public DateTime CreationDate
        {
            // Parsed from the stored text on every read; with the XML constructor, an absent
            // IObject node leaves that text empty.
            get { return SPF.SPFDate.CreateServer(_creationDate).ServerDate; }
        }
        #endregion

        #region Methods

        public void Save(string saveToFolder)
        {
            try
            {
                WebClient webClint = new WebClient();
                webClint.DownloadFile(_remoteFileName, GetTargetPath(saveToFolder, _fileName));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resolves the target against the full path of the folder, using the current directory
        /// when the folder is an empty string, and throws IOException unless the result lies inside
        /// it. Example: folder C:\out with name ..\x.v resolves to C:\x.v, which lacks the prefix
        /// C:\out\ and is refused.
        /// </summary>
        private static string GetTargetPath(string saveToFolder, string fileName)
        {
            string combined = System.IO.Path.Combine(saveToFolder, fileName);
            string baseFolder = System.IO.Path.GetFullPath(saveToFolder.Length == 0 ? "." : saveToFolder);
            string targetPath = System.IO.Path.GetFullPath(combined);
            // The trailing separator keeps a sibling such as C:\outside from matching C:\out; the
            // comparison ignores case.
            string prefix = baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
                ? baseFolder
                : baseFolder + System.IO.Path.DirectorySeparatorChar;
            if (!targetPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new System.IO.IOException("The file name '" + fileName + "' does not resolve to a location inside the target folder.");
            }
            return targetPath;
        }

        #endregion
    }
}
