using Microsoft.Win32;

namespace BrendanGrant.WebFolders4WHS
{
    /// <summary>
    /// Provides an abstract base class for all derived strongly-typed settings classes.
    /// </summary>
    public abstract class SettingsBase
    {
        /// <summary>
        /// Stores the root for settings.
        /// </summary>
        protected static readonly RegistryKey settingsRoot = Registry.LocalMachine;

        private string companyName = "Sample Vendor";
        private string settingsKey = "Settings";

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsBase"/> class.
        /// </summary>
        protected SettingsBase()
        {
        }
        
        /// <summary>
        /// Gets or sets the settings key.
        /// </summary>
        /// <value>The settings key.</value>
        public virtual string SettingsKey
        {
            get
            {
                return this.settingsKey;
            }
            set
            {
                this.settingsKey = value;
            }
        }

        /// <summary>
        /// Gets a value from the registry.
        /// </summary>
        /// <param name="keyName">The key to retreive the value from.</param>
        /// <returns>The <see cref="System.Object"/> retreived from the registry, otherwise null.</returns>
        protected object GetValue( string keyName )
        {
            // Every value lives under HKLM\Software\<company>\WebFolders4WHS\<SettingsKey>;
            // changing SettingsKey moves all later reads and writes.
            using( RegistryKey rk = settingsRoot.OpenSubKey( @"Software\" + this.companyName + @"\WebFolders4WHS\" + this.settingsKey ) )
            {
                // A missing key is not an error; the caller gets null and applies its own default.
                if( rk != null )
                {
                    return rk.GetValue( keyName );
                }
            }

            return null;
        }

        /// <summary>
        /// Sets a value in the registry.
        /// </summary>
        /// <param name="keyName">The key to store the value in.</param>
        /// <param name="value">The value of the setting to store.</param>
        protected void SetValue( string keyName, string value )
        {
            // Writing to HKEY_LOCAL_MACHINE requires administrative rights, or opening or creating
            // the key fails with an exception.
            RegistryKey rk = settingsRoot.OpenSubKey( @"Software\" + this.companyName + @"\WebFolders4WHS\" + this.settingsKey, true );
            if( rk == null )
            {
                // CreateSubKey builds any missing parent keys in the path as well.
                rk = settingsRoot.CreateSubKey( @"Software\" + this.companyName + @"\WebFolders4WHS\" + this.settingsKey );
            }

            rk.SetValue( keyName, value );
            // Flush forces the value to disk before the key closes, so a later restore can read it
            // even after an abrupt stop.
            rk.Flush();
            rk.Close();
        }

        /// <summary>
        /// Internal helper function that attempts to convert the specified object to a boolean value.
        /// </summary>
        protected bool ParseBool( object o )
        {
            // Missing values read as false, so an unset flag and a stored false cannot be told
            // apart.
            if( o == null )
            {
                return false;
            }

            bool b;
            // Values are written as bool.ToString(), such as "True"; any other text also falls
            // back to false.
            if( bool.TryParse( o.ToString(), out b ) )
            {
                return b;
            }

            return false;
        }
    }
}
