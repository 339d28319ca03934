/*
 * Reads an XML request that describes a target location and a set of source vaults with their
 * files, and holds it as vault and file objects. It then copies or downloads each file and can zip
 * the resulting folder. GetExportObjectStructureInfo must run first, because it fills the vault
 * list, target location, object name and compress flag that ExportAndCompressObjects reads. Files
 * from vaults marked as local host are copied by path; files from other vaults are downloaded.
 * Zipping walks the folder named after the object under the target location, recursively.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SPF.Diagnostics;
using SPF.Common;
using Microsoft.VisualBasic;

namespace SPF.Utilities
{
    /// <summary>
    /// Utility to copy the files from multiple vaults to a target folder 
    /// and also create a zipped structure if desired.
    /// </summary>
    public class CopyFilesForExportAndCompressUtilities
    {
        /// <summary>
        /// Stores information about the vaults from which files are required to be copied
        /// </summary>
        private List<SPFVaultForExportAndCompress> mcolVaults;

        /// <summary>
        /// Target location where the files will be copied.
        /// </summary>
        private string mstrTargetLocation;

        /// <summary>
        /// Object name with obid of eraid for which the export and compress functionality is used.
        /// </summary>
        private string mstrObjectname;

        /// <summary>
        /// Compress export structure - True or False
        /// </summary>
        private bool mblnCompressExportStructure;


        /// <summary>
        /// Default Constructor
        /// </summary>
        public CopyFilesForExportAndCompressUtilities()
        {
            // Until GetExportObjectStructureInfo reads a request, the vault list is empty and
            // compression is off, so exporting does nothing.
            mcolVaults = new List<SPFVaultForExportAndCompress>();
            mstrTargetLocation = string.Empty;
            mstrObjectname = string.Empty;
            mblnCompressExportStructure = false;
        }

        /// <summary>
        /// Gets the export object structure file zipped information.
        /// </summary>
        /// <param name="pnodRoot">Stuructured information about the files to be requested from all the vaults to be copied or zipped.</param>
        public void GetExportObjectStructureInfo(ref XmlNode pnodRoot)
        {
            XmlNode nodTargetVault = null;
            XmlNode nodJunk = null;
            XmlNode nodVaults = null;
            SPFVaultForExportAndCompress objSPFVaultForExportAndCompress;
            string strIsLocalHost = null;
            XmlNode nodVault = null;
            XmlNode nodFileLocalPath = null;
            XmlNode nodXMLFile = null;
            SPFVaultFileForExportAndCompress objSPFVaultFileForExportAndCompress;

            // A null request throws SPFException with the data-not-found code. Otherwise the whole
            // request XML is traced at verbose level.
            if (pnodRoot == null)
            {
                Tracing.Info(TracingTypes.General, "Request DOM received is empty");
                throw new SPFException(0, SPFErrorCodes.SPF_E_DATA_NOT_FOUND);
            }
            else
            {
                Tracing.Verbose(TracingTypes.General, pnodRoot.OuterXml);
            }

            // XPath starting with "//" searches the whole owning document, not only the nodes
            // under pnodRoot.
            XmlNode nodJunk1 = pnodRoot.SelectSingleNode("//CompressExportStructure");
            // Compression is on by default. An absent element, or any text other than "false" in
            // any case, turns it on; "No", for example, gives true.
            if ((nodJunk1 == null) || String.Compare(nodJunk1.InnerText.ToUpper(), "FALSE") != 0)
            {
                this.mblnCompressExportStructure = true;
            }
            else
            {
                this.mblnCompressExportStructure = false;
            }
            Tracing.Info(TracingTypes.General, "Compress Export Structure Flag set to " + this.mblnCompressExportStructure);

            nodJunk = null;
            //Check if all the information is for searched object or based on physical path
            nodTargetVault = pnodRoot.SelectSingleNode("//TargetVault");
            if (nodTargetVault != null)
            {
                nodJunk = nodTargetVault.FirstChild;
                this.mstrObjectname = nodTargetVault.Attributes.GetNamedItem("ObjectName").Value.ToString();
            }
            else if (pnodRoot.SelectSingleNode("//FILESYSTEMPATH") != null)
            {
                nodJunk = pnodRoot.SelectSingleNode("//TargetPath");
                this.mstrObjectname = nodJunk.Attributes.GetNamedItem("ObjectName").Value.ToString();
            }
            Tracing.Info(TracingTypes.General, "The compressed object's name is : " + this.mstrObjectname);

            //Validate mandatory objects presence
            if ((nodJunk != null))
            {
                // When neither branch matched, nodJunk is still null and the request is rejected
                // below.
                this.mstrTargetLocation = nodJunk.Attributes.GetNamedItem("LocalPath").Value.ToString();
            }
            else
            {
                Tracing.Info(TracingTypes.General, "Export Object DOM doesn't contain target location or vault");
                throw new SPFException(0, SPFErrorCodes.SPF_E_OBJECT_STUCTURE_INFO_INCORRECT);
            }

            //Check if the target path is specified as a relative path
            if (!System.IO.Path.IsPathRooted(this.mstrTargetLocation))
            {
                //if the target path is not rooted - i-e specified as a relative path, then map the path
                //from the virtual root
                this.mstrTargetLocation = System.Web.HttpContext.Current.Server.MapPath(this.mstrTargetLocation);
            }
            Tracing.Info(TracingTypes.General, "Target location :" + this.mstrTargetLocation);

            // Each child of Vaults becomes one vault; the element name is the vault name. Vaults
            // are appended to mcolVaults, which nothing here clears, so a second call adds to the
            // first call's vaults.
            nodVaults = pnodRoot.SelectSingleNode("//Vaults");
            //If at least one vault node is present for copy
            if ((nodVaults != null) && nodVaults.ChildNodes.Count > 0)
            {
                foreach (XmlNode loopVar_vault in nodVaults.ChildNodes)
                {
                    nodVault = loopVar_vault;
                    objSPFVaultForExportAndCompress = new SPFVaultForExportAndCompress();
                    // The vault is added to the list before it is filled.
                    // temp_SPFVaultForExportAndCompress refers to the same object, so fields set
                    // through either name land in the listed entry.
                    this.mcolVaults.Add(objSPFVaultForExportAndCompress);
                    SPFVaultForExportAndCompress temp_SPFVaultForExportAndCompress;
                    temp_SPFVaultForExportAndCompress = objSPFVaultForExportAndCompress;
                    temp_SPFVaultForExportAndCompress.VaultName = nodVault.Name;
                    if (nodVault.Attributes.GetNamedItem("h") != null)
                    {
                        temp_SPFVaultForExportAndCompress.HostName = nodVault.Attributes.GetNamedItem("h").Value.ToString();
                        Tracing.Info(TracingTypes.General, "Vault Host Name :" + temp_SPFVaultForExportAndCompress.HostName);
                    }
                    if (nodVault.Attributes.GetNamedItem("vd") != null)
                    {
                        temp_SPFVaultForExportAndCompress.FileServiceFolder = nodVault.Attributes.GetNamedItem("vd").Value.ToString();
                        Tracing.Info(TracingTypes.General, "Vault FileService Folder :" + temp_SPFVaultForExportAndCompress.FileServiceFolder);
                    }
                    // IsSecure is true only for "true" in any case; an absent attribute gives
                    // false.
                    if (nodVault.Attributes.GetNamedItem("is") != null && String.Compare(nodVault.Attributes.GetNamedItem("is").Value.ToString().ToUpper(), "TRUE") == 0)
                    {
                        temp_SPFVaultForExportAndCompress.IsSecure = true;
                    }
                    else
                    {
                        temp_SPFVaultForExportAndCompress.IsSecure = false;
                    }
                    Tracing.Info(TracingTypes.General, "Vault IsSecure Flag set to:" + temp_SPFVaultForExportAndCompress.IsSecure);
                    // IsLocalHost defaults to false. Its value is trimmed before comparison, so "
                    // true " also counts.
                    temp_SPFVaultForExportAndCompress.IsLocalHost = false;
                    if (nodVault.Attributes.GetNamedItem("IsLocalHost") != null)
                    {
                        strIsLocalHost = nodVault.Attributes.GetNamedItem("IsLocalHost").Value.ToString();
                        if (String.Compare(strIsLocalHost.Trim().ToUpper(), "TRUE") == 0)
                        {
                            temp_SPFVaultForExportAndCompress.IsLocalHost = true;
                        }
                    }
                    Tracing.Info(TracingTypes.General, "IsLocalHost~" + temp_SPFVaultForExportAndCompress.IsLocalHost);

                    // A local-host vault needs LocalPath. When it is missing, this is only traced,
                    // and VaultLocalPath keeps its prior value.
                    if (temp_SPFVaultForExportAndCompress.IsLocalHost)
                    {
                        nodFileLocalPath = nodVault.Attributes.GetNamedItem("LocalPath");
                        if (nodFileLocalPath != null && nodFileLocalPath.Value != null)
                        {
                            temp_SPFVaultForExportAndCompress.VaultLocalPath = nodFileLocalPath.Value.ToString();
                            Tracing.Info(TracingTypes.General, "Vault Local Path:" + temp_SPFVaultForExportAndCompress.VaultLocalPath);
                        }
                        else
                        {
                            Tracing.Info(TracingTypes.General, "Local path not found on vault node");
                        }
                    }
                    else
                    {
                        Tracing.Info(TracingTypes.General, "The vault is not present on the same host, so not retrieving the vault local path as the file download urls are expected");
                    }

                    // Each vault gets its own new list, filled from the vault element's children.
                    objSPFVaultForExportAndCompress.FilesToBeCopied = new List<SPFVaultFileForExportAndCompress>();

                    foreach (XmlNode loopVar_file in nodVault.ChildNodes)
                    {
                        nodXMLFile = loopVar_file;

                        objSPFVaultFileForExportAndCompress = new SPFVaultFileForExportAndCompress();
                        // The "n" value is the starting FileDownloadURL. For a remote vault the
                        // "url" attribute replaces it when present. For a local vault it is read
                        // as a file name or a full path.
                        if (nodXMLFile.Attributes.GetNamedItem("n") != null)
                            objSPFVaultFileForExportAndCompress.FileDownloadURL = nodXMLFile.Attributes.GetNamedItem("n").Value.ToString();

                        if (!objSPFVaultForExportAndCompress.IsLocalHost)
                        {
                            if (nodXMLFile.Attributes.GetNamedItem("url") != null)
                                objSPFVaultFileForExportAndCompress.FileDownloadURL = nodXMLFile.Attributes.GetNamedItem("url").Value;
                            Tracing.Info(TracingTypes.General, "File Download URL:" + objSPFVaultFileForExportAndCompress.FileDownloadURL);

                        }
                        else
                        {
                            // If "n" is not an existing file, it is joined to the vault's local
                            // path; for example, "D:\Vault" and "a\b.doc" give "D:\Vault\a\b.doc".
                            // If it already names an existing file, that path is used as is.
                            if (!System.IO.File.Exists(objSPFVaultFileForExportAndCompress.FileDownloadURL))
                            {
                                objSPFVaultFileForExportAndCompress.LocalFilePath = System.IO.Path.Combine(objSPFVaultForExportAndCompress.VaultLocalPath, objSPFVaultFileForExportAndCompress.FileDownloadURL);
                                Tracing.Info(TracingTypes.General, "File Local Path:" + objSPFVaultFileForExportAndCompress.LocalFilePath);
                            }
                            else if (System.IO.File.Exists(objSPFVaultFileForExportAndCompress.FileDownloadURL))
                            {
                                objSPFVaultFileForExportAndCompress.LocalFilePath = objSPFVaultFileForExportAndCompress.FileDownloadURL;
                            }
                        }

                        // View and edit indicators default to true. Only "false", in any case,
                        // clears them.
                        if (nodXMLFile.Attributes.GetNamedItem("ViewInd") != null && String.Compare(nodXMLFile.Attributes.GetNamedItem("ViewInd").Value.ToString().ToUpper(), "FALSE") == 0)
                        {
                            objSPFVaultFileForExportAndCompress.ViewInd = false;
                        }
                        else
                        {
                            objSPFVaultFileForExportAndCompress.ViewInd = true;
                        }
                        Tracing.Info(TracingTypes.General, "File View Indicator:" + objSPFVaultFileForExportAndCompress.ViewInd);

                        if (nodXMLFile.Attributes.GetNamedItem("EditInd") != null && String.Compare(nodXMLFile.Attributes.GetNamedItem("EditInd").Value.ToString().ToUpper(), "FALSE") == 0)
                        {
                            objSPFVaultFileForExportAndCompress.EditInd = false;
                        }
                        else
                        {
                            objSPFVaultFileForExportAndCompress.EditInd = true;
                        }
                        Tracing.Info(TracingTypes.General, "File Edit Indicator:" + objSPFVaultFileForExportAndCompress.EditInd);

                        if (nodXMLFile.Attributes.GetNamedItem("obid") != null)
                        {
                            objSPFVaultFileForExportAndCompress.OBID = nodXMLFile.Attributes.GetNamedItem("obid").Value.ToString();
                            Tracing.Info(TracingTypes.General, "File OBID:" + objSPFVaultFileForExportAndCompress.OBID);
                        }
                        // FileDownloadToPath is the destination later passed to CopyTo.
                        // FileLocalName, from "o", is used in the copy trace messages.
                        if (nodXMLFile.Attributes.GetNamedItem("Path") != null)
                        {
                            objSPFVaultFileForExportAndCompress.FileDownloadToPath = nodXMLFile.Attributes.GetNamedItem("Path").Value.ToString();
                            Tracing.Info(TracingTypes.General, "File Download ToPath:" + objSPFVaultFileForExportAndCompress.FileDownloadToPath);
                        }
                        if (nodXMLFile.Attributes.GetNamedItem("o") != null)
                        {
                            objSPFVaultFileForExportAndCompress.FileLocalName = nodXMLFile.Attributes.GetNamedItem("o").Value.ToString();
                            Tracing.Info(TracingTypes.General, "File Local Name:" + objSPFVaultFileForExportAndCompress.FileLocalName);
                        }
                        objSPFVaultForExportAndCompress.FilesToBeCopied.Add(objSPFVaultFileForExportAndCompress);
                    }
                }
            }
            else
            {
                // A missing or empty Vaults element is only traced, so a later export copies
                // nothing.
                Tracing.Info(TracingTypes.General, "Source vault(s) information could not be found. No files found to export");
            }
        }

        /// <summary>
        /// Exports the files from multiple vaults to target folder and zips them if desired.
        /// </summary>
        public void ExportAndCompressObjects()
        {
            try
            {
                // Remote files are downloaded, and local files are copied to their
                // FileDownloadToPath. A failed copy is traced, not thrown. Successful is set here
                // only after a successful local copy.
                foreach (SPFVaultForExportAndCompress copyVault in this.mcolVaults)
                {
                    foreach (SPFVaultFileForExportAndCompress copyFile in copyVault.FilesToBeCopied)
                    {
                        if (!copyVault.IsLocalHost)
                            copyFile.Download();
                        else
                        {
                            if (!copyFile.CopyTo(copyFile.FileDownloadToPath))
                                Tracing.Info(TracingTypes.General, "The file " + copyFile.FileLocalName + " has not been copied");
                            else
                            {
                                Tracing.Info(TracingTypes.General, "The file " + copyFile.FileLocalName + " has been copied");
                                copyFile.Successful = true;
                            }
                        }
                    }
                }
                // The zip file is named after the object and placed in the target location. For
                // example, target "D:\Out" and object "Pump" give "D:\Out\Pump.zip", built from
                // the folder "D:\Out\Pump".
                if (this.mblnCompressExportStructure)
                {
                    Tracing.Info(TracingTypes.General, "Start : CompressObjectStructure");

                    string strZippedObjectName = string.Empty;
                    string strTargetLocation = string.Empty;
                    C1.C1Zip.C1ZipFile objZip = new C1.C1Zip.C1ZipFile();
                    strZippedObjectName = System.IO.Path.Combine(this.mstrTargetLocation, mstrObjectname + ".zip");
                    strTargetLocation = System.IO.Path.Combine(this.mstrTargetLocation, mstrObjectname);

                    objZip.Create(strZippedObjectName);
                    // The depth starts at 0, and AddFolderToZip raises it to 1 for the top folder.
                    AddFolderToZip(strTargetLocation, 0, objZip);

                    Tracing.Info(TracingTypes.General, "End : CompressObjectStructure");
                }

            }
            catch (Exception ex)
            {
                // Any failure while copying or zipping is logged through Tracing.Error and then
                // rethrown to the caller.
                Tracing.Error(TracingTypes.General, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds the given folder to zip file.
        /// </summary>
        /// <param name="pstrFolderName">Name of the folder.</param>
        /// <param name="pintPathLevels">The number of levels of the directory path to keep in the zip file.</param>
        /// <param name="lobjZipFile">The obj zip file.</param>
        private void AddFolderToZip(string pstrFolderName, int pintPathLevels, C1.C1Zip.C1ZipFile lobjZipFile)
        {
            // A trailing separator is ensured, so the folder path ends in a separator before it is
            // used below.
            if ((pstrFolderName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false))
                pstrFolderName += System.IO.Path.DirectorySeparatorChar.ToString();

            // Each recursion level adds one, so files directly in the top folder are added with 1,
            // and files one folder deeper are added with 2.
            pintPathLevels = pintPathLevels + 1;

            // Check if the target directory exists, if not, create it.
            if (Directory.Exists(pstrFolderName) == false)
            {
                // A missing folder is created, so an absent export folder yields a zip with no
                // entries instead of an exception.
                Directory.CreateDirectory(pstrFolderName);
                Tracing.Info(TracingTypes.General, "Creating Directory : " + pstrFolderName);
            }

            Tracing.Info(TracingTypes.General, "Calling AddFileListToZip() for files in " + pstrFolderName);
            // The files of this folder are added before its subfolders are walked.
            AddFileListToZip(Directory.GetFiles(pstrFolderName), pintPathLevels, lobjZipFile);

            string[] strFolders = Directory.GetDirectories(pstrFolderName);
            for (int intIndex = 0; intIndex <= strFolders.Length - 1; intIndex += 1)
            {
                // Recurses depth first, passing the already increased level, so each subfolder
                // adds one more.
                AddFolderToZip(strFolders[intIndex], pintPathLevels, lobjZipFile);
            }
        }

        /// <summary>
        /// Adds the list of files to the zip. If level of path is provided then appropriate number of levels will be stored in the zip.
        /// </summary>
        /// <param name="lstrFiles">The LSTR files.</param>
        /// <param name="lintPathLevels">The level of the path to be used.</param>
        /// <param name="lobjZipFile"></param>
        private void AddFileListToZip(string[] lstrFiles, int lintPathLevels, C1.C1Zip.C1ZipFile lobjZipFile)
        {
            string lstrFile = string.Empty;

            foreach (string lstrFile_loopVariable in lstrFiles)
            {
                lstrFile = lstrFile_loopVariable;
                // Each file is added with the level its folder's depth gives it.
                lobjZipFile.Entries.Add(lstrFile, lintPathLevels);
            }
        }
    }

}
