// Stand-in for the Home Server Console: the server's state, kept in one data folder (the folder
// named by HOMESERVER_DATA, else the console's own). shares.txt holds a share a line:
// Name|Description|Path|BuiltInType|MediaConnect.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace HomeServerConsole
{
    internal static class ServerState
    {
        internal static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("HOMESERVER_DATA");
                return string.IsNullOrEmpty(folder) ? Path.GetDirectoryName(typeof(ServerState).Assembly.Location) : folder;
            }
        }

        private static string SharesFile
        {
            get { return Path.Combine(DataFolder, "shares.txt"); }
        }

        internal static string[][] ReadShares()
        {
            List<string[]> shares = new List<string[]>();
            if (File.Exists(SharesFile))
            {
                foreach (string line in File.ReadAllLines(SharesFile))
                {
                    string[] fields = line.Split('|');
                    if (fields.Length == 5)
                    {
                        shares.Add(fields);
                    }
                }
            }
            return shares.ToArray();
        }

        internal static void SetMediaConnect(string name, bool mediaConnect)
        {
            string[][] shares = ReadShares();
            List<string> lines = new List<string>();
            foreach (string[] fields in shares)
            {
                if (fields[0] == name)
                {
                    fields[4] = mediaConnect.ToString();
                }
                lines.Add(string.Join("|", fields));
            }
            File.WriteAllLines(SharesFile, lines.ToArray());
        }

        /// <summary>Writes the shares and the WebDAV component's state where the server's registry holds them.</summary>
        internal static void WriteRegistry()
        {
            string[][] shares = ReadShares();
            using (RegistryKey sharesKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows Home Server\Storage Manager\Shares"))
            {
                for (int i = 0; i < shares.Length; i++)
                {
                    using (RegistryKey share = sharesKey.CreateSubKey(i.ToString()))
                    using (RegistryKey attributes = share.CreateSubKey("Attributes"))
                    {
                        share.SetValue("ShareName", shares[i][0]);
                        if (shares[i][3] != "")
                        {
                            attributes.SetValue("BuiltInType", shares[i][3]);
                        }
                    }
                }
            }
            using (RegistryKey components = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Setup\OC Manager\Subcomponents"))
            {
                if (components.GetValue("iis_webdav") == null)
                {
                    components.SetValue("iis_webdav", 0, RegistryValueKind.DWord);
                }
            }
        }
    }
}
