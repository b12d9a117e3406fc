/*
 * Strongly typed access to four stored values, kept in the registry through SettingsBase under the
 * "OriginalSettings" key. A shared Instance is provided. Boolean values are written as their
 * ToString form ("True"/"False") and read back with ParseBool. A missing or unparsable value
 * therefore reads as false.
 */
namespace BrendanGrant.WebFolders4WHS
{
    public class OriginalSettings : SettingsBase
    {
        public static OriginalSettings Instance = new OriginalSettings();
        
        public OriginalSettings()
        {
            // GetValue and SetValue build their registry path from this key, so all four values
            // share one subkey.
            this.SettingsKey = "OriginalSettings";
        }

        public bool DfsServerState
        {
            get
            {
                object o = this.GetValue( "DfsServerState" );
                return this.ParseBool(o);
            }
            set
            {
                this.SetValue( "DfsServerState", value.ToString() );
            }
        }

        public bool WebDavInstalled
        {
            get
            {
                object o = this.GetValue( "WebDavInstalled" );
                return this.ParseBool(o);
            }
            set
            {
                this.SetValue( "WebDavInstalled", value.ToString() );
            }
        }

        public string DfsRoot
        {
            get
            {
                object o = this.GetValue( "DfsRoot" );
                if( o != null )
                {
                    return o.ToString();
                }
                // A missing value reads as "" rather than null.
                return "";
            }
            set
            {
                this.SetValue( "DfsRoot", value );
            }
        }

        public bool LeaveDfsRoot
        {
            get
            {
                object o = this.GetValue( "LeaveDfsRoot" );
                return ParseBool( o );
             }
             set
             {
                 this.SetValue( "LeaveDfsRoot", value.ToString() );
             }
        }
    }
}
