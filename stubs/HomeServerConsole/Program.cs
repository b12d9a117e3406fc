// Stand-in for the Home Server Console: its start.
using System;
using System.Windows.Forms;

namespace HomeServerConsole
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // The network API stand-in reads the same data folder.
            Environment.SetEnvironmentVariable("HOMESERVER_DATA", ServerState.DataFolder);
            ServerState.WriteRegistry();
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
