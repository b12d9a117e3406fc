using System;
using System.DirectoryServices;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;

namespace BrendanGrant.WebFolders4WHS
{
	public class Iis
	{
		string serverName;
		/// <summary>
		/// The name of the Server this instance of the Iis class is talking to.
		/// </summary>
		public string ServerName
		{
			get { return serverName; }
		}



		/// <summary>
		/// Initializes a new instance of the <see cref="Iis"/> class, Defaults to Local machine
		/// </summary>
		public Iis()
			:this(Environment.MachineName)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Iis"/> class
		/// </summary>
		/// <param name="serverName">The name of the server to work with</param>
		public Iis(string serverName)
		{
			this.serverName = serverName;
		}

		#region WebDirectoryWork
		/// <summary>
		/// Determines whether the specified virtual dir exists.
		/// </summary>
		/// <param name="dirName">The name of the dir to search for.</param>
		/// <returns>
		/// 	<c>true</c> if the specified virtual dir exists; otherwise, <c>false</c>.
		/// </returns>
		public bool VirtualDirectoryExists(string dirName)
		{
			try
			{
				// Always looks only under the root of web site 1; a name that exists under another
				// site is reported as missing.
				using (DirectoryEntry DE = new DirectoryEntry("IIS://" + serverName + "/W3SVC/1/Root"))
				{
					// Matching is an exact, case-sensitive string comparison against each child's
					// name.
					foreach (DirectoryEntry dirItem in DE.Children)
					{
						using (dirItem)
						{
							if (dirItem.Name == dirName) return true;
						}
					}
				}
			}
			catch (Exception e)
			{
				//ignore
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.VirtualDirectoryExists( {0} ):\n{1}", dirName, e.ToString());
			}
			return false;
		}

		/// <summary>
		/// Creates the virtual directory.
		/// </summary>
		/// <param name="directoryName">Name of the directory.</param>
		/// <param name="path">The path to point to.</param>
		/// <returns>
		/// 	<c>true</c> if succeeded; otherwise, <c>false</c>.
		/// </returns>
		public bool CreateVirtualDirectory(string directoryName, string path)
		{
			try
			{
				using (DirectoryEntry e = new DirectoryEntry("IIS://" + serverName + "/W3SVC/1/Root"))
				// Adding a child whose name already exists throws, which is caught below and
				// returned as false.
				using (DirectoryEntry v = e.Children.Add(directoryName, "IIsWebVirtualDir"))
				{
					v.Properties["Path"][0] = path;

					// Anonymous access is turned off and only basic sign-in is allowed; AccessSSLFlags
					// 8 is the flag that requires an encrypted connection, so credentials never travel
					// in clear text.
					v.Properties["AuthAnonymous"][0] = false;
					v.Properties["AuthBasic"][0] = true;
					v.Properties["AccessSSLFlags"][0] = 8;

					v.Properties["AccessRead"][0] = true;

					v.Properties["EnableDirBrowsing"][0] = true;

					// Execute is set true here and then reset to false below, so the final committed
					// value is false; only the later assignment takes effect.
					v.Properties["AccessExecute"][0] = true;
					v.Properties["AccessWrite"][0] = true;


					v.Properties["AccessExecute"][0] = false;
					v.Properties["AccessScript"][0] = false;

					v.Properties["EnableDefaultDoc"][0] = false;

					// Properties must be committed before the application calls below, which act on
					// the saved metabase entry.
					v.CommitChanges();

					// An application is created in-process (1) and then deleted at once, leaving the
					// directory without its own application.
					v.Invoke("AppCreate", new object[] { 1 });
					v.Invoke("AppDelete");
					return true;
				}
			}
			catch (Exception e)
			{
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.CreateVirtualDirectory( {0}, {1} ):\n{2}", directoryName, path, e.ToString());
			}
			return false;
		}

		/// <summary>
		/// Deletes the virtual directory.
		/// </summary>
		/// <param name="directoryName">Name of the directory.</param>
		/// <returns>
		/// 	<c>true</c> if deleted; otherwise, <c>false</c>.
		/// </returns>
		public bool DeleteVirtualDirectory(string directoryName)
		{
			try
			{
				using (DirectoryEntry e = new DirectoryEntry("IIS://" + serverName + "/W3SVC/1/Root"))
				{
					// The root's physical path is read first so foundPath has a value even when the
					// matched child is not a virtual directory.
					string foundPath = e.Properties["Path"].Value.ToString();

					foreach (DirectoryEntry d in e.Children)
					{
						using (d)
						{
							if (d.Name == directoryName)
							{
								//found it
								foundPath += @"\" + d.Name;
								if (d.Properties["KeyType"].Value.ToString().Trim() == "IIsWebVirtualDir")
								{
									foundPath = d.Properties["Path"].Value.ToString();
								}
								// The Delete call takes the schema class and the name; CommitChanges on
								// the parent saves the removal.
								e.Invoke("Delete", new string[] { d.SchemaClassName, directoryName });
								e.CommitChanges();
								return true;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				//ignore
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.DeleteVirtualDirectory( {0} ):\n{1}", directoryName, e.ToString());
			}
			// Reached both when no child matches and when an exception was logged, so false covers
			// either case.
			return false;
		}

		/// <summary>
		/// Writes every property of one virtual directory to the console, continuation values
		/// indented by a tab; returns false only when an exception was caught.
		/// </summary>
		static public bool ListWebDirInfo(string serverName, string directoryName)
		{
			try
			{
				DirectoryEntry e = new DirectoryEntry("IIS://" + serverName + "/W3SVC/1/Root/" + directoryName);
				DirectoryEntries children = e.Children;
				foreach (string propertyName in e.Properties.PropertyNames)
				{
					Console.WriteLine(propertyName + " " + e.Properties[propertyName][0]);
					if (e.Properties[propertyName].Count > 1)
					{
						for (int p = 1; p < e.Properties[propertyName].Count; p++)
						{
							Console.WriteLine("\t" + e.Properties[propertyName][p]);
						}
					}
				}
			}
			catch (Exception e)
			{
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.ListWebDirInfo( {0}, {1} ):\n{2}", serverName, directoryName, e.ToString());
				return false;
			}
			return true;
		}

		static public void EnableWebExtensions(string extensionName)
		{
			EnableWebExtensions(Environment.MachineName, extensionName);
		}

		/// <summary>
		/// Errors are only traced, never thrown, so callers cannot tell whether the extension was
		/// enabled.
		/// </summary>
		static public void EnableWebExtensions(string serverName, string extensionName)
		{
			try
			{
				DirectoryEntry e = new DirectoryEntry("IIS://" + serverName + "/W3SVC");
				e.Invoke("EnableWebServiceExtension", new string[] { extensionName });
			}
			catch (Exception e)
			{
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.EnableWebExtensions( {0}, {1} ):\n{2}", serverName, extensionName, e.ToString());
			}
		}

		static public void DisableWebExtensions(string extensionName)
		{
			DisableWebExtensions(Environment.MachineName, extensionName);
		}

		/// <summary>
		/// Errors are only traced, never thrown, so callers cannot tell whether the extension was
		/// disabled.
		/// </summary>
		static public void DisableWebExtensions(string serverName, string extensionName)
		{
			try
			{
				DirectoryEntry e = new DirectoryEntry("IIS://" + serverName + "/W3SVC");
				e.Invoke("DisableWebServiceExtension", new string[] { extensionName });
			}
			catch (Exception e)
			{
				if (CustomTrace.TraceError)
					CustomTrace.WriteLine("Exception: Iis.DisableWebExtensions( {0}, {1} ):\n{2}", serverName, extensionName, e.ToString());
			}
		}
		#endregion
	}
}
