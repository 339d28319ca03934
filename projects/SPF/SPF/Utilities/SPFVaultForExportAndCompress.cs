/*
 * Carries the settings for one vault in an export-and-compress run, together with the list of
 * files to copy from it. Every property except VaultLocalPath stores and returns its value
 * unchanged. VaultLocalPath maps a relative path to an absolute one against the web application
 * root as soon as it is set, which needs a current HTTP request. FilesToBeCopied stays null until
 * a list is assigned.
 */
using System.Collections.Generic;

namespace SPF.Utilities
{
    public class SPFVaultForExportAndCompress
    {
        private string mstrVaultName;

        private string mstrHostName;

        private string mstrFileServiceFolder;

        private bool mblnIsSecure;

        private bool mblnIsLocalHost;

        /// <summary>
        /// Stored only; nothing in this class reads the file limit or the sub-directory count.
        /// </summary>
        private int mintVaultFileLimit;

        private bool mblnOverwriteAllowed;

        private int mintVaultSubDirectoryCount;

        private string mstrVaultSubDirectoryName;

        /// <summary>
        /// Holds the caller's list instance itself; the property hands out and replaces the
        /// reference, so edits made through either side are shared.
        /// </summary>
        private List<SPFVaultFileForExportAndCompress> mcolFilesToBeCopied;

        private string mstrVaultLocalPath;

        public string VaultName
        {
            get
            {
                return mstrVaultName;
            }
            set
            {
                this.mstrVaultName = value;
            }
        }

        public string HostName
        {
            get
            {
                return mstrHostName;
            }
            set
            {
                this.mstrHostName = value;
            }
        }

        public string FileServiceFolder
        {
            get
            {
                return mstrFileServiceFolder;
            }
            set
            {
                this.mstrFileServiceFolder = value;
            }
        }

        public bool IsSecure
        {
            get
            {
                return mblnIsSecure;
            }
            set
            {
                this.mblnIsSecure = value;
            }
        }

        public bool IsLocalHost
        {
            get
            {
                return mblnIsLocalHost;
            }
            set
            {
                this.mblnIsLocalHost = value;
            }
        }

        public int VaultFileLimit
        {
            get
            {
                return mintVaultFileLimit;
            }
            set
            {
                this.mintVaultFileLimit = value;
            }
        }

        public bool OverwriteAllowed
        {
            get
            {
                return mblnOverwriteAllowed;
            }
            set
            {
                this.mblnOverwriteAllowed = value;
            }
        }

        public int VaultSubDirectoryCount
        {
            get
            {
                return mintVaultSubDirectoryCount;
            }
            set
            {
                this.mintVaultSubDirectoryCount = value;
            }
        }

        public string VaultSubDirectoryName
        {
            get
            {
                return mstrVaultSubDirectoryName;
            }
            set
            {
                this.mstrVaultSubDirectoryName = value;
            }
        }

        public List<SPFVaultFileForExportAndCompress> FilesToBeCopied
        {
            get
            {
                return mcolFilesToBeCopied;
            }
            set
            {
                this.mcolFilesToBeCopied = value;
            }
        }

        public string VaultLocalPath
        {
            get
            {
                return mstrVaultLocalPath;
            }
            set
            {
                // Rooted values are kept as given; anything else goes through Server.MapPath and
                // fails with no active HttpContext.
                if (!System.IO.Path.IsPathRooted(value))
                    this.mstrVaultLocalPath = System.Web.HttpContext.Current.Server.MapPath(value);
                else
                    this.mstrVaultLocalPath = value;
            }
        }
    }
}
