// Stand-in for the PLM server: its workflows. A workflow template (ISPFWorkflow; the interfaces of the
// items it serves in SPFWorkflowInterfaceDefs) links its steps (SPFWorkflowWorkflowStep), its first step
// (SPFWorkflowFirstStep), each step to the next (SPFWorkflowStepSuccessStep), to its definition
// (SPFWorkflowStepStepDef) and to its recipients (SPFWorkflowStepStepRecipient; a recipient names users by
// SPFRecipientUser and roles by SPFRecipientRole). Attaching a template to an item copies it into a
// workflow of the item (SPFItemWorkflow) whose first step runs (status RS).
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
            lock (mobjLock)
            {
                var wi = mcolObjects[item.UID].Interface("ISPFWorkflowItem", true);
                int count; int.TryParse(wi.TryGetValue("SPFActiveWorkflowCount", out var c) ? c : "0", out count);
                wi["SPFActiveWorkflowCount"] = (count + 1).ToString();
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
