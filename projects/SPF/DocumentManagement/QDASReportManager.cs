/*
 * Creates a QDASReport object from a local file, uploads the file to a vault, optionally links the
 * report to a part revision, and reads those links back in either direction. CreateReportForPart
 * collects every new object and relationship in one ContainerObjectDictionary. It asks the server
 * for a vault for that container, uploads the file there, and then sends the whole container to
 * the WizardProcessor request in a single call. GetReportsForPart and GetPartFromReport walk the
 * same RENVATECPartQDASReport relationship, with the part at end 1 and the report at end 2.
 */
using System;
using System.Xml;

using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using System.IO;

namespace DocumentManagement
{
    /// <summary>
    /// Creates QDAS reports from local files and links them to part revisions through
    /// "RENVATECPartQDASReport" relationships.
    /// </summary>
    public class QDASReportManager
    {
        private RENVATECLoginUser mobjLoginUser = null;
        /// <summary>
        /// Taken from the login user in the constructor; CreateReportForPart uses it for its server
        /// requests and new relationships.
        /// </summary>
        private SPFSession mobjSPFSession = null;


        #region Constructor
        public QDASReportManager(RENVATECLoginUser pobjLoginUser)
        {
            mobjLoginUser = pobjLoginUser;
            // Dereferences the login user, so a null argument throws NullReferenceException here.
            mobjSPFSession = mobjLoginUser.SPFSession;
        }

        #endregion

        #region Functions
        public IObject CreateReportForPart(ISPFDocumentRevision pobjPartRevision, FileInfo pobjReportFile)
        {
            // The file must exist before anything is created or sent to the server.
            if (!pobjReportFile.Exists) throw new Exception("File doesn't exist: " + pobjReportFile.FullName);
            // The part revision may be null, and the report is then created without a part link; a
            // non-null revision must carry the IMMSExternalProductRevision interface.
            if (pobjPartRevision != null && !pobjPartRevision.IObject.Interfaces.Contains("IMMSExternalProductRevision")) throw new Exception("Invalid part object, name: " + pobjPartRevision.IObject.Name);

            ContainerObjectDictionary lobjContainerObjects = new ContainerObjectDictionary(ref mobjSPFSession);
            IObject lobjReport;
            IObject lobjVault = null;

            // The report is named after the file's name with extension but without its directory.
            lobjReport = lobjContainerObjects.CreateObject("QDASReport", pobjReportFile.Name);

            //Get Vault
            ServerRequest lobjRequest;
            lobjRequest = new ServerRequest(mobjSPFSession, "GetVaultForNewFile");
            // At this point the container holds only the new report; the reply's Container node is
            // instantiated, and its first entry is taken as the vault.
            lobjRequest.AddQueryElement(lobjContainerObjects.GetNode());
            lobjRequest.Execute();

            XmlNode lnodeVault = lobjRequest.Response.SelectSingleNode("/Reply/Container");
            IObjectDictionary lobjVaults = mobjSPFSession.InstantiateContainer(lnodeVault);
            // If the reply lists no vault, lobjVault stays null and is passed on as null to the
            // upload and to the SPFFileVault relationship.
            if (lobjVaults.Count > 0) lobjVault = lobjVaults[0];


            // The file object and its file-type relationship are both added to the container so
            // they are committed together with the report.
            FileCreationResult lobjFileResultIDF = ProductsFormModule.CreateFileObject(mobjSPFSession, "RENVATECFile", pobjReportFile);
            lobjContainerObjects.Add(lobjFileResultIDF.File);
            lobjContainerObjects.Add(lobjFileResultIDF.RelFileFileType.IObject);

            ISPFFile lobjFileIDF = (ISPFFile)lobjFileResultIDF.File.Interfaces["ISPFFile"];
            // The upload runs here, before the container is sent to WizardProcessor.
            lobjFileIDF.UploadToLocalFileService(lobjVault);


            // File at end 1, report at end 2.
            IRel lobjFileComposition = Utilities.CreateRel(mobjSPFSession, "SPFFileComposition", lobjFileIDF.IObject, lobjReport);
            lobjContainerObjects.Add(lobjFileComposition.IObject);

            IRel lobjInfrastructureToFileRelIDF = Utilities.CreateRel(mobjSPFSession, "SPFFileVault", lobjFileIDF.IObject, lobjVault);
            lobjContainerObjects.Add(lobjInfrastructureToFileRelIDF.IObject);

            // With a null part, the report is committed without a RENVATECPartQDASReport link, and
            // GetPartFromReport will then find no part for it.
            if (pobjPartRevision != null)
            {
                //Attach the report to part revision
                lobjFileComposition = Utilities.CreateRel(mobjSPFSession, "RENVATECPartQDASReport", pobjPartRevision.IObject, lobjReport);
                // lobjFileComposition now holds the part-report relationship; the file-composition
                // relationship is already in the container, so overwriting the variable loses
                // nothing.
                lobjContainerObjects.Add(lobjFileComposition.IObject);
            }

            //Process the objects
            lobjRequest = new ServerRequest(mobjSPFSession, "WizardProcessor");
            // Objects are written by GUID, and everything collected above is created in this one
            // request.
            lobjRequest.AddQueryElement(lobjContainerObjects.GetNode(NodeOutputTypes.GUID));
            lobjRequest.Execute();

            // Failures are checked before exceptions, and only the first of several exceptions is
            // rethrown.
            if (lobjRequest.HasFailures())
            {
                throw lobjRequest.GetFailureException();
            }
            else if (lobjRequest.HasExceptions())
            {
                throw (Exception)lobjRequest.GetFailureExceptions()[0];
            }
            else if (lobjRequest.Response.SelectSingleNode("/Reply/Success/CreatedItems") != null)
            {
                // Returns the first created item of class QDASReport, or null when the reply has
                // no CreatedItems section or no item of that class.
                IObjectDictionary lobjCreatedItems = mobjSPFSession.InstantiateObjects(lobjRequest.Response.SelectNodes("/Reply/Success/CreatedItems/*"));
                IObjectEnumerator lobjIEnumerator = lobjCreatedItems.GetEnumerator();
                while (lobjIEnumerator.MoveNext())
                {
                    if (lobjIEnumerator.Value.ClassDefinitionUID == "QDASReport") return lobjIEnumerator.Value;    
                }
            }
            return null;
        }

        public IObjectDictionary GetReportsForPart(ISPFDocumentRevision pobjPartRevision)
        {
            if (pobjPartRevision == null) return null;

            // Follows relationships where the part is end 1 and returns the reports found at end
            // 2.
            return (pobjPartRevision.IObject.GetEnd1Relationships().GetRels("RENVATECPartQDASReport").GetEnd2s());
        }

        public IObject GetPartFromReport(IObject pobjReport)
        {
            if (pobjReport != null)
            {
                // The report is end 2, so end 1 is the part; if several parts link to the same
                // report, only the first is returned.
                IObjectDictionary lobjParts = pobjReport.GetEnd2Relationships().GetRels("RENVATECPartQDASReport").GetEnd1s();
                if (lobjParts.Count > 0) return lobjParts[0];
            }
            return null;
        }
        #endregion

    }
}
