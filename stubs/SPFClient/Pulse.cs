// Stand-in for the PLM server: the Pulse sensors of machines and the graph expansion that lists a
// factory's machines and their sensors. A machine links its hub sensors (RENVATECMachinePulseSensor);
// a sensor (IMMSPulseSensor) is named hubId-sensorId. A directed graph definition
// (IDirectedGraphDef) gives its path as relation definitions, "+Def" followed from end 1 and "-Def"
// from end 2, separated by ";".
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
        /// <summary>
        /// Makes the sensors sent the machine's sensors: a sensor not known yet (by UID, else by name) is
        /// created, a known one takes the properties sent, and the machine's links follow the list.
        /// </summary>
        private void ManageHubData(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var machine = Required(Arg(pobjQuery, "MachineUID"), "machine");
            var wanted = new List<string>();
            foreach (XmlElement e in pobjQuery.SelectNodes("RENVATECPulseSensor"))
            {
                var sent = ObjectData.FromXml(e);
                var known = Get(e.SelectSingleNode("IObject/@UID")?.Value) ?? Query(d => d.Has("IMMSPulseSensor") && d.Name == sent.Name).FirstOrDefault();
                if (known == null) { Create(pobjSession, sent); known = sent; }
                else lock (mobjLock) foreach (var p in sent.Interface("IMMSPulseSensor", true)) mcolObjects[known.UID].Interface("IMMSPulseSensor", true)[p.Key] = p.Value;
                wanted.Add(known.UID);
            }
            foreach (var rel in RelsOf(machine.UID, true).Where(r => r.Get("IRel", "DefUID") == "RENVATECMachinePulseSensor"))
                if (!wanted.Remove(rel.Get("IRel", "UID2"))) Remove(rel.UID);
            foreach (var uid in wanted.Distinct()) Create(pobjSession, NewRel("RENVATECMachinePulseSensor", machine.UID, uid));
            Add(pobjReply, "Success", "");
        }

        /// <summary>
        /// The object and the objects its graph definition reaches, level by level, with the relations
        /// that join them (the client builds its tree from those relations, so they are sent even when
        /// IncludeRel is False).
        /// </summary>
        private void ExpandGraphDef(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var start = Named(pobjQuery)[0];
            var graph = Required(Arg(pobjQuery, "GraphDefUID"), "graph definition");
            var items = new List<ObjectData> { start };
            var level = new List<ObjectData> { start };
            foreach (var step in graph.Get("IDirectedGraphDef", "SPFPathDefinition").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                bool fromEnd1 = !step.StartsWith("-");
                var next = new List<ObjectData>();
                foreach (var o in level)
                    foreach (var rel in RelsOf(o.UID, fromEnd1).Where(r => r.Get("IRel", "DefUID") == step.TrimStart('+', '-')))
                    {
                        var other = Get(rel.Get("IRel", fromEnd1 ? "UID2" : "UID1"));
                        if (other == null) continue;
                        items.Add(rel);
                        if (!items.Any(i => i.UID == other.UID)) { items.Add(other); next.Add(other); }
                    }
                level = next;
            }
            AddContainer(pobjReply, "Container", items);
        }
    }
}
