// Stand-in for the PLM server: the server methods the SPF component calls, answered from the site's
// objects and files. A method not listed here fails with "not available on site".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema.Model;

namespace SPF.Client.StandIn
{
    public partial class ServerSite
    {
        private Dictionary<string, Action<SPFSession, XmlElement, XmlElement>> Methods()
        {
            return new Dictionary<string, Action<SPFSession, XmlElement, XmlElement>>
            {
                ["WizardProcessor"] = WizardProcessor,
                ["DisconnectUser"] = (s, q, r) => { CloseSession(s.SessionID); Add(r, "Success", ""); },
                ["GetVaultForNewFile"] = GetVaultForNewFile,
                ["GetFileServiceDetailsForVault"] = GetFileServiceDetailsForVault,
                ["GetLocalHostAndAnyRemoteHost"] = (s, q, r) => Add(r, "LocalHost", FileServiceHost),
                ["RENVATECMoveUploadedFileToFolder"] = MoveUploadedFileToFolder,
                ["RENVATECUpdateInspectionPlanFromFile"] = UpdateInspectionPlanFromFile,
                // No licence server stands behind this site: every feature licence request is refused.
                ["RENVATECFeatureLicenseCheck"] = (s, q, r) => Add(r, "Result", "false"),
                ["LoadConfigRoleSelectionData"] = (s, q, r) => Add(r, "Success", ""),
                ["RENVATECGetRolesForUserInFactory"] = GetRolesForUserInFactory,
                ["RENVATECAssetManagement"] = AssetManagement,
                ["RENVATECGetProducts"] = GetProducts,
                ["RENVATECGetProductsFiltered"] = GetProducts,
                ["RENVATECGetAssemblyLines"] = GetAssemblyLines,
                ["RENVATECGetAssemblyLine"] = GetAssemblyLine,
                ["RENVATECGetmyVRViewData"] = GetmyVRViewData,
                ["RENVATECGetPartDetailsInfo"] = GetPartDetailsInfo,
                ["RENVATECPrepareAssemblyFilesForView"] = PrepareAssemblyFilesForView,
                ["RENVATECDeleteProduct"] = DeleteProduct,
                ["RENVATECProcessPlanFileForRoutine"] = ProcessPlanFileForRoutine,
                ["GetWorkflowStepsForLoginUser"] = GetWorkflowStepsForLoginUser,
                ["ClaimStep"] = ClaimStep,
                ["SignOffStep"] = SignOffStep,
                ["MultipleSignoff"] = SignOffStep,
                ["Rejectstep"] = RejectStep,
                ["MultipleReject"] = RejectStep,
                ["RejectWorkflow"] = (s, q, r) => EndWorkflows(s, q, r, "RJ"),
                ["TerminateWorkflow"] = (s, q, r) => EndWorkflows(s, q, r, "TM"),
                ["DeleteWorkflow"] = DeleteWorkflow,
                ["SaveStepChangesOnly"] = SaveStepChangesOnly,
                ["RENVATECWorkflowAPI"] = WorkflowAPI,
                ["GetWorkflowForView"] = WorkflowForView,
                ["GetLatestWorkflowForView"] = WorkflowForView,
                ["RENVATECAttachWorkflow"] = AttachWorkflow,
                ["GetUsersAndRolesForStepReassignment"] = UsersAndRolesForStepReassignment,
                ["ReassignStep"] = ReassignStep,
                ["RENVATECGetWFItemToplineProduct"] = WFItemToplineProduct,
                ["RENVATECWebGetReportDataNew"] = ReportDataNew,
                ["RENVATECGetReportDataBySerialNumber"] = ReportDataBySerialNumber,
                ["RENVATECWebGetReportDataCount"] = ReportDataCount,
                ["RENVATECManageHubData"] = ManageHubData,
                ["RENVATECExpandGraphDef"] = ExpandGraphDef,
                ["RENVATECGetClientMethods"] = (s, q, r) => AddContainer(r, "Container", Query(d => d.Has("ISPFMethod"))),
            };
        }

        private static XmlElement Add(XmlElement pobjParent, string pstrName, string pstrText)
        {
            var e = pobjParent.OwnerDocument.CreateElement(pstrName);
            if (!string.IsNullOrEmpty(pstrText)) e.InnerText = pstrText;
            pobjParent.AppendChild(e);
            return e;
        }

        private static XmlElement AddContainer(XmlElement pobjParent, string pstrName, IEnumerable<ObjectData> pcolObjects)
        {
            var c = Add(pobjParent, pstrName, "");
            foreach (var d in pcolObjects) c.AppendChild(d.ToXml(pobjParent.OwnerDocument));
            return c;
        }

        private static string Arg(XmlElement pobjQuery, string pstrName) => pobjQuery.SelectSingleNode(pstrName)?.InnerText ?? "";

        private ObjectData Required(string pstrUID, string pstrWhat)
            => Get(pstrUID) ?? throw new KeyNotFoundException("The " + pstrWhat + " " + pstrUID + " does not exist.");

        /// <summary>Commits a container: creates, updates and deletes in one go.</summary>
        private void WizardProcessor(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var container = pobjQuery.SelectSingleNode("Container") as XmlElement ?? throw new ArgumentException("WizardProcessor needs a Container.");
            var success = Add(pobjReply, "Success", "");
            Apply(pobjSession, container, pobjReply.OwnerDocument, Add(success, "CreatedItems", ""), Add(success, "UpdatedItems", ""));
        }

        /// <summary>The vault linked to the create configuration's plant, else the site's general vault.</summary>
        private void GetVaultForNewFile(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var plant = pobjSession.ConfigurationCreate?.Levels.Plant?.ConfigItem;
            var vault = plant == null ? null : RelsOf(plant.UID, true).Where(r => r.Get("IRel", "DefUID") == "SPFConfigurationItemVault").Select(r => Get(r.Get("IRel", "UID2"))).FirstOrDefault(v => v != null);
            vault = vault ?? Query(d => d.Has("ISPFVault")).FirstOrDefault() ?? throw new InvalidOperationException("No vault is configured on site " + Name + ".");
            AddContainer(pobjReply, "Container", new[] { vault });
        }

        private void GetFileServiceDetailsForVault(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var obid = (pobjQuery.SelectSingleNode("Object") as XmlElement)?.GetAttribute("OBID");
            var vault = Query(d => d.Has("ISPFVault") && d.Get("IObject", "OBID") == obid).FirstOrDefault()
                ?? throw new KeyNotFoundException("The vault with OBID " + obid + " does not exist.");
            Add(pobjReply, "FileServiceDirectory", Name);
            Add(pobjReply, "FileServiceHTTPScheme", "http");
        }

        /// <summary>Moves a file uploaded to the server into a named server folder.</summary>
        private void MoveUploadedFileToFolder(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var source = UploadedFile(Arg(pobjQuery, "FileName"));
            if (!File.Exists(source)) throw new FileNotFoundException("The file " + Arg(pobjQuery, "FileName") + " was not uploaded.");
            var folder = Path.Combine(FilesFolder, "folders", Path.GetFileName(Arg(pobjQuery, "TargetFolder")));
            Directory.CreateDirectory(folder);
            var target = Path.Combine(folder, Path.GetFileName(source));
            if (File.Exists(target)) File.Delete(target);
            File.Move(source, target);
            Add(pobjReply, "Success", "");
        }

        /// <summary>Replaces the content of the inspection plan's file(s) with a file uploaded to the server.</summary>
        private void UpdateInspectionPlanFromFile(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var plan = Required(Arg(pobjQuery, "InspectionPlanUID"), "inspection plan");
            var uploaded = UploadedFile(Arg(pobjQuery, "FileName"));
            if (!File.Exists(uploaded)) throw new FileNotFoundException("The file " + Arg(pobjQuery, "FileName") + " was not uploaded.");
            var files = RelsOf(plan.UID, false).Where(r => r.Get("IRel", "DefUID") == "SPFFileComposition").Select(r => r.Get("IRel", "UID1")).ToList();
            if (files.Count == 0) throw new InvalidOperationException("The inspection plan " + plan.Name + " has no file.");
            foreach (var file in files) File.Copy(uploaded, VaultFile(file), true);
            Add(pobjReply, "Success", "");
        }

        /// <summary>
        /// Records a machine status event (or an alive message) on the machine: status type, the UID
        /// of the event and the time, and the user and routine when they are sent. An execution that
        /// ends with a report gets its report (see Reports.cs).
        /// </summary>
        private void AssetManagement(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var machine = Required(Arg(pobjQuery, "MachineUID"), "machine");
            var factory = Arg(pobjQuery, "FactoryUID");
            if (factory.Length > 0 && !RelsOf(factory, true).Any(r => r.Get("IRel", "DefUID") == "RENVATECFactoryMachines" && r.Get("IRel", "UID2") == machine.UID))
                throw new InvalidOperationException("The machine " + machine.Name + " is not in the factory " + factory + ".");
            lock (mobjLock)
            {
                var status = mcolObjects[machine.UID].Interface("IMMSMachine", true);
                string type = Arg(pobjQuery, "StatusType");
                string now = Now();
                if (type == "SendAliveMessage") status["RENVATECMachineLastAlive"] = now;
                else
                {
                    status["RENVATECMachineStatus"] = type;
                    status["RENVATECMachineStatusUID"] = Arg(pobjQuery, "UID");
                    status["RENVATECMachineStatusDate"] = now;
                    foreach (var name in new[] { "UserUID", "LoginUID", "RoutineUID", "RoutineName", "SourceName" })
                        if (pobjQuery.SelectSingleNode(name) != null) status["RENVATECMachineStatus" + name] = Arg(pobjQuery, name);
                }
            }
            var success = Add(pobjReply, "Success", "");
            if (Arg(pobjQuery, "StatusType") == "EndExecuteReport")
                AddContainer(success, "CreatedItems", new[] { CreateReport(pobjSession, pobjQuery, Get(machine.UID)) });
        }

        // ---- products: a product is a part master (SPFDesignDocMaster) with its revisions, versions, files,
        // inspection plans and routines.

        private List<ObjectData> Related(string pstrUID, string pstrRelDef, bool pblnFromEnd1)
            => RelsOf(pstrUID, pblnFromEnd1).Where(r => r.Get("IRel", "DefUID") == pstrRelDef)
                .Select(r => Get(r.Get("IRel", pblnFromEnd1 ? "UID2" : "UID1"))).Where(d => d != null).ToList();

        private static bool Superseded(ObjectData pobjRevision)
            => pobjRevision.Get("ISPFDocumentRevision", "SPFRevState") == "e1SUPERSEDED" || pobjRevision.Get("ISPFDocumentRevision", "SPFRevState") == "Superseded";

        /// <summary>The product's latest revision that is not superseded.</summary>
        private ObjectData CurrentRevision(ObjectData pobjMaster)
            => Related(pobjMaster.UID, "SPFDocumentRevisions", true).Where(r => !Superseded(r)).LastOrDefault();

        private ObjectData MasterOf(string pstrProductID)
            => Query(d => d.ClassDefinitionUID == "SPFDesignDocMaster" && d.Get("IMMSExternalProduct", "RENVATECProductProductID") == pstrProductID).FirstOrDefault()
               ?? throw new KeyNotFoundException("The product " + pstrProductID + " does not exist.");

        private XmlElement ProductElement(SPFSession pobjSession, XmlElement pobjParent, ObjectData pobjMaster)
        {
            var current = CurrentRevision(pobjMaster);
            var e = Add(pobjParent, "Product", "");
            e.SetAttribute("ID", pobjMaster.Get("IMMSExternalProduct", "RENVATECProductProductID"));
            e.SetAttribute("Name", pobjMaster.Name);
            e.SetAttribute("Revision", current?.Get("IMMSExternalProductRevision", "ProductRevisionRevision") ?? "");
            e.SetAttribute("UID", pobjMaster.UID);
            e.SetAttribute("WriteAccess", CanWrite(pobjSession, pobjMaster) ? "True" : "False");
            return e;
        }

        /// <summary>
        /// A user may change a product in the plant the session creates in when the product is not
        /// restricted to other plants, and, when its access is restricted, the user created it or owns it.
        /// </summary>
        private bool CanWrite(SPFSession pobjSession, ObjectData pobjMaster)
        {
            var plant = pobjSession.ConfigurationCreate?.Levels.Plant?.ConfigItem;
            if (plant == null) return false;
            if (pobjMaster.Get("IMMSAccessControl", "RENVATECScopeRestricted") == "True" && !Related(pobjMaster.UID, "RENVATECAccessControlScope", true).Any(p => p.UID == plant.UID)) return false;
            var user = pobjSession.User.IObject;
            return pobjMaster.Get("IMMSAccessControl", "RENVATECPublicAccessRestricted") != "True" || pobjMaster.Get("IObject", "CreationUser") == user.Name
                || Related(pobjMaster.UID, "RENVATECAccessControlOwner", true).Any(u => u.UID == user.UID);
        }

        /// <summary>
        /// The products the criteria select: name and product ID ("*" wildcards), top-line products
        /// unless TopLine is False, created in the last CreatedInDays days, and visible in one of the
        /// plants given (a scope-restricted product only in the plants it is linked to).
        /// </summary>
        private void GetProducts(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string name = Arg(pobjQuery, "ProductName"), id = Arg(pobjQuery, "ProductID");
            bool topLineOnly = Arg(pobjQuery, "TopLine") != "False";
            int days; int.TryParse(Arg(pobjQuery, "CreatedInDays"), out days);
            var plants = pobjQuery.SelectNodes("PlantUID").Cast<XmlNode>().Select(n => n.InnerText).ToList();
            var products = Add(pobjReply, "Products", "");
            foreach (var master in Query(d => d.ClassDefinitionUID == "SPFDesignDocMaster").OrderBy(d => d.Name))
            {
                if (name.Length > 0 && !Like(master.Name, name)) continue;
                if (id.Length > 0 && !Like(master.Get("IMMSExternalProduct", "RENVATECProductProductID"), id)) continue;
                if (topLineOnly && master.Get("IMMSAssembly", "RENVATECAssemblyIsTopLine") != "True") continue;
                if (days > 0 && (Schema.Interface.SPFDateValue.Parse(master.Get("IObject", "CreationDate"))?.ServerDate ?? DateTime.MinValue) < DateTime.UtcNow.AddDays(-days)) continue;
                if (plants.Count > 0 && master.Get("IMMSAccessControl", "RENVATECScopeRestricted") == "True"
                    && !Related(master.UID, "RENVATECAccessControlScope", true).Any(p => plants.Contains(p.UID))) continue;
                ProductElement(pobjSession, products, master);
            }
        }

        /// <summary>The product and its sub-parts (RENVATECAssemblyAssemblyChild) as nested Product elements.</summary>
        private void GetAssemblyLines(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            Action<XmlElement, ObjectData, HashSet<string>> add = null;
            add = (parent, master, path) =>
            {
                var e = ProductElement(pobjSession, parent, master);
                if (!path.Add(master.UID)) return;
                foreach (var child in Related(master.UID, "RENVATECAssemblyAssemblyChild", true)) add(e, child, path);
                path.Remove(master.UID);
            };
            add(pobjReply, MasterOf(Arg(pobjQuery, "ProductID")), new HashSet<string>());
        }

        /// <summary>
        /// The product's structure as a container: the current version of each part (of the master
        /// when it has none), below it the versions of its sub-parts (RENVATECAssemblyAssemblyChild)
        /// and, when IncludeFiles is True, its files (relations written from parent to child).
        /// </summary>
        private void GetAssemblyLine(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            bool includeFiles = Arg(pobjQuery, "IncludeFiles") == "True";
            var items = new List<ObjectData>();
            Func<ObjectData, HashSet<string>, ObjectData> add = null;
            add = (master, path) =>
            {
                var revision = CurrentRevision(master);
                var node = (revision == null ? null : Related(revision.UID, "SPFRevisionVersions", true).LastOrDefault()) ?? master;
                items.Add(node);
                if (includeFiles)
                    foreach (var f in Related(node.UID, "SPFFileComposition", false)) { items.Add(f); items.Add(NewRel("SPFFileComposition", node.UID, f.UID)); }
                if (!path.Add(master.UID)) return node;
                foreach (var child in Related(master.UID, "RENVATECAssemblyAssemblyChild", true))
                    items.Add(NewRel("RENVATECAssemblyAssemblyChild", node.UID, add(child, path).UID));
                path.Remove(master.UID);
                return node;
            };
            add(MasterOf(Arg(pobjQuery, "ProductID")), new HashSet<string>());
            AddContainer(pobjReply, "Container", items);
        }

        /// <summary>
        /// The view files (MMSmyVRView) of a product revision, and the address the file service serves
        /// them under (myVR views are uploaded with that file type, see ServeFile). Only view files are
        /// answered, as the one caller asks (ViewFileOnly).
        /// </summary>
        private void GetmyVRViewData(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string id = Arg(pobjQuery, "ProductID"), revision = Arg(pobjQuery, "ProductRevision");
            Add(pobjReply, "ServerURL", "http://" + FileServiceHost + "/" + Name + "/views/myVR/");
            AddContainer(pobjReply, "Container", Query(d => d.Has("IMMSmyVRView") && d.Get("IMMSmyVRView", "MMSmyVRViewProductID") == id
                && d.Get("IMMSmyVRView", "MMSmyVRViewProductRevision") == revision).OrderBy(d => d.Get("IObject", "CreationDate")));
        }

        /// <summary>
        /// Copies the CAD files of a product revision's current version and of its sub-parts' current
        /// versions (RENVATECAssemblyAssemblyChild, all levels) into one view folder of the file service,
        /// and answers that folder's address and the file names, the revision's own CAD file marked IsAssemblyCAD.
        /// </summary>
        private void PrepareAssemblyFilesForView(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string id = Arg(pobjQuery, "ProductID"), revision = Arg(pobjQuery, "ProductRevision"), view = Path.GetFileName(id + "_" + revision);
            var master = MasterOf(id);
            var own = Related(master.UID, "SPFDocumentRevisions", true).FirstOrDefault(r => r.Get("IMMSExternalProductRevision", "ProductRevisionRevision") == revision)
                ?? throw new KeyNotFoundException("The product " + id + " has no revision " + revision + ".");
            string folder = Path.Combine(FilesFolder, "views", view);
            Directory.CreateDirectory(folder);
            Add(pobjReply, "ViewURL", "http://" + FileServiceHost + "/" + Name + "/views/" + view + "/");
            Action<ObjectData, bool> files = (rev, assemblyCAD) =>
            {
                var version = rev == null ? null : Related(rev.UID, "SPFRevisionVersions", true).LastOrDefault();
                foreach (var f in version == null ? new List<ObjectData>() : Related(version.UID, "SPFFileComposition", false))
                {
                    string local = f.Get("ISPFFile", "SPFLocalFileName"), name = Path.GetFileName(local.Length > 0 ? local : f.Name);
                    CopyVaultFile(f.UID, Path.Combine(folder, name));
                    var file = Add(pobjReply, "File", "");
                    file.SetAttribute("Name", name);
                    if (assemblyCAD) { file.SetAttribute("IsAssemblyCAD", "True"); assemblyCAD = false; }
                }
            };
            files(own, true);
            Action<ObjectData, HashSet<string>> parts = null;
            parts = (parent, path) =>
            {
                if (!path.Add(parent.UID)) return;
                foreach (var child in Related(parent.UID, "RENVATECAssemblyAssemblyChild", true))
                {
                    files(CurrentRevision(child), false);
                    parts(child, path);
                }
                path.Remove(parent.UID);
            };
            parts(master, new HashSet<string>());
        }

        /// <summary>
        /// The revisions of a product, each with its versions, inspection plans and routines below it,
        /// and the files below the object they make up (relations written from parent to child).
        /// </summary>
        private void GetPartDetailsInfo(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var master = MasterOf(Arg(pobjQuery, "ProductID"));
            var items = new List<ObjectData>();
            Action<ObjectData, ObjectData, string> link = (parent, child, def) => { items.Add(child); items.Add(NewRel(def, parent.UID, child.UID)); };
            Action<ObjectData> files = owner => { foreach (var f in Related(owner.UID, "SPFFileComposition", false)) link(owner, f, "SPFFileComposition"); };
            foreach (var revision in Related(master.UID, "SPFDocumentRevisions", true))
            {
                items.Add(revision);
                foreach (var version in Related(revision.UID, "SPFRevisionVersions", true)) { link(revision, version, "SPFRevisionVersions"); files(version); }
                foreach (var plan in Related(revision.UID, "RENVATECProductRevisionInspectionPlan", true)) { link(revision, plan, "RENVATECProductRevisionInspectionPlan"); files(plan); }
                foreach (var routine in Related(revision.UID, "RENVATECProductRevisionPartProgram", true)) { link(revision, routine, "RENVATECProductRevisionPartProgram"); files(routine); }
            }
            AddContainer(pobjReply, "Container", items);
        }

        /// <summary>
        /// Deletes a product (ProductID) or some of its revisions (RevisionUID): each revision with its
        /// versions and their files, and, when asked, the inspection plans and routines of the revision
        /// with their files. A deleted product loses its master too.
        /// </summary>
        private void DeleteProduct(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var revisionUIDs = pobjQuery.SelectNodes("RevisionUID").Cast<XmlNode>().Select(n => n.InnerText).ToList();
            ObjectData master = revisionUIDs.Count == 0 ? MasterOf(Arg(pobjQuery, "ProductID")) : null;
            var revisions = master != null ? Related(master.UID, "SPFDocumentRevisions", true) : revisionUIDs.Select(u => Required(u, "revision")).ToList();
            var doomed = new List<ObjectData>();
            Action<ObjectData> withFiles = o => { doomed.Add(o); doomed.AddRange(Related(o.UID, "SPFFileComposition", false)); };
            foreach (var revision in revisions)
            {
                doomed.Add(revision);
                Related(revision.UID, "SPFRevisionVersions", true).ForEach(withFiles);
                if (Arg(pobjQuery, "IncludePlans") == "True") Related(revision.UID, "RENVATECProductRevisionInspectionPlan", true).ForEach(withFiles);
                if (Arg(pobjQuery, "IncludeRoutines") == "True") Related(revision.UID, "RENVATECProductRevisionPartProgram", true).ForEach(withFiles);
            }
            if (master != null) doomed.Add(master);
            foreach (var o in doomed) Remove(o.UID);
            Add(pobjReply, "Success", "");
        }

        /// <summary>
        /// Takes the plan file uploaded to the server as the routine's inspection plan file: the files of
        /// the plans the routine was made from (RENVATECPlanRoutines) get its content; a routine made from
        /// a plan without files, or from no plan, gets a new plan of its name, on the routine's product
        /// revisions, holding the file.
        /// </summary>
        private void ProcessPlanFileForRoutine(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var routine = Required(Arg(pobjQuery, "RoutineUID"), "routine");
            var uploaded = UploadedFile(Arg(pobjQuery, "FileName"));
            if (!File.Exists(uploaded)) throw new FileNotFoundException("The file " + Arg(pobjQuery, "FileName") + " was not uploaded.");
            var plans = Related(routine.UID, "RENVATECPlanRoutines", false);
            var files = plans.SelectMany(p => Related(p.UID, "SPFFileComposition", false)).ToList();
            if (files.Count > 0)
            {
                foreach (var f in files) File.Copy(uploaded, VaultFile(f.UID), true);
                Add(pobjReply, "Success", "");
                return;
            }
            var created = new List<ObjectData>();
            var plan = new ObjectData("RENVATECInspectionPlan");
            plan.Interface("IObject", true)["Name"] = routine.Name;
            plan.Interface("IMMSInspectionPlan", true)["RENVATECInspectionPlanRevision"] = routine.Get("IMMSProgram", "RENVATECProgramRevision");
            plan.Interface("ISPFFileComposition", true);
            var file = new ObjectData("RENVATECFile");
            file.Interface("IObject", true)["Name"] = Path.GetFileName(uploaded);
            file.Interface("ISPFFile", true)["SPFLocalFileName"] = Path.GetFileName(uploaded);
            created.AddRange(new[] { plan, file, NewRel("RENVATECPlanRoutines", plan.UID, routine.UID), NewRel("SPFFileComposition", file.UID, plan.UID) });
            created.AddRange(Related(routine.UID, "RENVATECProductRevisionPartProgram", false).Select(r => NewRel("RENVATECProductRevisionInspectionPlan", r.UID, plan.UID)));
            created.ForEach(o => Create(pobjSession, o));
            Add(pobjReply, "Success", "");
        }

        /// <summary>The workflow steps with the status asked for whose recipient names the user, below their workflows.</summary>
        private void GetWorkflowStepsForLoginUser(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string user = pobjSession.User.IObject.UID, status = Arg(pobjQuery, "StepStatus");
            var items = new List<ObjectData>();
            foreach (var step in Query(d => d.Has("ISPFWorkflowStep") && (status.Length == 0 || d.Get("ISPFObjectWorkflowStep", "SPFStepStatus") == status)))
            {
                if (!Related(step.UID, "SPFWorkflowStepStepRecipient", true).Any(r => Related(r.UID, "SPFRecipientUser", true).Any(u => u.UID == user))) continue;
                items.Add(step);
                foreach (var rel in RelsOf(step.UID, false).Where(r => r.Get("IRel", "DefUID") == "SPFWorkflowWorkflowStep"))
                {
                    var workflow = Get(rel.Get("IRel", "UID1"));
                    if (workflow != null) { items.Add(workflow); items.Add(rel); }
                }
            }
            AddContainer(pobjReply, "Objects", items);
        }

        /// <summary>Roles assigned to the user (SPFRoleAssignment objects named Role.User.Factory), or all roles for a user with no assignment.</summary>
        private void GetRolesForUserInFactory(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string user = Arg(pobjQuery, "UserUID"), config = Arg(pobjQuery, "ConfigUID");
            var assigned = Query(d => d.ClassDefinitionUID == "SPFRoleAssignment").Select(d => d.Name.Split('.')).Where(p => p.Length == 3 && p[1] == user && p[2] == config).Select(p => p[0]).ToList();
            AddContainer(pobjReply, "Container", Query(d => d.Has("ISPFRole") && (assigned.Count == 0 || assigned.Contains(d.UID))));
        }
    }
}
