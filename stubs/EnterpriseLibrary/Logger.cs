// Stand-in for Microsoft Enterprise Library's Logging Application Block (Microsoft.Practices.EnterpriseLibrary.Logging),
// which no registry serves: only the members SPF's Tracing calls. Entries go to System.Diagnostics.Trace listeners.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>A named trace source with its level.</summary>
    public class LogSource
    {
        public LogSource(string name, SourceLevels level) { Name = name; Level = level; }
        public string Name { get; }
        public SourceLevels Level { get; set; }
    }

    /// <summary>Writes log entries; tracing is on while at least one trace source is configured.</summary>
    public class LogWriter
    {
        public IDictionary<string, LogSource> TraceSources { get; } = new Dictionary<string, LogSource>();

        public bool IsTracingEnabled() { return TraceSources.Count > 0; }

        public void Write(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            var text = string.Format("{0:u} [{1}] {2} {3} ({4}/{5}): {6}", DateTime.Now, severity, category, title, priority, eventId, message);
            if (properties != null)
                foreach (var p in properties) text += " " + p.Key + "=" + p.Value;
            Trace.WriteLine(text);
        }
    }

    public static class Logger
    {
        public static LogWriter Writer { get; } = new LogWriter();

        public static void Write(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
        {
            Writer.Write(message, category, priority, eventId, severity, title, properties);
        }
    }
}
