/*
 * Per-user settings reached through the single Default instance; each property reads and writes
 * the value stored under its own name, so each string key must match its property name exactly.
 * Window width, height, top and left default to 0, the window state to Normal and UpgradeAttempted
 * to False.
 */
namespace AACAdmin.Properties
{
    /// <summary>
    /// User settings of AAC Admin: the main window placement, and whether the settings of an
    /// earlier version have been upgraded.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that settings access from several threads is
        /// serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScopedSetting makes each Windows user keep a separate value that can be changed and
        /// saved at run time.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool UpgradeAttempted
        {
            // The indexer returns object; the cast unboxes the stored bool and throws if the key
            // holds another type.
            get { return (bool)this["UpgradeAttempted"]; }
            set { this["UpgradeAttempted"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowWidth
        {
            get { return (double)this["WindowWidth"]; }
            set { this["WindowWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowHeight
        {
            get { return (double)this["WindowHeight"]; }
            set { this["WindowHeight"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowTop
        {
            get { return (double)this["WindowTop"]; }
            set { this["WindowTop"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double WindowLeft
        {
            get { return (double)this["WindowLeft"]; }
            set { this["WindowLeft"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Normal")]
        public global::System.Windows.WindowState WindowState
        {
            get { return (global::System.Windows.WindowState)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }
    }
}
