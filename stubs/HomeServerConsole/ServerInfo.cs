// Stand-in for the Home Server Console's client library and the server's SDK: blank common images,
// and the server's domain name and shares.
using System.Configuration;
using System.Drawing;
using HomeServerConsole;

namespace Microsoft.HomeServer.Common.Client
{
    public static class CommonImages
    {
        public static Bitmap SharedFolderIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap SoftwareIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap PublicIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap MusicIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap VideosIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap PhotosIcon32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap GreenIcon32 { get { return new Bitmap(32, 32); } }
        public static Bitmap GrayIcon32 { get { return new Bitmap(32, 32); } }
    }
}

namespace Microsoft.HomeServer.SDK.Interop.v1
{
    public interface IShareInfo
    {
        string Name { get; }
        string Description { get; }
        string Path { get; }
    }

    public interface IWHSInfo
    {
        string GetDomainName();
        IShareInfo[] GetShareInfo();
    }

    public class WHSInfoClass : IWHSInfo
    {
        private class ShareInfo : IShareInfo
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string Path { get; set; }
        }

        /// <summary>The console's DomainName setting, empty where there is none.</summary>
        public string GetDomainName()
        {
            KeyValueConfigurationElement domain = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["DomainName"];
            return domain == null ? "" : domain.Value;
        }

        public IShareInfo[] GetShareInfo()
        {
            string[][] lines = ServerState.ReadShares();
            IShareInfo[] shares = new IShareInfo[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                shares[i] = new ShareInfo { Name = lines[i][0], Description = lines[i][1], Path = lines[i][2] };
            }
            return shares;
        }
    }
}
