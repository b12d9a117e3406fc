/*
 * Appends trace lines to WebFolders4WhsLog.txt in the application's startup folder. The
 * WebFolders4WHSTraceSwitch level gates this and is read afresh on every check. Each WriteLine
 * opens the file, writes a timestamped message and the caller's stack trace, then closes it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS
{
	public class CustomTrace
	{
		static TextWriter tw;
		static CustomTrace()
		{
		}	

		private static void SetupLog()
		{
			// If Level is Off, tw stays null and WriteLine throws, so callers test TraceError or a
			// similar flag first.
			if (tw == null && Level != TraceLevel.Off)
				tw = new StreamWriter(Path.Combine(Application.StartupPath, "WebFolders4WhsLog.txt"), true);

		}
		public static TraceLevel Level
		{
			get
			{
				// The switch defaults to "0", which is Off, when configuration gives no value.
				return new TraceSwitch("WebFolders4WHSTraceSwitch", "", "0").Level;
			}
		}

		public static bool TraceError
		{
			get
			{
				return Level >= TraceLevel.Error;
			}
		}

		public static bool TraceInfo
		{
			get
			{
				return Level >= TraceLevel.Info;
			}
		}

		public static bool TraceVerbose
		{
			get
			{
				return Level >= TraceLevel.Verbose;
			}
		}

		public static bool TraceWarning
		{
			get
			{
				return Level >= TraceLevel.Warning;
			}
		}
		public static void WriteLine(string message)
		{
			SetupLog();
			tw.WriteLine(DateTime.Now.ToString("[MM/dd/yyyy HH:mm:ss] ") + message);
			// StackTrace(1) skips this method's own frame.
			tw.WriteLine(new StackTrace(1).ToString());
			tw.Close();
			tw = null;
		}

		public static void WriteLine(string format, params object[] arg)
		{
			WriteLine(string.Format(format, arg));
		}
	}
}
