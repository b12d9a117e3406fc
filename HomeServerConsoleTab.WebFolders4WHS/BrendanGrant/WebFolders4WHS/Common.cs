using System;
using System.Text;
using Microsoft.HomeServer.SDK.Interop.v1;
using System.Reflection;
using Win32IOErrors = Microsoft.HomeServer.Controls.ConsoleServices.Win32IOErrors;
using NERR = BrendanGrant.WebFolders4WHS.WindowsShare.NetError;

namespace BrendanGrant.WebFolders4WHS
{
	public static class Common
	{
		public static string PrintObject(object o)
		{
			if (o == null)
			{
				return "<null>";
			}
			return PrintObject(o, o.GetType());
		}

		/// <summary>
		/// Lists public instance properties other than indexers, then public fields, one
		/// "name: value" per line; a property getter that throws is not caught and aborts the whole
		/// print.
		/// </summary>
		public static string PrintObject(object o, Type objectType)
		{
			StringBuilder sb = new StringBuilder();

			if (o == null)
			{
				return "<null>";
			}
			if (objectType == null)
			{
				return "<null>";
			}

			PropertyInfo[] properties = objectType.GetProperties(BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.Public);
			foreach (PropertyInfo property in properties)
			{
				// An indexer has no value without its arguments.
				if (property.GetIndexParameters().Length > 0)
					continue;
				object val = property.GetValue(o, null);
				string valAsString = val == null ? "<null>" : val.ToString();
				sb.AppendFormat("{0}: {1}\n", property.Name, valAsString);
			}

			FieldInfo[] fields = objectType.GetFields();
			foreach (FieldInfo field in fields)
			{
				object val = field.GetValue(o);
				string valAsString = val == null ? "<null>" : val.ToString();
				sb.AppendFormat("{0}: {1}\n", field.Name, valAsString);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets the Win32 or NERR error name from a Win32 or NetErr error code.
		/// </summary>
		internal static string GetError(Win32IOErrors error)
		{
			// A code not in Win32IOErrors is cast and tried as a NERR value before falling back to
			// "<Unknown Error>".
			if (Enum.IsDefined(typeof(Win32IOErrors), error))
				return error.ToString();
			else if (Enum.IsDefined(typeof(NERR), (NERR)error))
				return ((NERR)error).ToString();
			return "<Unknown Error>";
		}

		/// <summary>
		/// Gets the HomeServer URL to display in opened Web Folder links.
		/// If the domain was set in the console, it is used, otherwise it uses the server name.
		/// </summary>
		public static string GetUrl()
		{
			IWHSInfo whs = new WHSInfoClass();

			string serverName = whs.GetDomainName();
			if (serverName == null || serverName == "")
			{
				serverName = Environment.MachineName;
			}
			if (!serverName.StartsWith("https://"))
			{
				serverName = "https://" + serverName;
			}
			if (!serverName.EndsWith("/"))
			{
				serverName += "/";
			}
			return serverName;
		}
	}
}
