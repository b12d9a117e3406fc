/*
 * Reports and changes whether the IIS WebDAV component is installed and enabled. Installed reads
 * the optional-component setup state from the registry. Install and Uninstall pass an answer file
 * from the application folder to the system's optional-component manager and wait for it to
 * finish. Enable and Disable switch the WEBDAV web service extension through Iis.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;

namespace BrendanGrant.WebFolders4WHS
{
	public static class WebDav
	{
		public static bool Installed
		{
			get
			{
				//OC ManagerSubComponents 
				RegistryKey rkOCManager = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Setup\OC Manager\Subcomponents");
				// A missing value defaults to -1, and only exactly 1 counts as installed.
				int iis_WebDav = (int)rkOCManager.GetValue("iis_webdav", -1);
				rkOCManager.Close();
				//see if set to enabled
				if (iis_WebDav == 1)
					return true;
				return false;
			}
		}
		public static void Install()
		{
			string file = Application.StartupPath + @"\WebDav Install Scripts\InstallWebDav.txt";
			LaunchSysocmgr(file);
		}
		public static void Uninstall()
		{
			string file = Application.StartupPath + @"\WebDav Install Scripts\UninstallWebDav.txt";
            LaunchSysocmgr(file);
		}
		private static void LaunchSysocmgr(string file)
		{
			try
			{
				Process process = new Process();

				process.StartInfo = new ProcessStartInfo();
				process.StartInfo.FileName = @"C:\windows\system32\sysocmgr.exe";
				// The quotes keep the answer-file path whole, since it contains spaces, for
				// example ...\WebDav Install Scripts\InstallWebDav.txt.
				process.StartInfo.Arguments = @"/i:""C:\windows\inf\sysoc.inf"" /u:""" + file + @"""";
				process.Start();
				// Blocks the caller until setup exits, and failures are only traced, so reading
				// Installed afterwards is how the outcome is learned.
				process.WaitForExit();
				process.Close();
			}
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: WebDav.LaunchSysocmgr( {0} ):\n{1}", file, error.ToString() );
			}
		}
		public static void Enable()
		{
			Iis.EnableWebExtensions("WEBDAV");
		}
		public static void Disable()
		{
			Iis.DisableWebExtensions("WEBDAV");
		}
	}
}
