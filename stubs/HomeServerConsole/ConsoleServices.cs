// Stand-in for the Home Server Console: the services it offers its add-ins, and the server's shares
// as its controls hand them out.
using System;
using HomeServerConsole;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.Controls
{
    public class ConsoleServices : IConsoleServices
    {
        /// <summary>Windows error codes, as the network API returns them.</summary>
        public enum Win32IOErrors
        {
            ERROR_SUCCESS = 0,
            NO_ERROR = 0,
            ERROR_ACCESS_DENIED = 5,
            ERROR_NOT_ENOUGH_MEMORY = 8,
            ERROR_FILE_EXISTS = 80,
            ERROR_INVALID_LEVEL = 124,
            ERROR_ALREADY_EXISTS = 183,
            ERROR_NOT_FOUND = 1168
        }

        private MainForm mainForm;

        internal ConsoleServices(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public static ConsoleServices Instance { get; internal set; }

        public void EnableSettingsApply()
        {
            mainForm.EnableSettingsApply();
        }

        public void OpenUrl(string url)
        {
            Console.WriteLine(url);
        }

        public void OpenSettings(Guid settingsGuid)
        {
            mainForm.OpenSettings(settingsGuid);
        }
    }

    /// <summary>A shared folder of the server; setting MediaConnect writes it to shares.txt.</summary>
    public class UIExposedShare
    {
        private bool mediaConnect;

        internal UIExposedShare(string name, string desc, string builtInType, bool mediaConnect)
        {
            Name = name;
            Desc = desc;
            BuiltInType = builtInType;
            this.mediaConnect = mediaConnect;
        }

        public string Name { get; private set; }
        public string Desc { get; private set; }
        public string BuiltInType { get; private set; }

        public bool MediaConnect
        {
            get { return mediaConnect; }
            set
            {
                mediaConnect = value;
                ServerState.SetMediaConnect(Name, value);
            }
        }
    }
}
