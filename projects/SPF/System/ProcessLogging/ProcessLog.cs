/*
 * StreamWriter that writes to the file at the given path, with a header naming the process and
 * path first. Its Write(string) override can prefix each entry with the current long date and
 * time.
 */
using System;
using System.IO;

namespace System.ProcessLogging
{
	public class ProcessLog : StreamWriter
	{
		private string mstrProcessName;
		private bool mblnIncludeDateTime;

		public ProcessLog(string pstrProcessName, bool pblnIncludeDateTime, string pstrFullPath)
			: base(pstrFullPath)
		{
			mstrProcessName = pstrProcessName;
			mblnIncludeDateTime = pblnIncludeDateTime;

			// base.Write bypasses the override, so the header is never timestamped, and neither
			// call adds a line break.
			base.Write("Progress Log File - " + mstrProcessName + " - " + pstrFullPath);
			base.Write("");
		}

		public override void Write(string pstrOutput)
		{
			if (mblnIncludeDateTime)
			{
				// For example, an entry "done" becomes the long date, a space, the long time, " -
				// " and then "done".
				pstrOutput = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + " - " + pstrOutput;
			}
			base.Write(pstrOutput);
		}
	}
}
