/*
 * Defines enumerations for time-protocol header fields, and a proxy configuration that lives in
 * memory and is saved to the per-user application registry key. ProxySettings holds seven values
 * in private fields exposed through plain properties. SaveSettings writes every field to the
 * registry, and LoadSettings reads them back, using defaults where a value is absent. Both methods
 * return false on failure instead of throwing, so callers must check the result. ISettings
 * declares the same members, so callers can work with the configuration without depending on the
 * concrete class.
 */
namespace AtomicTimeSynchronizer
{
    #region enums

    /// <summary>
    /// Stratum field tells us where the received time is coming from
    /// </summary>
    public enum _Stratum
    {
        /// <summary>
        /// unspecified or unavailable
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// primary reference (radio or satellite)
        /// </summary>
        PrimaryReference = 1,

        /// <summary>
        /// secondary reference (via NTP or SNTP)
        /// </summary>
        SecondaryReference = 2,

        /// <summary>
        /// reserved
        /// </summary>
        Reserved = 3
    }

    /// <summary>
    /// Leap indicator
    /// </summary>
    public enum _LeapIndicator
    {
        /// <summary>
        /// no warning
        /// </summary>
        NoWarning,

        /// <summary>
        /// last minute has 61 seconds
        /// </summary>
        LastMinute61,

        /// <summary>
        /// last minute has 59 seconds
        /// </summary>
        LastMinute59,

        /// <summary>
        /// alarm condition (clock not synchronized)
        /// </summary>
        Alarm
    }

    /// <summary>
    /// Modes: Client, Server, Symmetric Active/Passive etc.
    /// </summary>
    public enum _Mode
    {
        /// <summary>
        /// symmetric active
        /// </summary>
        SymmetricActive,

        /// <summary>
        /// symmetric passive
        /// </summary>
        SymmetricPassive,

        /// <summary>
        /// client
        /// </summary>
        Client,

        /// <summary>
        /// server
        /// </summary>
        Server,

        /// <summary>
        /// broadcast
        /// </summary>
        Broadcast,

        /// <summary>
        /// unknown mode
        /// </summary>
        Unknown
    }

    #endregion

    #region Settings ProxySettings

    /// <summary>
    /// The properties do no validation. ProxyPort accepts any int, including zero or negative
    /// values, and the string fields stay null until a setter or LoadSettings assigns them.
    /// </summary>
    public class ProxySettings : ISettings
    {
        private int proxyPort;
        private string userName;
        private string password;
        private string domain;
        private string proxyServer;
        private bool rememberSettings;
        private bool useProxy;

        public int ProxyPort
        {
            get
            {
                return proxyPort;
            }

            set
            {
                proxyPort = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                userName = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
            }
        }

        public string Domain
        {
            get
            {
                return domain;
            }

            set
            {
                domain = value;
            }
        }

        public string ProxyServer
        {
            get
            {
                return proxyServer;
            }

            set
            {
                proxyServer = value;
            }
        }

        public bool UseProxy
        {
            get
            {
                return useProxy;
            }

            set
            {
                useProxy = value;
            }
        }

        public bool RememberSettings
        {
            get
            {
                return rememberSettings;
            }

            set
            {
                rememberSettings = value;
            }
        }

        /// <summary>
        /// Values are written one at a time in the order shown. If a write throws, for example
        /// because a string field is still null (RegistryKey.SetValue rejects null), the exception
        /// is swallowed and false is returned. Values written before the failure stay in the
        /// registry.
        /// </summary>
        public bool SaveSettings()
        {
            try
            {
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("ProxyServer", proxyServer);
                // proxyPort is stored as an integer registry value, which is what the (int) cast
                // in LoadSettings expects to read back.
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("ProxyPort", proxyPort);
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("UserName", userName);
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("Password", password);
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("Domain", domain);
                // A bool is not a native registry type, so it is stored as its string form, "True"
                // or "False". LoadSettings turns it back into a bool with Convert.ToBoolean.
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("UseProxy", useProxy);
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("RememberSettings", rememberSettings);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Each value is read with a default for when the name is missing: empty strings, port 0,
        /// and false for both flags. A user with nothing saved therefore gets a configuration with
        /// the proxy turned off. Fields are assigned in order, so if a cast or conversion throws
        /// partway, earlier fields already hold new values, later ones keep their old values, and
        /// false is returned.
        /// </summary>
        public bool LoadSettings()
        {

            try
            {
                proxyServer = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("ProxyServer", "");
                // The direct cast throws InvalidCastException if the stored value is not an
                // integer, for example a string written some other way. The catch below turns that
                // into a false result.
                proxyPort = (int)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("ProxyPort", 0);
                userName = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("UserName", "");
                password = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("Password", "");
                domain = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("Domain", "");
                // Convert.ToBoolean accepts both the stored strings "True" and "False" and the
                // bool default false, so it handles a missing name as well as a saved value.
                useProxy = System.Convert.ToBoolean(System.Windows.Forms.Application.UserAppDataRegistry.GetValue("UseProxy",
                    false));
                rememberSettings = System.Convert.ToBoolean(
                    System.Windows.Forms.Application.UserAppDataRegistry.GetValue("RememberSettings", false));

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }        
    }
    
    #endregion settings ProxySettings

    #region settings interface
    /// <summary>
    /// Lets code load, edit and save proxy settings through an abstraction. ProxySettings is the
    /// implementation shown, and it persists through the registry.
    /// </summary>
    public interface ISettings
    {
        string Domain { get; set; }
        bool LoadSettings();
        string Password { get; set; }
        int ProxyPort { get; set; }
        string ProxyServer { get; set; }
        bool SaveSettings();
        bool UseProxy { get; set; }
        string UserName { get; set; }
        bool RememberSettings { get; set; }
    }
    #endregion settings interface
}
