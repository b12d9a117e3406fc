using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller
{
    /// <summary>
	/// Custom Trace class. This class fully replaces the .NET Trace class, and 
	/// is used because the the System.Diagnostics.TextWriterTraceListener keeps the 
	/// file open so long as the application is running. The previous log files cannot
	/// be deleted without closing the application. This makes it difficult to view the 
	/// latest information in the log. This class opens and closes the log file so that the
	/// previous logs can be deleted or viewed while the application is running.
	/// </summary>
    public class CustomTrace
    {
		#region Member Variables

		static System.IO.TextWriter tw;

		#endregion

		#region Static Properties

		public static TraceLevel Level
		{
			// A new TraceSwitch is read on every call, so the level always reflects the current
			// configuration; with no setting it defaults to "0", which is Off.
			get { return new TraceSwitch("TabScrollerTraceSwitch", "", "0").Level; }
		}

		public static bool TraceError
		{
			get { return Level >= TraceLevel.Error; }
		}

		public static bool TraceInfo
		{
			get { return Level >= TraceLevel.Info; }
		}

		public static bool TraceVerbose
		{
			get { return Level >= TraceLevel.Verbose; }
		}

		public static bool TraceWarning
		{
			get { return Level >= TraceLevel.Warning; }
		}
        #endregion

        #region Static Methods
		private static void SetupLog()
		{
			if ((tw == null) && (Level != TraceLevel.Off))
			{
				// Appends to the existing log in the startup folder rather than overwriting it.
				tw = new System.IO.StreamWriter(System.IO.Path.Combine(Application.StartupPath, "TabScrollerLog.txt"), true);
			}
		}

		public static void WriteLine(string message)
		{
			SetupLog();
			// SetupLog opens no writer when the level is Off, so callers check a Trace property
			// first.
			tw.WriteLine(DateTime.Now.ToString("[MM/dd/yyyy HH:mm:ss] ") + message);
			// Skipping one frame leaves this method out of the logged stack.
			StackTrace st = new StackTrace(1);
			tw.WriteLine(st.ToString());
			// The file is closed after every entry so the log can be viewed or deleted while the
			// console runs.
			tw.Close();
			tw = null;
		}

		public static void WriteLine(string format, params object[] arg)
		{
			WriteLine(string.Format(format, arg));
		}
		#endregion
    }
}
