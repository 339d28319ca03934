/*
 * Holds one vault file's download and local-copy settings and moves that file to a target
 * location. Relative download and local paths are resolved against the web application root when
 * assigned, so later reads return absolute paths. CopyTo either decompresses or plainly copies the
 * local file, depending on what FileUtilities reports about it. Download fetches from
 * FileDownloadURL, and both methods log each step through Tracing.
 */
using System;
namespace SPF.Utilities
{
    public class SPFVaultFileForExportAndCompress
    {
        private string mstrVaultFileName;

        private string mstrOriginalFileName;

        private bool mblnViewInd;

        private bool mblnEditInd;

        private string mstrOBID;

        private string mstrFileDownloadURL;

        private string mstrFileLocalName;

        private bool mblnSuccessful;

        private string mstrDownloadPath;

        private string mstrLocalFilePath;

        public string VaultFileName
        {
            get
            {
                return this.mstrVaultFileName;
            }

            set
            {
                this.mstrVaultFileName = value;
            }
        }

        public string OriginalFileName
        {
            get
            {
                return this.mstrOriginalFileName;
            }

            set
            {
                this.mstrOriginalFileName = value;
            }
        }

        public bool ViewInd
        {
            get
            {
                return this.mblnViewInd;
            }

            set
            {
                this.mblnViewInd = value;
            }
        }

        public bool EditInd
        {
            get
            {
                return this.mblnEditInd;
            }

            set
            {
                this.mblnEditInd = value;
            }
        }

        public string OBID
        {
            get
            {
                return this.mstrOBID;
            }

            set
            {
                this.mstrOBID = value;
            }
        }

        public string FileDownloadURL
        {
            get
            {
                return this.mstrFileDownloadURL;
            }

            set
            {
                this.mstrFileDownloadURL = value;
            }
        }

        public string FileLocalName
        {
            get
            {
                return this.mstrFileLocalName;
            }

            set
            {
                this.mstrFileLocalName = value;
            }
        }

        public bool Successful
        {
            get
            {
                return this.mblnSuccessful;
            }

            set
            {
                this.mblnSuccessful = value;
            }
        }

        public string FileDownloadToPath
        {
            get
            {
                return this.mstrDownloadPath;
            }

            set
            {
                // Assigning a relative path needs a current HTTP request because it goes through
                // Server.MapPath; rooted paths are stored as given.
                if (!System.IO.Path.IsPathRooted(value))
                    this.mstrDownloadPath = System.Web.HttpContext.Current.Server.MapPath(value);
                else
                    this.mstrDownloadPath = value;
            }
        }

        public string LocalFilePath
        {
            get
            {
                return this.mstrLocalFilePath;
            }

            set
            {
                // Same mapping as FileDownloadToPath, so a relative value becomes an absolute path
                // under the application's physical root.
                if (!System.IO.Path.IsPathRooted(value))
                    this.mstrLocalFilePath = System.Web.HttpContext.Current.Server.MapPath(value);
                else
                    this.mstrLocalFilePath = value;
            }
        }

        /// <summary>
        /// Re-checks the file at LocalFilePath on every read; nothing is cached.
        /// </summary>
        public bool IsCompressed
        {
            get
            {
                return FileUtilities.IsFileCompressed(this.mstrLocalFilePath);
            }
        }

        public bool ExistsLocally
        {
            get
            {
                return System.IO.File.Exists(LocalFilePath);
            }
        }

        /// <summary>
        /// Returns true only if a file exists at the target once the decompress or copy step ends;
        /// exceptions from the plain copy path propagate unwrapped.
        /// </summary>
        public bool CopyTo(string pstrTargetLocation)
        {
            if (IsCompressed)
            {
                try
                {
                    SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Calling DecompressFile() for source file " + LocalFilePath + " to be copied to target location " + pstrTargetLocation);
                    // The source file stays in place because pblnDeleteSourceFile is false.
                    FileUtilities.DeCompressFile(LocalFilePath, pstrTargetLocation, pblnDeleteSourceFile: false);
                }
                catch (Exception ex)
                {
                    SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Decompression failed for : " + LocalFilePath);
                    // Any decompression error is wrapped in an SPFException that carries the
                    // original exception as its inner exception.
                    throw new SPF.Common.SPFException(6771, 1859, ex);
                }
            }
            else
            {
                var localFileInfo = new System.IO.FileInfo(pstrTargetLocation);
                // The folder is created first because File.Copy throws DirectoryNotFoundException
                // when the target directory is missing; overwrite then replaces any existing
                // target file.
                if (!System.IO.Directory.Exists(localFileInfo.Directory.FullName))
                {
                    SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Creating Directory: " + localFileInfo.Directory.FullName);
                    System.IO.Directory.CreateDirectory(localFileInfo.Directory.FullName);
                }

                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Copying file from " + LocalFilePath + " to target location " + pstrTargetLocation);
                System.IO.File.Copy(LocalFilePath, pstrTargetLocation, overwrite: true);
            }

            return System.IO.File.Exists(pstrTargetLocation);
        }

        public void Download(string pstrTargetLocation)
        {
            string strDownloadLocation = "";
            if (LocalFilePath == null || string.Compare(LocalFilePath, "") == 0)
                strDownloadLocation = FileDownloadURL;
            else
                strDownloadLocation = LocalFilePath;

            // A null or empty target falls back to FileDownloadToPath, and the transfer itself
            // reads from FileDownloadURL.
            if (string.IsNullOrEmpty(pstrTargetLocation))
                pstrTargetLocation = FileDownloadToPath;
            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.General, "Calling DownloadFile() to download file from " + FileDownloadURL + " to target location " + pstrTargetLocation);
            FileUtilities.DownloadFile(FileDownloadURL, pstrTargetLocation);
        }

        /// <summary>
        /// Passes an empty target so the FileDownloadToPath fallback applies.
        /// </summary>
        public void Download() => this.Download(string.Empty);
    }
}
