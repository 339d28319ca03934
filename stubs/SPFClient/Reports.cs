// Stand-in for the PLM server: measurement reports. Ending an execution with a report (asset management,
// status EndExecuteReport) keeps the report file uploaded to the server as the file of a RENVATECReport of
// the machine (RENVATECMachineReports) and of the routine run (RENVATECProgramReports). Its
// RENVATECReportReportFile reads user--machine--routine--negative--in--positive--serial--date, the
// fields clients take from it. The report queries select reports by creation date, machine, routine,
// serial number or count, sorted by a property.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using SPF.Client.Administration;
using SPF.Client.Schema.Model;

namespace SPF.Client.StandIn
{
    public partial class ServerSite
    {
        /// <summary>The report of an execution, from the file uploaded to the server and the machine's status.</summary>
        private ObjectData CreateReport(SPFSession pobjSession, XmlElement pobjQuery, ObjectData pobjMachine)
        {
            string file = Arg(pobjQuery, "ReportFile");
            if (!File.Exists(UploadedFile(file))) throw new FileNotFoundException("The report file " + file + " was not uploaded.");
            var routine = Get(pobjMachine.Get("IMMSMachine", "RENVATECMachineStatusRoutineUID"));
            var user = Get(pobjMachine.Get("IMMSMachine", "RENVATECMachineStatusUserUID")) ?? Get(pobjSession.User.IObject.UID);
            var report = new ObjectData("RENVATECReport");
            report.Interface("IObject", true)["Name"] = file;
            var r = report.Interface("IMMSReport", true);
            r["RENVATECReportReportFile"] = string.Join("--", user.Name, pobjMachine.Name, routine?.Name ?? pobjMachine.Get("IMMSMachine", "RENVATECMachineStatusRoutineName"),
                Arg(pobjQuery, "NegativeTolCount"), Arg(pobjQuery, "InTolCount"), Arg(pobjQuery, "PositiveTolCount"), Arg(pobjQuery, "SerialNo"), DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            r["RENVATECReportSerialNo"] = Arg(pobjQuery, "SerialNo");
            r["RENVATECReportExecuteUID"] = Arg(pobjQuery, "UID");
            report.Interface("ISPFFileComposition", true);
            var content = new ObjectData("RENVATECFile");
            content.Interface("IObject", true)["Name"] = file;
            content.Interface("ISPFFile", true)["SPFLocalFileName"] = file;
            var created = new List<ObjectData> { report, content, NewRel("SPFFileComposition", content.UID, report.UID), NewRel("RENVATECMachineReports", pobjMachine.UID, report.UID) };
            if (routine != null) created.Add(NewRel("RENVATECProgramReports", routine.UID, report.UID));
            created.ForEach(o => Create(pobjSession, o));
            return report;
        }

        /// <summary>The reports created between StartDate and EndDate that the filter takes, in the order asked for.</summary>
        private IEnumerable<ObjectData> Reports(XmlElement pobjQuery, IEnumerable<ObjectData> pcolCandidates)
        {
            string start = Arg(pobjQuery, "StartDate"), end = Arg(pobjQuery, "EndDate"), sort = Arg(pobjQuery, "SortProperty");
            Func<ObjectData, string> key = d => d.Interfaces.Values.Select(p => p.TryGetValue(sort, out var v) ? v : null).FirstOrDefault(v => v != null) ?? "";
            var reports = pcolCandidates.Where(d => (start.Length == 0 || string.CompareOrdinal(d.Get("IObject", "CreationDate"), start) >= 0)
                                                 && (end.Length == 0 || string.CompareOrdinal(d.Get("IObject", "CreationDate"), end) <= 0));
            return Arg(pobjQuery, "SortOrder") == "ASC" ? reports.OrderBy(key, StringComparer.Ordinal) : reports.OrderByDescending(key, StringComparer.Ordinal);
        }

        private List<ObjectData> AllReports() => Query(d => d.ClassDefinitionUID == "RENVATECReport");

        /// <summary>
        /// Reports of the machines and routines given (all reports when none is given), or the report
        /// templates of the object the request names (a part revision or configuration item).
        /// </summary>
        private void ReportDataNew(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            var owners = Named(pobjQuery);
            IEnumerable<ObjectData> candidates;
            if (owners.Count > 0)
                candidates = owners.SelectMany(o => Related(o.UID, "RENVATECPartQDasReportTemplate", true).Concat(Related(o.UID, "RENVATECConfigurationQDasReportTemplate", true)));
            else
            {
                var machines = pobjQuery.SelectNodes("MachineUID").Cast<XmlNode>().Select(n => n.InnerText).ToList();
                var routines = pobjQuery.SelectNodes("RoutineUID").Cast<XmlNode>().Select(n => n.InnerText).ToList();
                candidates = AllReports().Where(d => (machines.Count == 0 || Related(d.UID, "RENVATECMachineReports", false).Any(m => machines.Contains(m.UID)))
                                                  && (routines.Count == 0 || Related(d.UID, "RENVATECProgramReports", false).Any(p => routines.Contains(p.UID))));
            }
            AddContainer(pobjReply, "Container", Reports(pobjQuery, candidates));
        }

        /// <summary>Reports of a serial number, of machines of the factory named when one is given.</summary>
        private void ReportDataBySerialNumber(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            string serial = Arg(pobjQuery, "SerialNumber"), factory = Arg(pobjQuery, "FactoryName");
            var candidates = AllReports().Where(d => d.Get("IMMSReport", "RENVATECReportSerialNo") == serial
                && (factory.Length == 0 || Related(d.UID, "RENVATECMachineReports", false).Any(m => Related(m.UID, "RENVATECFactoryMachines", false).Any(f => f.Name == factory))));
            AddContainer(pobjReply, "Container", Reports(pobjQuery, candidates));
        }

        /// <summary>The first QueryCount reports in the order asked for.</summary>
        private void ReportDataCount(SPFSession pobjSession, XmlElement pobjQuery, XmlElement pobjReply)
        {
            int count; int.TryParse(Arg(pobjQuery, "QueryCount"), out count);
            AddContainer(pobjReply, "Container", Reports(pobjQuery, AllReports()).Take(count));
        }
    }
}
