/*
 * Holds one link's name, comment, share name and online flag, set once by the constructor since
 * every property is read-only. None is a single shared empty instance.
 */
namespace BrendanGrant.WebFolders4WHS
{
	public class LinkInfo
	{
		private string linkName;
		private string comment;
		private string shareName;
		private bool online;

		public string LinkName
		{
			get { return linkName; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public string ShareName
		{
			get { return shareName; }
		}

		public bool Online
		{
			get { return online; }
		}

		public static LinkInfo None = new LinkInfo();

		private LinkInfo()
		{
		}

		public LinkInfo(string linkName, string comment, string shareName, bool online)
		{
			this.linkName = linkName;
			this.comment = comment;
			this.shareName = shareName;
			this.online = online;
		}

		public override string ToString()
		{
			if (object.ReferenceEquals(this, None))
			{
				return "<none>";
			}
			return string.Format("{0}, {1}, {2}, {3}",
				this.linkName,
				this.comment,
				this.shareName,
				this.online);
		}
	}
}
