using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;
using Win32IOErrors = Microsoft.HomeServer.Controls.ConsoleServices.Win32IOErrors;

namespace BrendanGrant.WebFolders4WHS
{
    /// <summary>
    /// Provides helper functions for interacting with windows shares.
    /// </summary>
    public static class WindowsShare
    {
        /// <summary>
        /// Win32 native function that adds a new share.
        /// </summary>
        [DllImport( "Netapi32.dll", SetLastError = false, ExactSpelling = false )]
        static internal extern Win32IOErrors NetShareAdd( [MarshalAs( UnmanagedType.LPWStr )] string server, int level, IntPtr buf, IntPtr parm_err );

        /// <summary>
        /// Win32 native function that removes a share.
        /// </summary>
        [DllImport( "netapi32.dll", SetLastError = true )]
        static internal extern Win32IOErrors NetShareDel( [MarshalAs( UnmanagedType.LPWStr )] string server, [MarshalAs( UnmanagedType.LPWStr )] string name, int reserved );

        /// <summary>
        /// Win32 native function that determines if a file path is shared.
        /// </summary>
        [DllImport( "Netapi32.dll", SetLastError = false, ExactSpelling = false )]
        static internal extern Win32IOErrors NetShareCheck( [MarshalAs( UnmanagedType.LPWStr )] string serverName, [MarshalAs( UnmanagedType.LPWStr )] string device, out SHARE_TYPE type );

        /// <summary>
        /// Win32 native function that frees memory used by buffers.
        /// </summary>
        [DllImport( "Netapi32.dll", ExactSpelling = false, SetLastError = true )]
        private static extern int NetApiBufferFree( IntPtr buffer );

        /// <summary>
        /// Win32 native function that enumerates the existing shares.
        /// </summary>
        [DllImport( "Netapi32.dll", SetLastError = false, CharSet = CharSet.Unicode )]
        private static extern Win32IOErrors NetShareEnum( StringBuilder serverName, int level, ref IntPtr bufPtr, uint prefMaxLen, ref int entriesRead, ref int totalEntries, ref int resumeHandle );

        /// <summary>
        /// Asks the enumeration call to allocate a buffer big enough for every entry at once, so no
        /// resume loop is needed.
        /// </summary>
        private const uint MAX_PREFERRED_LENGTH = 0xFFFFFFFF;

        public enum NetError
        {
            NERR_Success = 0,
            NERR_BASE = 2100,
            NERR_UnknownDevDir = (NERR_BASE + 16),
            NERR_DuplicateShare = (NERR_BASE + 18),
            NERR_BufTooSmall = (NERR_BASE + 23)
        }

        public enum SHARE_TYPE : uint
        {
            /// <summary>
            /// Not a Windows share type; it marks the placeholder entry built when enumeration
            /// fails.
            /// </summary>
            Unknown = 42,  // Custom
            STYPE_DISKTREE = 0,
            STYPE_PRINTQ = 1,
            STYPE_DEVICE = 2,
            STYPE_IPC = 3,
            /// <summary>
            /// A high bit combined with a base type for administrative shares, so such shares do
            /// not compare equal to plain STYPE_DISKTREE.
            /// </summary>
            STYPE_SPECIAL = 0x80000000,
        }

        [Flags]
        public enum SharePermissions : uint
        {
            ACCESS_NONE = 0,
            ACCESS_READ = 0x1,
            ACCESS_WRITE = 0x2,
            ACCESS_CREATE = 0x4,
            ACCESS_EXEC = 0x8,
            ACCESS_DELETE = 0x10,
            ACCESS_ATRIB = 0x20,
            ACCESS_PERM = 0x40,
            ACCESS_ALL = 0x7f,

            /// <summary>
            /// A flag bit outside ACCESS_ALL (0x7f), which covers only the seven access bits above.
            /// </summary>
            ACCESS_GROUP = 0x8000
        }

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        public struct SHARE_INFO_1
        {
            public string shi1_netname;
            public SHARE_TYPE shi1_type;
            public string shi1_remark;

            public SHARE_INFO_1( string sharename, SHARE_TYPE sharetype, string remark )
            {
                this.shi1_netname = sharename;
                this.shi1_type = sharetype;
                this.shi1_remark = remark;
            }

            public override string ToString()
            {
                return this.shi1_netname;
            }
        }

        /// <summary>
        /// With CharSet.Auto the layout still holds Unicode pointers because every string field is
        /// marked LPWStr explicitly.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public struct SHARE_INFO_2
        {
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi2_netname;
            public SHARE_TYPE shi2_type;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi2_remark;
            public uint shi2_permissions;
            public uint shi2_max_uses;
            public uint shi2_current_uses;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi2_path;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi2_passwd;

            public SHARE_INFO_2( string sharename, SHARE_TYPE sharetype, string remark )
            {
                this.shi2_netname = sharename;
                this.shi2_type = sharetype;
                this.shi2_remark = remark;

                // The remark passed in is overwritten here, so every value built by this
                // constructor has an empty remark.
                this.shi2_remark = "";
                this.shi2_permissions = 0;
                this.shi2_max_uses = 0;
                this.shi2_current_uses = 0;
                this.shi2_path = "";
                this.shi2_passwd = "";
            }
        }

        /// <summary>
        /// Field order and sizes must match the native level-502 record exactly, since the struct
        /// is copied byte-for-byte into unmanaged memory.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        internal struct SHARE_INFO_502
        {
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi502_netname;
            public SHARE_TYPE shi502_type;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi502_remark;
            public SharePermissions shi502_permissions;
            public int shi502_max_uses;
            public int shi502_current_uses;
            [MarshalAs( UnmanagedType.LPWStr )]
            public string shi502_path;
            public IntPtr shi502_passwd;
            public int shi502_reserved;
            public IntPtr shi502_security_descriptor;
        }

        /// <summary>
        /// Creates a new share on the local server. If the directory to be shared does not exist
        /// or is already shared then an error will result.
        /// </summary>
        /// <param name="serverName">The name of the server on which the path resides.</param>
        /// <param name="sharePath">The absolute path to the directory on the target server.</param>
        /// <param name="shareName">The new share name.</param>
        /// <returns>True if share created, otherwise false.</returns>
        public static bool CreateShare( string serverName, string sharePath, string shareName )
        {
            return WindowsShare.CreateShare( serverName, sharePath, shareName, "" );
        }

        /// <summary>
        /// Creates a new share on the local server. If the directory to be shared does not exist
        /// or is already shared then an error will result.
        /// </summary>
        /// <param name="serverName">The name of the server on which the path resides.</param>
        /// <param name="sharePath">The absolute path to the directory on the target server.</param>
        /// <param name="shareName">The new share name.</param>
        /// <param name="shareDescription">A description for the share.</param>
        /// <returns>True if share created, otherwise false.</returns>
        public static bool CreateShare( string serverName, string sharePath, string shareName, string shareDescription )
        {
            try
            {
                SHARE_INFO_502 si = new SHARE_INFO_502();
                si.shi502_netname = shareName;
                si.shi502_type = WindowsShare.SHARE_TYPE.STYPE_DISKTREE;
                // On share level security this field is ignored, so no access bits are granted
                // here.
                si.shi502_permissions = WindowsShare.SharePermissions.ACCESS_NONE;
                si.shi502_path = sharePath;
                si.shi502_passwd = IntPtr.Zero;
                si.shi502_remark = shareDescription;
                // A maximum use count of -1 means no limit on concurrent connections.
                si.shi502_max_uses = -1;
                // With no security descriptor the share receives the system default permissions.
                si.shi502_security_descriptor = IntPtr.Zero;

                string server = serverName;
                // Bare names get two leading backslashes, so "HOMESERVER" becomes "\\HOMESERVER";
                // an empty name is passed unchanged and targets the local machine.
                if( serverName.Length > 0 && serverName[0] != '\\' )
                {
                    server = "\\\\" + serverName;
                }

                int shareInfoSize = Marshal.SizeOf( si );
                IntPtr shareInfoBytes = Marshal.AllocCoTaskMem( shareInfoSize );
                // The structure is marshalled into unmanaged memory because the native call takes
                // a raw buffer pointer whose layout depends on the level argument.
                Marshal.StructureToPtr( si, shareInfoBytes, false );

                Win32IOErrors result;
                try
                {
                    // Level 502 tells the native call to read the buffer as SHARE_INFO_502.
                    result = NetShareAdd( server, 502, shareInfoBytes, IntPtr.Zero );
                }
                finally
                {
                    // The buffer and the strings copied into it are freed right after the call,
                    // and the native side does not keep them.
                    Marshal.DestroyStructure( shareInfoBytes, typeof( SHARE_INFO_502 ) );
                    Marshal.FreeCoTaskMem( shareInfoBytes );
                }

                if( result != Win32IOErrors.NO_ERROR )
                {
                    if( CustomTrace.TraceError )
                    {
                        CustomTrace.WriteLine( "Failure: WindowsShare.CreateShare( {0}, {1}, {2}, {3} ):\n{4}", serverName, sharePath, shareName,
                            shareDescription, Common.GetError( result ) );
                    }

                    // A native failure, such as a missing directory or a name already in use,
                    // returns false after tracing.
                    return false;
                }
            }
            catch( Exception e )
            {
                if( CustomTrace.TraceError )
                {
                    CustomTrace.WriteLine( "Exception: WindowsShare.CreateShare( {0}, {1}, {2}, {3} ):\n{4}", serverName, sharePath, shareName,
                        shareDescription, e.ToString() );
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes an existing share from the local server.
        /// </summary>
        /// <param name="serverName">The name of the server on which the share resides.</param>
        /// <param name="shareName">The share name to be removed.</param>
        /// <returns>True if the share was removed, otherwise false.</returns>
        public static bool DeleteShare( string serverName, string shareName )
        {
            try
            {
                // Unlike CreateShare, the server name is passed here without adding leading
                // backslashes.
                Win32IOErrors result = NetShareDel( serverName, shareName, 0 );
                if( result != Win32IOErrors.NO_ERROR )
                {
                    if( CustomTrace.TraceError )
                    {
                        CustomTrace.WriteLine( "Failure: WindowsShare.DeleteShare( {0}, {1} ):\n{2}", serverName, shareName,
                            Common.GetError( result ) );
                    }

                    return false;
                }
            }
            catch( Exception e )
            {
                if( CustomTrace.TraceError )
                {
                    CustomTrace.WriteLine( "Exception: WindowsShare.DeleteShare( {0}, {1} ):\n{2}", serverName, shareName, e.ToString() );
                }

                // As in CreateShare, a caught exception means the share was not removed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines if the specified share name exists on the local host.
        /// </summary>
        /// <param name="shareName">The share name to be checked.</param>
        /// <returns>True if the share exists, otherwise false.</returns>
        public static bool ShareExists( string shareName )
        {
            // Share names are matched without regard to case, as the server treats them, against
            // disk share names on this machine only.
            string[] s = WindowsShare.FileShares();
            foreach( string i in s )
            {
                if( string.Equals( i, shareName, StringComparison.OrdinalIgnoreCase ) )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if the specified share name exists on the target host.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="shareName">The share name to be checked.</param>
        /// <returns>True if the share exists, otherwise false.</returns>
        public static bool ShareExists( string serverName, string shareName )
        {
            string[] s = WindowsShare.FileShares( serverName );
            foreach( string i in s )
            {
                if( string.Equals( i, shareName, StringComparison.OrdinalIgnoreCase ) )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Enumerates all of the shares on the specified server.
        /// </summary>
        /// <param name="serverName">The name of the server on which the share resides.</param>
        /// <returns>An array of SHARE_INFO_1 structures.</returns>
        public static SHARE_INFO_1[] EnumNetShares( string serverName )
        {
            List<SHARE_INFO_1> result = new List<SHARE_INFO_1>();

            try
            {
                int entriesRead = 0;
                int totalEntries = 0;
                int resHandle = 0;
                // The stride between entries equals the managed struct size, which must match the
                // native record size for the level requested.
                int shareInfoSize = Marshal.SizeOf( typeof( SHARE_INFO_1 ) );
                IntPtr bufPtr = IntPtr.Zero;

                StringBuilder server = new StringBuilder( serverName );

                // Level 1 fills the buffer with SHARE_INFO_1 records; the level and the struct
                // type must always agree.
                Win32IOErrors ret = NetShareEnum( server, 1, ref bufPtr, MAX_PREFERRED_LENGTH, ref entriesRead, ref totalEntries, ref resHandle );
                if( ret == Win32IOErrors.NO_ERROR )
                {
                    IntPtr currentPtr = bufPtr;

                    try
                    {
                        for( int i = 0; i < entriesRead; i++ )
                        {
                            SHARE_INFO_1 shi1 = (WindowsShare.SHARE_INFO_1)Marshal.PtrToStructure( currentPtr, typeof( SHARE_INFO_1 ) );
                            result.Add( shi1 );
                            // ToInt64 holds any address, in a 32-bit or a 64-bit process.
                            currentPtr = new IntPtr( currentPtr.ToInt64() + shareInfoSize );
                        }
                    }
                    finally
                    {
                        // The native call owns and allocates the buffer, so it must be released with
                        // NetApiBufferFree, not Marshal.
                        NetApiBufferFree( bufPtr );
                    }

                    return result.ToArray();
                }
                else
                {
                    if( CustomTrace.TraceError )
                    {
                        CustomTrace.WriteLine( "Failure: WindowsShare.EnumNetShares( {0} ):\n{1}", serverName, Common.GetError( ret ) );
                    }

                    // On failure the result holds one entry named "ERROR=..." with type Unknown,
                    // so callers see one item instead of an empty array.
                    result.Add( new SHARE_INFO_1( "ERROR=" + Common.GetError( ret ), SHARE_TYPE.Unknown, string.Empty ) );
                    return result.ToArray();
                }
            }
            catch( Exception e )
            {
                if( CustomTrace.TraceError )
                {
                    CustomTrace.WriteLine( "Exception: WindowsShare.EnumNetShares( {0} ):\n{1}", serverName, e.ToString() );
                }
            }

            // An exception returns whatever had been collected before it, possibly an empty array.
            return result.ToArray();
        }

        /// <summary>
        /// Enumerates all of the shares on the specified server.
        /// </summary>
        /// <param name="serverName">The name of the server on which the share resides.</param>
        /// <returns>An array of SHARE_INFO_2 structures.</returns>
        public static SHARE_INFO_2[] EnumNetShares2( string serverName )
        {
            List<SHARE_INFO_2> result = new List<SHARE_INFO_2>();

            try
            {
                int entriesRead = 0;
                int totalEntries = 0;
                int resHandle = 0;
                int shareInfoSize = Marshal.SizeOf( typeof( SHARE_INFO_2 ) );
                IntPtr bufPtr = IntPtr.Zero;

                StringBuilder server = new StringBuilder( serverName );

                // Level 2 entries carry paths and permissions, which need administrative rights on
                // the target server.
                Win32IOErrors ret = NetShareEnum( server, 2, ref bufPtr, MAX_PREFERRED_LENGTH, ref entriesRead, ref totalEntries, ref resHandle );
                if( ret == Win32IOErrors.NO_ERROR )
                {
                    IntPtr currentPtr = bufPtr;

                    try
                    {
                        for( int i = 0; i < entriesRead; i++ )
                        {
                            SHARE_INFO_2 shi2 = (WindowsShare.SHARE_INFO_2)Marshal.PtrToStructure( currentPtr, typeof( SHARE_INFO_2 ) );
                            result.Add( shi2 );
                            currentPtr = new IntPtr( currentPtr.ToInt64() + shareInfoSize );
                        }
                    }
                    finally
                    {
                        NetApiBufferFree( bufPtr );
                    }

                    return result.ToArray();
                }
                else
                {
                    if( CustomTrace.TraceError )
                    {
                        CustomTrace.WriteLine( "Failure: WindowsShare.EnumNetShares( {0} ):\n{1}", serverName, Common.GetError( ret ) );
                    }

                    // The SHARE_INFO_2 constructor discards the remark argument, so the
                    // placeholder carries only the error text as its name.
                    result.Add( new SHARE_INFO_2( "ERROR=" + Common.GetError( ret ), SHARE_TYPE.Unknown, string.Empty ) );
                    return result.ToArray();
                }
            }
            catch( Exception e )
            {
                if( CustomTrace.TraceError )
                {
                    CustomTrace.WriteLine( "Exception: WindowsShare.EnumNetShares2( {0} ):\n{1}", serverName, e.ToString() );
                }
            }

            return result.ToArray();
        }

        public static string[] FileShares()
        {
            return WindowsShare.FileShares( System.Environment.MachineName );
        }

        /// <summary>
        /// Enumerates disk file path shares.
        /// </summary>
        /// <param name="serverName">The name of the server on which the share resides.</param>
        /// <returns>An array of share names that represent file path shares. The returned list excludes
        /// shares that are printers or other device types.</returns>
        public static string[] FileShares( string serverName )
        {
            List<string> result = new List<string>();

            SHARE_INFO_1[] shares = EnumNetShares( serverName );
            foreach( SHARE_INFO_1 i in shares )
            {
                // only examine file paths
                if( i.shi1_type == WindowsShare.SHARE_TYPE.STYPE_DISKTREE )
                {
                    // A failed enumeration's "ERROR=" placeholder has type Unknown and is dropped
                    // here, so a failure looks like no shares at all.
                    result.Add( i.shi1_netname );
                }
            }

            return result.ToArray();
        }
    }
}
