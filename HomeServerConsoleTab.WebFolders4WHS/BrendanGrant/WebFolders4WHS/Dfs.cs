/*
 * Wraps the Netapi32 DFS functions and the "dfs" Windows service for one server chosen at
 * construction, which defaults to the local machine. Most public methods build a UNC path of the
 * form \\server\root or \\server\root\link from that server name, call one native function, and
 * report the result as a bool, an array, a LinkInfo or null. The methods that make native calls
 * catch exceptions and trace them through CustomTrace instead of rethrowing. GetLinksAndRoot is
 * the base for IsShareRoot, GetLinks and FindRoot. Start, Stop and ServiceRunning share the
 * ServiceController made by the constructor and refresh it before each status read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.DirectoryServices;
using System.ServiceProcess;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;
using Win32IOErrors = Microsoft.HomeServer.Controls.ConsoleServices.Win32IOErrors;

namespace BrendanGrant.WebFolders4WHS
{
	public class Dfs
	{
		#region P/Invoke definitions
		/// <summary>
		/// Returns its entries in a buffer owned by the network API, which GetLinksAndRoot releases
		/// with NetApiBufferFree; resumeHandle can continue an enumeration, but GetLinksAndRoot
		/// makes a single call starting from zero.
		/// </summary>
		[DllImport("Netapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern Win32IOErrors NetDfsEnum(
			[MarshalAs(UnmanagedType.LPWStr)] string dfsName,
			[MarshalAs(UnmanagedType.I4)] int level,
			[MarshalAs(UnmanagedType.U4)] uint prefMaxLen,
			out IntPtr buffer,
			[MarshalAs(UnmanagedType.I4)] out int entriesRead,
			[MarshalAs(UnmanagedType.I4)] ref int resumeHandle
			);

		[DllImport("Netapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern Win32IOErrors NetDfsAdd(
			[MarshalAs(UnmanagedType.LPWStr)] string dfsEntryPath,
			 [MarshalAs(UnmanagedType.LPWStr)] string serverName,
			 [MarshalAs(UnmanagedType.LPWStr)] string pathName,
			 [MarshalAs(UnmanagedType.LPWStr)] string comment,
			 int flags);

		[DllImport("Netapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		static extern Win32IOErrors NetDfsRemove(
			[MarshalAs(UnmanagedType.LPWStr)] string dfsEntryPath,
			[MarshalAs(UnmanagedType.LPWStr)] string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] string shareName);

		/// <summary>
		/// Matches the level 1 record that GetLinksAndRoot requests, and Marshal.SizeOf of this
		/// struct is the stride between records.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct DFS_INFO_1
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string EntryPath;
		}


		[DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern Win32IOErrors NetDfsGetInfo(
			[MarshalAs(UnmanagedType.LPWStr)] 
			string dfsEntryPath,
			[MarshalAs(UnmanagedType.LPWStr)] 
			string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] 
			string shareName,
			int level,
			out IntPtr buffer
			);

		[DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern Win32IOErrors NetDfsRemoveStdRoot(
			[MarshalAs(UnmanagedType.LPWStr)] 
			string serverName,
			[MarshalAs(UnmanagedType.LPWStr)] 
			string rootShare,
			int flags);


		[DllImport("Netapi32.dll", SetLastError = true)]
		static extern Win32IOErrors NetDfsAddStdRoot(
			[MarshalAs(UnmanagedType.LPWStr)]
			string serverName,
			[MarshalAs(UnmanagedType.LPWStr)]
			string rootShare,
			[MarshalAs(UnmanagedType.LPWStr)]
			string comment,
			int flags);

		/// <summary>
		/// Buffers returned by NetDfsEnum and NetDfsGetInfo belong to the network API and are
		/// released here.
		/// </summary>
		[DllImport("Netapi32.dll", SetLastError = true)]
		static extern int NetApiBufferFree(IntPtr buffer);


		/// <summary>
		/// Field order and sizes must match the native level 4 record exactly, because
		/// PtrToStructure reads it by position; Storage points to an array of NumberOfStorages
		/// DFS_STORAGE_INFO records.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		struct DFS_INFO_4
		{
			[MarshalAs(UnmanagedType.LPWStr)]
			public string EntryPath;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Comment;
			public Int32 State;
			public Int32 Timeout;
			public Guid GUID;
			public Int32 NumberOfStorages;
			public IntPtr Storage;
		}

		/// <summary>
		/// One target of a DFS link, with State read as DFS_STORAGE_STATES flags.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct DFS_STORAGE_INFO
		{
			public DFS_STORAGE_STATES State;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string ServerName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string ShareName;
		}

		[Flags]
		public enum DFS_STORAGE_STATES
		{
			// The DFS storage is offline. 
			DFS_STORAGE_STATE_OFFLINE = 0x0001,

			// The DFS storage is online and available for normal referral. 
			DFS_STORAGE_STATE_ONLINE = 0x0002,

			// The DFS storage receives preferred treatment for referrals.
			DFS_STORAGE_STATE_ACTIVE = 0x0004
		}

		#endregion



		#region Debugging Stuff

		/// <summary>
		/// Shows a storage record's three fields in a modal message box, which blocks the calling
		/// thread until it is dismissed.
		/// </summary>
		private static void ShowDFS_STORAGE_INFO(DFS_STORAGE_INFO s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(string.Format("{0} : {1}\n", "ServerName", s.ServerName));
			sb.Append(string.Format("{0} : {1}\n", "ShareName", s.ShareName));
			sb.Append(string.Format("{0} : {1}\n", "State", s.State));
			System.Windows.Forms.MessageBox.Show(sb.ToString());
		}
        #endregion




		/// <summary>
		/// Any entry under \\server\rootName, including the root's own path, makes this true; an
		/// enumeration error or a caught exception gives an empty array and so false.
		/// </summary>
		public bool IsShareRoot(string rootName)
		{
			string[] links = GetLinksAndRoot(rootName);
			if (links.Length > 0)
				return true;
			return false;
		}

        /// <summary>
        /// Doesn't include the root (i.e., where hierarchy == "").
        /// </summary>
		public string[] GetLinks(string rootName )
		{
			// With server SRV and rootName Web, parentName is \\SRV\Web: the path \\SRV\Web\Photos
			// becomes \Photos, then Photos, and is kept, while \\SRV\Web itself becomes an empty
			// string and is dropped.
			string parentName	= string.Format( @"\\{0}\{1}", server, rootName );
			string fullHierarchy;
			string[] paths = GetLinksAndRoot( rootName );
			List<string> links = new List<string>();

			foreach (string path in paths)
			{
				// Replace is ordinal and case-sensitive, so the root entry is dropped only when it
				// spells the server and root exactly as parentName does.
				fullHierarchy = path.Replace(parentName, "");
				if (fullHierarchy.StartsWith(@"\"))
					fullHierarchy = fullHierarchy.Substring(1);
				// The full path, not the trimmed hierarchy, is what gets returned.
				if( fullHierarchy != "" )
					links.Add(path);
			}

			return links.ToArray();
		}

		public string[] GetLinksAndRoot( string rootName )
		{
			string parentName	= string.Format( @"\\{0}\{1}", server, rootName );
			List<string> links = new List<string>();
			// 0xFFFFFFFF asks the API for all entries in one buffer, which is why a single call
			// with resumeHandle 0 is made.
			uint prefMaxLen = 0xFFFFFFFF;
			IntPtr buffer;
			int entriesRead;
			int resumeHandle = 0;

			try
			{
				// Level 1 makes the buffer hold DFS_INFO_1 records.
				Win32IOErrors result = NetDfsEnum(parentName, 1, prefMaxLen, out buffer, out entriesRead, ref resumeHandle);

				if ( result == Win32IOErrors.ERROR_SUCCESS)
				{
					IntPtr tempBuffer = buffer;
					for (int i = 0; i < entriesRead; i++)
					{
						DFS_INFO_1 dfsInfo = (DFS_INFO_1)Marshal.PtrToStructure(tempBuffer, typeof(DFS_INFO_1));
						links.Add(dfsInfo.EntryPath);
						// Entries are contiguous structs of one pointer each; the arithmetic is
						// done on 64-bit values, so it holds for any address.
						tempBuffer = (IntPtr)((long)tempBuffer + Marshal.SizeOf(dfsInfo));
					}
					// Freed only after every record has been read; PtrToStructure copied each path
					// into a managed string, so the list stays valid.
					NetApiBufferFree(buffer);
				}
				else
				{
					// On failure the result is an empty array, which IsShareRoot reads as not a
					// root and GetLinks as no links.
					if( CustomTrace.TraceError )
						CustomTrace.WriteLine( "Failure: Dfs.GetLinksAndRoot( {0} ) -> {1}", rootName, result.ToString() );
				}
            }
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: Dfs.GetLinksAndRoot( {0} ):\n{1}", rootName, error.ToString() );
			}
			return links.ToArray();
		}

		/// <summary>
		/// root is a full DFS entry path such as \\SRV\Web\Photos and is not combined with the
		/// server field; null means the call failed, the entry has no targets, or an exception was
		/// caught.
		/// </summary>
		public LinkInfo GetLinkInfo(string root)
		{
			IntPtr tempBuffer = IntPtr.Zero;

			try
			{
				Win32IOErrors result = NetDfsGetInfo(root, null, null, 4, out tempBuffer);
				if (result == Win32IOErrors.ERROR_SUCCESS)
				{
					DFS_INFO_4 dfsInfo4 = (DFS_INFO_4)Marshal.PtrToStructure(tempBuffer, typeof(DFS_INFO_4));
					if (dfsInfo4.NumberOfStorages > 0)
					{
						// Only the first of the NumberOfStorages targets is read, and Storage
						// points straight at it.
						DFS_STORAGE_INFO storageInfo = (DFS_STORAGE_INFO)Marshal.PtrToStructure(dfsInfo4.Storage, typeof(DFS_STORAGE_INFO));

						// The link counts as online unless State is exactly the offline flag, so
						// online, active, zero or combined values are all reported as online.
						return new LinkInfo( dfsInfo4.EntryPath, dfsInfo4.Comment, storageInfo.ShareName, storageInfo.State != DFS_STORAGE_STATES.DFS_STORAGE_STATE_OFFLINE );
					}
				}
			}
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: Dfs.GetLinkInfo( {0} ):\n{1}", root, error.ToString() );
			}
			finally
			{
				// Runs on every exit, including the return above, and by then LinkInfo already
				// holds managed copies of the strings, so freeing the buffer here is safe for the
				// caller.
				if (tempBuffer != IntPtr.Zero)
				{
					try
					{
						NetApiBufferFree(tempBuffer);
					}
					catch (Exception error)
					{
						if( CustomTrace.TraceError )
							CustomTrace.WriteLine( "Exception: Dfs.GetLinkInfo( {0} ), NetApiBufferFree():\n{1}", root, error.ToString() );
					}
				}
			}
			return null;
		}



		/// <summary>
		/// Removes the standalone DFS root rootName on server, and a non-success code is traced and
		/// returns false.
		/// </summary>
		public bool RemoveRoot(string rootName)
		{
			try
			{
				Win32IOErrors result = NetDfsRemoveStdRoot( server, rootName, 0);
				if (result != Win32IOErrors.ERROR_SUCCESS)
				{
					if( CustomTrace.TraceError )
						CustomTrace.WriteLine( "Failure: Dfs.RemoveRoot( {0} ) -> {1}", rootName, result.ToString() );
					return false;
				}
			}
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: Dfs.RemoveRoot( {0} ):\n{1}", rootName, error.ToString() );
			}
			return true;
		}

		public bool CreateRoot(string rootName)
		{
			return CreateRoot(rootName, "");
        }
		/// <summary>
		/// Makes rootName a standalone DFS root on server; the one-argument form passes an empty
		/// comment.
		/// </summary>
		public bool CreateRoot(string rootName, string comment)
		{
			try
			{
				Win32IOErrors result = NetDfsAddStdRoot(server, rootName, comment, 0);
				if (result == Win32IOErrors.ERROR_SUCCESS)
					return true;
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Failure: Dfs.CreateRoot( {0}, {1} ) -> {2}", rootName, comment, result.ToString() );
            }
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "CreateRoot: Dfs.RemoveRoot( {0}, {1} ):\n{2}", rootName, comment, error.ToString() );
			}
			return false;
		}


		public bool CreateLink(string rootName, string linkName, string target)
		{
			return CreateLink( rootName, linkName, target, "" );
		}

		public bool CreateLink(string rootName, string linkName, string target, string comment)
		{
			try
			{
				// The entry path is \\server\rootName\linkName, so root Web and link Photos on SRV
				// give \\SRV\Web\Photos; target goes in as the share name on this same server.
				Win32IOErrors result = NetDfsAdd(@"\\" + server + @"\" + rootName + @"\" + linkName, server, target, comment, 1 );
				if (result == Win32IOErrors.ERROR_SUCCESS)
					return true;
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Failure: Dfs.CreateLink( {0}, {1}, {2}, {3} ) -> {4}", rootName, linkName, target, comment, result.ToString() );
            }
			catch( Exception error )
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: Dfs.CreateLink( {0}, {1}, {2}, {3} ) -> {4}", rootName, linkName, target, comment, error.ToString() );
			}
			return false;
		}

		public bool DeleteLink( string share, string link )
		{
			// Builds the same \\server\share\link shape that CreateLink uses, so a link made with
			// CreateLink(root, name, ...) is removed with DeleteLink(root, name).
			return DeleteLink(@"\\" + server + @"\" + share + @"\" + link);
		}
		public bool DeleteLink( string link )
		{
			try
			{
				Win32IOErrors result = NetDfsRemove(link, null, null);
				if (result == Win32IOErrors.ERROR_SUCCESS)
					return true;
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Failure: Dfs.CreateLink( {0} ) -> {1}", link, result.ToString() );
			}
			catch (Exception error)
			{
				if( CustomTrace.TraceError )
					CustomTrace.WriteLine( "Exception: Dfs.CreateLink( {0} ) -> {1}", link, error.ToString() );
			}
			return false;
		}


        /// <summary>
        /// Return the first root found.
        /// </summary>
        public string FindRoot()
        {
            // Each share costs one NetDfsEnum call through IsShareRoot; the search stops at the
            // first root in the order FileShares lists them, and an empty string means none was
            // found.
            foreach (string share in WindowsShare.FileShares(server))
            {
                if (IsShareRoot(share))
                    return share;
            }

            return "";
        }


        /// <summary>
        /// Created once in the constructor for the "dfs" service on server; if that failed it stays
        /// null, so ServiceRunning, Start and Stop throw inside their try blocks, trace the
        /// exception, and ServiceRunning returns false.
        /// </summary>
        ServiceController serviceController;

        /// <summary>
        /// Used to build the \\server\... paths and as the machine for root creation, link targets
        /// and the service controller.
        /// </summary>
        string server;
        public string Server 
        {
            get { return server;  }
        }

        /// <summary>
        /// Defaults to the local computer's NetBIOS name.
        /// </summary>
        public Dfs() : this( Environment.MachineName )
        {}
        public Dfs(string server)
        {
            this.server = server;

            try
            {
                serviceController	= new ServiceController( "dfs", server );
            }
            catch( Exception error )
            {
                if( CustomTrace.TraceError )
                    CustomTrace.WriteLine( "Exception: Dfs.Dfs( {0} ) -> {1}", server, error.ToString() );
            }
        }
        public bool ServiceRunning
        {
            get
            {
                try
                {

                    // Refresh drops the cached status so that Status reflects the service now.
                    serviceController.Refresh();

                    // Any state other than Running, StartPending included, reads as not running.
                    if( serviceController.Status == ServiceControllerStatus.Running  )
                        return true;
                }
                catch( Exception error )
                {
                    if (CustomTrace.TraceError)
                        CustomTrace.WriteLine( "Exception: Dfs.ServiceRunning() -> {0}", error.ToString() );
                }
                return false;
            }
        }

        public void Start()
        {
            try
            {
                serviceController.Refresh();
                // Only a fully stopped service is started, and pending or paused states are left
                // alone; Start returns without waiting for the service to reach Running.
                if( serviceController.Status == ServiceControllerStatus.Stopped  )
                    serviceController.Start();
            }
            catch( Exception error )
            {
                if( CustomTrace.TraceError )
                    CustomTrace.WriteLine( "Exception: Dfs.Start() -> {0}", error.ToString() );
            }
        }

        public void Stop()
        {
            try
            {
                serviceController.Refresh();
                // Only a running service is stopped, and the call returns without waiting for it
                // to reach Stopped.
                if( serviceController.Status == ServiceControllerStatus.Running  )
                    serviceController.Stop();
            }
            catch( Exception error )
            {
                if( CustomTrace.TraceError )
                    CustomTrace.WriteLine( "Exception: Dfs.Stop() -> {0}", error.ToString() );
            }
        }

	}
}
