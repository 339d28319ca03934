/*
 * Creates workflow report objects with an uploaded file attached, and finds the reports tied to a
 * workflow, step, workflow item or document version. CreateWFIReportAndAttachFile builds
 * everything in one container and returns it uncommitted, so the caller must commit it. Workflow
 * lookups go through RENVATECWorkflowManager, which GetWorkflowReports creates once and keeps in a
 * field.
 */
using System;
using System.Linq;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using System.Xml;
using SPF.Client.Schema;
using SPF.Client.Schema.Model;
using System.IO;

namespace SPF.DocumentManagement
{
    using Utilities = SPF.Client.Schema.Utilities;
    public class WorkflowReportManager
    {
        private RENVATECLoginUser mobjLoginUser = null;
        private SPFSession mobjSPFSession = null;
        /// <summary>
        /// Created lazily by GetWorkflowReports; CreateWFIReportAndAttachFile makes its own
        /// instance instead.
        /// </summary>
        RENVATECWorkflowManager mobjRENVATECWorkflowManager = null;

        public WorkflowReportManager(RENVATECLoginUser loginUser)
        {
            mobjLoginUser = loginUser;
            mobjSPFSession = loginUser.SPFSession;
        }

        public IObjectDictionary CreateWFIReportAndAttachFile(string fileName, IObject pobjWFStep)
        {
            IObjectDictionary objContainer = new ObjectDictionary(ref mobjSPFSession);

            // Create file object
            FileInfo fileInfo = new FileInfo(fileName);
            // A missing file yields an empty container rather than an error.
            if (fileInfo.Exists)
            {
                // The report is named after the file name without its directory.
                IObject objReport = Utilities.CreateObject(mobjSPFSession, "MMSWFIReport", fileInfo.Name, "");
                if (!objReport.Interfaces.Contains("ISPFFileComposition"))
                    objReport.Interfaces.Add("ISPFFileComposition");
                objContainer.Add(objReport);

                // Get vault path for files for create
                ServerRequest request = new ServerRequest(mobjSPFSession, "GetVaultForNewFile");
                // The container holding the new report is sent so the server can choose a vault,
                // and the first object in its reply is used as that vault.
                request.AddQueryElement(objContainer.GetNode());
                request.Execute();

                XmlNode node = request.Response.SelectSingleNode("/Reply/Container");
                IObjectDictionary objVaultContainer = mobjSPFSession.InstantiateContainer(node);

                // Index 0 requires the reply to hold at least one object.
                IObject vault = objVaultContainer[0];

                FileCreationResult result = ProductsFormModule.CreateFileObject(mobjSPFSession, "RENVATECFile", fileInfo);

                objContainer.Add(result.File);
                objContainer.Add(result.RelFileFileType.IObject);

                // Upload file
                ISPFFile fileInterface = (ISPFFile)result.File.Interfaces["ISPFFile"];

                // The file is uploaded right away, while the relationships to the report and vault
                // exist only in the uncommitted container.
                fileInterface.UploadToLocalFileService(vault);

                // Create FileComposition
                IRel relFileComp = Utilities.CreateRel(mobjSPFSession, "SPFFileComposition", fileInterface.IObject, objReport);
                objContainer.Add(relFileComp.IObject);

                // Create VaultFile
                IRel relFileVault = Utilities.CreateRel(mobjSPFSession, "SPFFileVault", fileInterface.IObject, vault);
                objContainer.Add(relFileVault.IObject);

                // When a step is given, the report is linked to that step and to the workflow item
                // that owns it, which the workflow manager finds.
                if (pobjWFStep != null)
                {
                    relFileComp = Utilities.CreateRel(mobjSPFSession, "MMSWFIReportStep", objReport, pobjWFStep);
                    objContainer.Add(relFileComp.IObject);

                    ISPFWorkflowStep wfStep = (ISPFWorkflowStep)pobjWFStep.Interfaces["ISPFWorkflowStep"];

                    RENVATECWorkflowManager objRENVATECWorkflowManager = new RENVATECWorkflowManager(mobjLoginUser);
                    IObject objWFI = objRENVATECWorkflowManager.GetWorkflowItemByStep(wfStep);
                    relFileComp = Utilities.CreateRel(mobjSPFSession, "RENVATECWorkflowItemReport", objWFI, objReport);
                    objContainer.Add(relFileComp.IObject);
                }
            }

            return objContainer;
        }

        public IObjectDictionary GetWorkflowReports(IObject pobjRelatedObject)
        {
            IObjectDictionary pWFIReportsContainer = null;
            if (pobjRelatedObject != null)
            {
                if (pobjRelatedObject.Interfaces.Contains("ISPFObjectWorkflowStep"))
                {
                    // For a step, the reports are the end-1 objects of the MMSWFIReportStep
                    // relationships that point at it.
                    pWFIReportsContainer = pobjRelatedObject.GetEnd2Relationships().GetRels("MMSWFIReportStep").GetEnd1s();
                }
                else if (pobjRelatedObject.Interfaces.Contains("ISPFObjectWorkflow"))
                {
                    if (mobjRENVATECWorkflowManager == null)
                        mobjRENVATECWorkflowManager = new RENVATECWorkflowManager(mobjLoginUser);

                    IObjectDictionary pObjectDictionary = mobjRENVATECWorkflowManager.GetWorkflowForView(pobjRelatedObject);

                    // The first structure entry of the viewed workflow is treated as the workflow
                    // itself, and its step chain is walked from there.
                    IObject firstChild = pObjectDictionary.GetStructure()[0].IObject;
                    IObjectDictionary wfSteps = new ObjectDictionary(ref mobjSPFSession);

                    IObjectDictionary wf1stSteps = firstChild.GetEnd1Relationships().GetRels("SPFWorkflowFirstStep", ExpandRelationSource.EndPoint1).GetEnd2s();
                    // With several first steps, sorting by name makes the pick below
                    // deterministic; for example, steps named B and A yield A.
                    if (wf1stSteps.Count > 1)
                        wf1stSteps.Sort("IObject", "Name");

                    IObjectEnumerator WFSteps = wf1stSteps.GetEnumerator();
                    while (WFSteps.MoveNext())
                    {
                        ISPFWorkflowStep wfstep = (ISPFWorkflowStep)WFSteps.Value.IObject.Interfaces["ISPFWorkflowStep"];
                        wfSteps.Add(wfstep.IObject);

                        // Follows GetNextWFStep until it returns null, collecting each step in
                        // order.
                        ISPFWorkflowStep nextWFStep = mobjRENVATECWorkflowManager.GetNextWFStep(wfstep);
                        while (nextWFStep != null)
                        {
                            wfstep = nextWFStep;
                            wfSteps.Add(wfstep.IObject);

                            nextWFStep = mobjRENVATECWorkflowManager.GetNextWFStep(wfstep);
                        }

                        break; // Expecting just one first step; take the first one if there are more than one. 
                    }

                    if (wfSteps.Count > 0)
                        pWFIReportsContainer = wfSteps.ExpandRelation("-MMSWFIReportStep");
                }
                else
                {
                    // A workflow item is used directly and a document version contributes its
                    // revision; any other object yields null.
                    IObject objWFI = null;
                    if (pobjRelatedObject.Interfaces.Contains("ISPFWorkflowItem"))
                    {
                        objWFI = pobjRelatedObject;
                    }
                    else if (pobjRelatedObject.Interfaces.Contains("ISPFDocumentVersion"))
                    {
                        ISPFDocumentVersion relDocVer = (ISPFDocumentVersion)pobjRelatedObject.Interfaces["ISPFDocumentVersion"];
                        objWFI = relDocVer.GetDocumentRevision().IObject;
                    }

                    if (objWFI != null)
                        pWFIReportsContainer = objWFI.GetEnd1Relationships().GetRels("RENVATECWorkflowItemReport").GetEnd2s();
                }
            }

            // May be null: a null input, an unsupported object type or a workflow without steps
            // all return null.
            return pWFIReportsContainer;
        }

        public IObjectDictionary GetWFIReportsByName(string pstrReportName)
        {
            // Name lookup restricted to objects with the IMMSWFIReport interface.
            return mobjSPFSession.GetObjectsByName(pstrReportName, "IMMSWFIReport");
        }
    }
}
