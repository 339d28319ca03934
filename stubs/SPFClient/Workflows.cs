// Stand-in for the PLM server: its workflows. A workflow template (ISPFWorkflow; the interfaces of the
// items it serves in SPFWorkflowInterfaceDefs) links its steps (SPFWorkflowWorkflowStep), its first step
// (SPFWorkflowFirstStep), each step to the next (SPFWorkflowStepSuccessStep), to its definition
// (SPFWorkflowStepStepDef) and to its recipients (SPFWorkflowStepStepRecipient; a recipient names users by
// SPFRecipientUser and roles by SPFRecipientRole). Attaching a template to an item copies it into a
// workflow of the item (SPFItemWorkflow) whose first step runs (status RS).
// The step actions the to-do list sends (the action's name, the steps, the comments and the message to
// the next step) are done by a user the running step goes to. Claiming makes the user the step's only
// recipient (the recipients it had are kept on an original recipient, SPFOriginalWFStepStepRecipient)
// and marks the step claimed. Signing off completes the step (CP) and runs the steps that follow it
// (SPFWorkflowStepSuccessStep) with the message; when no step runs any more the workflow is completed.
// Rejecting a step (RJ) ends its workflow, and so does rejecting (running steps RJ) or terminating
// (running steps TM) the workflow; an ended workflow is closed (WF-C) and no longer counts as active
// on its item. The comments, the user and the time are kept on the steps ended.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema.Model;

namespace SPF.Client.StandIn
{
    public partial class ServerSite
    {
        /// <summary>The objects a request names by their object nodes, in order.</summary>
        private List<ObjectData> Named(XmlElement pobjQuery)
            => pobjQuery.SelectNodes(".//*[IObject]").Cast<XmlElement>().Select(e => Required(e.SelectSingleNode("IObject/@UID")?.Value, "object")).ToList();

        private void WorkflowAPI(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            if (Arg(pobjQuery, "WorkflowAPI") != "GetWorkflowsForAttach")
                throw new NotSupportedException("The workflow API " + Arg(pobjQuery, "WorkflowAPI") + " is not available on site " + Name + ".");
            string iface = Arg(pobjQuery, "InterfaceDef");
            AddContainer(pobjReply, "Container", Query(d => d.Has("ISPFWorkflow") && !d.Has("ISPFObjectWorkflow") && d.Get("ISPFWorkflow", "SPFWorkflowInterfaceDefs").Split(',').Contains(iface)));
        }

        /// <summary>The workflow (or the latest workflow of the item) with its steps.</summary>
        private void WorkflowForView(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var named = Named(pobjQuery)[0];
            var workflow = named.Has("ISPFWorkflow") ? named : Related(named.UID, "SPFItemWorkflow", true).LastOrDefault()
                ?? throw new KeyNotFoundException("The object " + named.Name + " has no workflow.");
            var items = new List<ObjectData> { workflow };
            foreach (var rel in RelsOf(workflow.UID, true).Where(r => r.Get("IRel", "DefUID") == "SPFWorkflowWorkflowStep"))
                items.AddRange(new[] { Get(rel.Get("IRel", "UID2")), rel });
            AddContainer(pobjReply, "Container", items);
        }

        /// <summary>Copies the template, its steps and their recipients into a new workflow of the item.</summary>
        private void AttachWorkflow(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var item = Named(pobjQuery)[0];
            var template = Required(pobjQuery.SelectSingleNode("WorkflowTemplate/*/IObject/@UID")?.Value, "workflow template");
            var steps = Related(template.UID, "SPFWorkflowWorkflowStep", true);
            var first = Related(template.UID, "SPFWorkflowFirstStep", true).FirstOrDefault();
            var originals = new[] { template }.Concat(steps).Concat(steps.SelectMany(s => Related(s.UID, "SPFWorkflowStepStepRecipient", true))).ToList();
            var copies = originals.ToDictionary(o => o.UID, o => { var c = o.Clone(); c.UID = ObjectData.NewUID(); c.Interface("IObject", true)["OBID"] = ObjectData.NewUID(); return c; });
            var workflow = copies[template.UID];
            workflow.ClassDefinitionUID = "SPFObjectWorkflow";
            workflow.Interface("ISPFObjectWorkflow", true)["SPFWorkflowStatus"] = "WF-A";
            var created = copies.Values.ToList();
            foreach (var step in steps.Select(s => copies[s.UID]))
            {
                step.ClassDefinitionUID = "SPFObjectWorkflowStep";
                var status = step.Interface("ISPFObjectWorkflowStep", true);
                if (first != null && step == copies[first.UID]) status["SPFStepStatus"] = "RS";
                created.Add(NewRel("EDG_StepWorkflowItem", step.UID, item.UID));
            }
            foreach (var rel in originals.SelectMany(o => RelsOf(o.UID, true)))
            {
                string uid2 = rel.Get("IRel", "UID2");
                created.Add(NewRel(rel.Get("IRel", "DefUID"), copies[rel.Get("IRel", "UID1")].UID, copies.ContainsKey(uid2) ? copies[uid2].UID : uid2));
            }
            created.Add(NewRel("SPFItemWorkflow", item.UID, workflow.UID));
            created.ForEach(o => Create(pobjSession, o));
            CountActiveWorkflow(item.UID, 1);
            Add(pobjReply, "Success", "");
        }

        private void CountActiveWorkflow(string pstrItemUID, int pintChange)
        {
            lock (mobjLock)
            {
                var wi = mcolObjects[pstrItemUID].Interface("ISPFWorkflowItem", true);
                int count; int.TryParse(wi.TryGetValue("SPFActiveWorkflowCount", out var c) ? c : "0", out count);
                wi["SPFActiveWorkflowCount"] = Math.Max(0, count + pintChange).ToString();
            }
        }

        /// <summary>Sets properties (name, value, name, value ...) of an interface of a stored object.</summary>
        private void SetStored(string pstrUID, string pstrInterface, params string[] pcolNamesAndValues)
        {
            lock (mobjLock)
            {
                var props = mcolObjects[pstrUID].Interface(pstrInterface, true);
                for (int i = 0; i < pcolNamesAndValues.Length; i += 2) props[pcolNamesAndValues[i]] = pcolNamesAndValues[i + 1];
            }
        }

        private static string StepStatus(ObjectData pobjStep) => pobjStep.Get("ISPFObjectWorkflowStep", "SPFStepStatus");

        /// <summary>The running steps a step action names; each must go to the user (a user its recipients name).</summary>
        private List<ObjectData> ActionSteps(SPFSession pobjSession, XmlElement pobjQuery)
        {
            var steps = Named(pobjQuery);
            if (steps.Count == 0) throw new ArgumentException("The step action names no step.");
            foreach (var step in steps)
            {
                if (StepStatus(step) != "RS") throw new InvalidOperationException("The step " + step.Get("IObject", "Description") + " is not running.");
                if (!Related(step.UID, "SPFWorkflowStepStepRecipient", true).Any(r => Related(r.UID, "SPFRecipientUser", true).Any(u => u.UID == pobjSession.User.IObject.UID)))
                    throw new UnauthorizedAccessException("The step " + step.Get("IObject", "Description") + " is not assigned to " + pobjSession.User.IObject.Name + ".");
            }
            return steps;
        }

        private void EndStep(SPFSession pobjSession, ObjectData pobjStep, string pstrStatus, string pstrComments)
            => SetStored(pobjStep.UID, "ISPFObjectWorkflowStep", "SPFStepStatus", pstrStatus, "SPFStepComments", pstrComments,
                "SPFStepCompletedBy", pobjSession.User.IObject.Name, "SPFStepCompletedDate", Now());

        private ObjectData WorkflowOf(ObjectData pobjStep)
            => Related(pobjStep.UID, "SPFWorkflowWorkflowStep", false).FirstOrDefault() ?? throw new InvalidOperationException(pobjStep.Name + " is not a step of a workflow.");

        /// <summary>Closes the workflow: its running steps get the status given, and its item one active workflow less.</summary>
        private void EndWorkflow(SPFSession pobjSession, ObjectData pobjWorkflow, string pstrStepStatus, string pstrComments)
        {
            if (Get(pobjWorkflow.UID).Get("ISPFObjectWorkflow", "SPFWorkflowStatus") == "WF-C") return;
            foreach (var step in Related(pobjWorkflow.UID, "SPFWorkflowWorkflowStep", true).Where(s => StepStatus(s) == "RS"))
                EndStep(pobjSession, step, pstrStepStatus, pstrComments);
            SetStored(pobjWorkflow.UID, "ISPFObjectWorkflow", "SPFWorkflowStatus", "WF-C");
            foreach (var item in Related(pobjWorkflow.UID, "SPFItemWorkflow", false)) CountActiveWorkflow(item.UID, -1);
        }

        /// <summary>The step's recipients go to an original recipient; the step goes to the claiming user alone.</summary>
        private void ClaimStep(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            foreach (var step in ActionSteps(pobjSession, pobjQuery))
            {
                var original = new ObjectData("SPFStepRecipient");
                Create(pobjSession, original);
                Create(pobjSession, NewRel("SPFOriginalWFStepStepRecipient", step.UID, original.UID));
                var recipients = Related(step.UID, "SPFWorkflowStepStepRecipient", true);
                foreach (var rel in recipients.SelectMany(r => RelsOf(r.UID, true)).Where(r => r.Get("IRel", "DefUID") == "SPFRecipientUser" || r.Get("IRel", "DefUID") == "SPFRecipientRole"))
                {
                    Create(pobjSession, NewRel(rel.Get("IRel", "DefUID"), original.UID, rel.Get("IRel", "UID2")));
                    Remove(rel.UID);
                }
                Create(pobjSession, NewRel("SPFRecipientUser", recipients[0].UID, pobjSession.User.IObject.UID));
                SetStored(step.UID, "ISPFObjectWorkflowStep", "SPFStepClaimedInd", "True");
            }
            Add(pobjReply, "Success", "");
        }

        private void SignOffStep(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            foreach (var step in ActionSteps(pobjSession, pobjQuery))
            {
                EndStep(pobjSession, step, "CP", Arg(pobjQuery, "Comments"));
                foreach (var next in Related(step.UID, "SPFWorkflowStepSuccessStep", true))
                    SetStored(next.UID, "ISPFObjectWorkflowStep", "SPFStepStatus", "RS", "SPFStepMsgFromPreviousStep", Arg(pobjQuery, "MessageToNextStep"));
                var workflow = WorkflowOf(step);
                if (!Related(workflow.UID, "SPFWorkflowWorkflowStep", true).Any(s => StepStatus(s) == "RS")) EndWorkflow(pobjSession, workflow, "", "");
            }
            Add(pobjReply, "Success", "");
        }

        private void RejectStep(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            foreach (var step in ActionSteps(pobjSession, pobjQuery))
            {
                EndStep(pobjSession, step, "RJ", Arg(pobjQuery, "Comments"));
                EndWorkflow(pobjSession, WorkflowOf(step), "TM", "");
            }
            Add(pobjReply, "Success", "");
        }

        /// <summary>
        /// The active workflows a workflow action names: by the OBID of their item, or by objects sent
        /// (a workflow, a step of it, or its item).
        /// </summary>
        private List<ObjectData> NamedWorkflows(XmlElement pobjQuery)
        {
            string obid = Arg(pobjQuery, "OBID");
            var named = obid.Length > 0 ? Query(d => d.ClassDefinitionUID != "Rel" && d.Get("IObject", "OBID") == obid) : Named(pobjQuery);
            if (named.Count == 0) throw new KeyNotFoundException("The workflow action names no object" + (obid.Length > 0 ? " with OBID " + obid : "") + ".");
            return named.SelectMany(o => o.Has("ISPFObjectWorkflow") ? new List<ObjectData> { o } : o.Has("ISPFObjectWorkflowStep") ? new List<ObjectData> { WorkflowOf(o) } : Related(o.UID, "SPFItemWorkflow", true))
                .Where(w => w.Get("ISPFObjectWorkflow", "SPFWorkflowStatus") != "WF-C").GroupBy(w => w.UID).Select(g => g.First()).ToList();
        }

        private void EndWorkflows(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply, string pstrStepStatus)
        {
            foreach (var workflow in NamedWorkflows(pobjQuery)) EndWorkflow(pobjSession, workflow, pstrStepStatus, Arg(pobjQuery, "Comments"));
            Add(pobjReply, "Success", "");
        }

        /// <summary>Deletes the workflows with their steps and the steps' recipients.</summary>
        private void DeleteWorkflow(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            foreach (var workflow in NamedWorkflows(pobjQuery))
            {
                foreach (var item in Related(workflow.UID, "SPFItemWorkflow", false)) CountActiveWorkflow(item.UID, -1);
                var steps = Related(workflow.UID, "SPFWorkflowWorkflowStep", true);
                foreach (var step in steps)
                    foreach (var recipient in Related(step.UID, "SPFWorkflowStepStepRecipient", true).Concat(Related(step.UID, "SPFOriginalWFStepStepRecipient", true))) Remove(recipient.UID);
                foreach (var o in steps.Concat(new[] { workflow })) Remove(o.UID);
            }
            Add(pobjReply, "Success", "");
        }

        /// <summary>Stores the properties of the steps sent, taking no action on them.</summary>
        private void SaveStepChangesOnly(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            foreach (XmlElement e in pobjQuery.SelectNodes(".//*[IObject]"))
            {
                var sent = ObjectData.FromXml(e);
                if (!Required(sent.UID, "step").Has("ISPFObjectWorkflowStep")) throw new InvalidOperationException(sent.Name + " is not a step of a workflow.");
                lock (mobjLock) mcolObjects[sent.UID].Merge(sent);
            }
            Add(pobjReply, "Success", "");
        }

        private void UsersAndRolesForStepReassignment(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            Named(pobjQuery);
            AddContainer(pobjReply, "Users", Query(d => d.Has("ISPFLoginUser")));
            AddContainer(pobjReply, "Roles", Query(d => d.Has("ISPFRole")));
        }

        /// <summary>The step's recipient names the user or role given instead of those it named.</summary>
        private void ReassignStep(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var named = Named(pobjQuery);
            ObjectData step = named[0], assignee = named.Count > 1 ? named[1] : throw new ArgumentException("ReassignStep needs the user or role to assign the step to.");
            if (!step.Has("ISPFObjectWorkflowStep")) throw new InvalidOperationException(step.Name + " is not a step of a workflow.");
            var recipient = Related(step.UID, "SPFWorkflowStepStepRecipient", true).FirstOrDefault();
            if (recipient == null)
            {
                recipient = new ObjectData("SPFStepRecipient");
                Create(pobjSession, recipient);
                Create(pobjSession, NewRel("SPFWorkflowStepStepRecipient", step.UID, recipient.UID));
            }
            foreach (var rel in RelsOf(recipient.UID, true).Where(r => r.Get("IRel", "DefUID") == "SPFRecipientUser" || r.Get("IRel", "DefUID") == "SPFRecipientRole"))
                Remove(rel.UID);
            Create(pobjSession, NewRel(assignee.Has("ISPFRole") ? "SPFRecipientRole" : "SPFRecipientUser", recipient.UID, assignee.UID));
            Add(pobjReply, "Success", "");
        }

        /// <summary>The top-line product master of a workflow item (a product revision, plan or routine).</summary>
        private void WFItemToplineProduct(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var item = Named(pobjQuery)[0];
            var revisions = item.Has("ISPFDocumentRevision") ? new List<ObjectData> { item }
                : Related(item.UID, "RENVATECProductRevisionInspectionPlan", false).Concat(Related(item.UID, "RENVATECProductRevisionPartProgram", false)).ToList();
            var master = revisions.SelectMany(r => Related(r.UID, "SPFDocumentRevisions", false)).FirstOrDefault();
            for (var seen = new HashSet<string>(); master != null && seen.Add(master.UID);)
                master = Related(master.UID, "RENVATECAssemblyAssemblyChild", false).FirstOrDefault() ?? master;
            AddContainer(pobjReply, "Container", master == null ? new ObjectData[0] : new[] { master });
        }
    }
}
