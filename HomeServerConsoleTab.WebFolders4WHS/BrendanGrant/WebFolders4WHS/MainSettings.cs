/*
 * Typed wrappers over the SettingsBase GetValue/SetValue store, used through the shared Instance.
 * Booleans are saved as their ToString text and read back through ParseBool. The created-link list
 * is kept as one comma-joined string, which AddLink and RemoveLink rebuild in full.
 */
using System;
using System.Collections.Generic;

namespace BrendanGrant.WebFolders4WHS
{
	public class MainSettings : SettingsBase
	{
		public static MainSettings Instance = new MainSettings();

		/// <summary>
		/// The Web Folder selected by the user
		/// </summary>
		public string WebFolder
		{
			get
			{
				object o = GetValue("WebFolder");
				// A missing value reads as an empty string, not null.
				if (o != null)
					return o.ToString();
				else
					return "";
			}
			set
			{
				SetValue("WebFolder", value.ToString());
			}
		}


		/// <summary>
		/// Whether the setup has been run
		/// </summary>
		public bool HasBeenSetup
		{
			get
			{
				object o = GetValue("HasBeenSetup");
				return ParseBool(o);
			}
			set
			{
				SetValue("HasBeenSetup", value.ToString());
			}
		}

		public bool WarningAgreedTo
		{
			get
			{
				object o = GetValue("WarningAgreedTo");
				return ParseBool(o);
			}
			set
			{
				SetValue("WarningAgreedTo", value.ToString());
			}
		}

		public bool MainSetupNoticeDisplayed
		{
			get
			{
				object o = GetValue("MainSetupNoticeDisplayed");
				return ParseBool(o);
			}
			set
			{
				SetValue("MainSetupNoticeDisplayed", value.ToString());
			}

		}

		public string[] CreatedLinks
		{
			get
			{
				object o = GetValue("CreatedLinks");
				// A missing or empty value gives an empty array; otherwise the text is split on
				// commas, so "a,b" gives {"a","b"}.
				if (o != null && o.ToString() != "")
				{
					string s = o.ToString();
					return s.Split(',');
				}
				else
				{
					return new string[] { };
				}
			}
		}

		public void AddLink(string linkName)
		{
			List<string> links = new List<string>();
			links.AddRange(CreatedLinks);
			// Adding a name already present leaves the list unchanged.
			if (!links.Contains(linkName))
				links.Add(linkName);
			// Trim(',') strips a stray leading or trailing comma, such as the one an empty name
			// would leave.
			SetValue("CreatedLinks", String.Join(",", links.ToArray()).Trim(','));
		}

		public void RemoveLink(string linkName)
		{
			List<string> links = new List<string>();
			links.AddRange(CreatedLinks);
			// Remove drops only the first matching entry.
			if (links.Contains(linkName))
				links.Remove(linkName);

			SetValue("CreatedLinks", String.Join(",", links.ToArray()).Trim(','));
		}
	}
}
