// Settings of the RPM2 program (designer-style, user scope), with the defaults its callers imply:
// the preference folders under C:\RPM2, the first radio entry seeded at start-up, the option switches
// of the preferences dialog, and the window placement that UserSettings saves and restores.
namespace RPM2_View.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// SettingsBase.Synchronized flags the instance it is given and hands that same object
        /// back, so the cast holds and reads and writes of the one shared instance are serialized
        /// across threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// All callers share this instance, so a value set through Default is seen everywhere at
        /// once, but it stays in memory until Save is called on it.
        /// </summary>
        public static Settings Default => defaultInstance;

        /// <summary>
        /// The string passed to the indexer is the key the value is stored under, and it must match
        /// the property name; renaming only one of them breaks the lookup for that setting. A fresh
        /// user store returns the default text converted to the property type, so this reads as
        /// true.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"True")]
        public bool IsUpgradeRequired { get => (bool)this["IsUpgradeRequired"]; set => this["IsUpgradeRequired"] = value; }

        /// <summary>
        /// Each folder setting from here through AudioAndConfigDir holds a plain path string. The
        /// default is returned until the user store holds another value, and nothing here checks
        /// that the folder exists or creates it.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\Personalities")]
        public string PersonalityDir { get => (string)this["PersonalityDir"]; set => this["PersonalityDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\UserProfiles")]
        public string UserProfileDir { get => (string)this["UserProfileDir"]; set => this["UserProfileDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\GlobalSets")]
        public string GlobalSetsDir { get => (string)this["GlobalSetsDir"]; set => this["GlobalSetsDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\Export")]
        public string ExportDir { get => (string)this["ExportDir"]; set => this["ExportDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\Backup")]
        public string BackupDir { get => (string)this["BackupDir"]; set => this["BackupDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\Maintenance")]
        public string MaintenanceDir { get => (string)this["MaintenanceDir"]; set => this["MaintenanceDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\RadioFirmware")]
        public string RadioFirmwareDir { get => (string)this["RadioFirmwareDir"]; set => this["RadioFirmwareDir"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"C:\RPM2\AudioAndConfig")]
        public string AudioAndConfigDir { get => (string)this["AudioAndConfigDir"]; set => this["AudioAndConfigDir"] = value; }

        /// <summary>
        /// No DefaultSettingValue is given for this collection or for the two after it, so each
        /// reads as null until a collection is assigned. A caller must create one before adding to
        /// it.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection DefaultRadioTypes { get => (global::System.Collections.Specialized.StringCollection)this["DefaultRadioTypes"]; set => this["DefaultRadioTypes"] = value; }

        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection DefaultRadioID { get => (global::System.Collections.Specialized.StringCollection)this["DefaultRadioID"]; set => this["DefaultRadioID"] = value; }

        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection DefaultBandSplits { get => (global::System.Collections.Specialized.StringCollection)this["DefaultBandSplits"]; set => this["DefaultBandSplits"] = value; }

        /// <summary>
        /// This is stored as an int parsed from the default text "0". The lower-case first letter
        /// is part of the key and has to stay as written.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"0")]
        public int defaultEnabledID { get => (int)this["defaultEnabledID"]; set => this["defaultEnabledID"] = value; }

        /// <summary>
        /// This is held as a string even though its default text looks numeric, so any comparison
        /// with a number needs the caller to parse it first.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"135")]
        public string VirtualRadioType { get => (string)this["VirtualRadioType"]; set => this["VirtualRadioType"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"DSR")]
        public string MeeralFrequency { get => (string)this["MeeralFrequency"]; set => this["MeeralFrequency"] = value; }

        /// <summary>
        /// This is an int rather than a bool, so any whole number can be stored; the default is
        /// zero.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"0")]
        public int UseMimicRadio { get => (int)this["UseMimicRadio"]; set => this["UseMimicRadio"] = value; }

        /// <summary>
        /// The option switches from here through COMDiscovery are independent bools. Only
        /// ShowDeleteConfirmation and COMDiscovery start as True.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool TrackDirSession { get => (bool)this["TrackDirSession"]; set => this["TrackDirSession"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool CalculatePersonalitySize { get => (bool)this["CalculatePersonalitySize"]; set => this["CalculatePersonalitySize"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool UseNPSPAC { get => (bool)this["UseNPSPAC"]; set => this["UseNPSPAC"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"True")]
        public bool ShowDeleteConfirmation { get => (bool)this["ShowDeleteConfirmation"]; set => this["ShowDeleteConfirmation"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool EnableFileBackup { get => (bool)this["EnableFileBackup"]; set => this["EnableFileBackup"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool EnableSC5Files { get => (bool)this["EnableSC5Files"]; set => this["EnableSC5Files"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool SaveBinaryFiles { get => (bool)this["SaveBinaryFiles"]; set => this["SaveBinaryFiles"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool PlaySound { get => (bool)this["PlaySound"]; set => this["PlaySound"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool EnableWIFI { get => (bool)this["EnableWIFI"]; set => this["EnableWIFI"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"True")]
        public bool COMDiscovery { get => (bool)this["COMDiscovery"]; set => this["COMDiscovery"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"")]
        public string SSID { get => (string)this["SSID"]; set => this["SSID"] = value; }

        /// <summary>
        /// The choice is kept as display text, so a caller comparing against it must match the
        /// stored text exactly, spaces included. DefaultConnectionType below works the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"After Read and Write")]
        public string ExitProgMode { get => (string)this["ExitProgMode"]; set => this["ExitProgMode"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"USB")]
        public string DefaultConnectionType { get => (string)this["DefaultConnectionType"]; set => this["DefaultConnectionType"] = value; }

        /// <summary>
        /// IsRangeNew and IsRangeOld are two separate bools with opposite defaults. Nothing here
        /// stops both from being true or both false, so a caller that treats them as a pair must
        /// set both.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"True")]
        public bool IsRangeNew { get => (bool)this["IsRangeNew"]; set => this["IsRangeNew"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool IsRangeOld { get => (bool)this["IsRangeOld"]; set => this["IsRangeOld"] = value; }

        /// <summary>
        /// Like the default radio lists, the two recent-file lists have no default and read as null
        /// until assigned. Their order and length are whatever the caller stores.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection RecentPersFiles { get => (global::System.Collections.Specialized.StringCollection)this["RecentPersFiles"]; set => this["RecentPersFiles"] = value; }

        [global::System.Configuration.UserScopedSetting]
        public global::System.Collections.Specialized.StringCollection RecentCodeFiles { get => (global::System.Collections.Specialized.StringCollection)this["RecentCodeFiles"]; set => this["RecentCodeFiles"] = value; }

        /// <summary>
        /// The enum is read from its member name, so "Normal" becomes WindowState.Normal on first
        /// read, and a saved value is written back by name.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"Normal")]
        public global::System.Windows.WindowState State { get => (global::System.Windows.WindowState)this["State"]; set => this["State"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool StateofStatusPanel { get => (bool)this["StateofStatusPanel"]; set => this["StateofStatusPanel"] = value; }

        /// <summary>
        /// Point defaults go through the Point converter, so "0,0" becomes the origin.
        /// WindowLocation below is read the same way.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"0,0")]
        public global::System.Windows.Point SplashStartPosition { get => (global::System.Windows.Point)this["SplashStartPosition"]; set => this["SplashStartPosition"] = value; }

        /// <summary>
        /// DetailedGridView, ListGridView and SystemsGridView are independent bools. With the
        /// defaults only ListGridView is True, and nothing here keeps exactly one of them set once
        /// a caller changes them.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool DetailedGridView { get => (bool)this["DetailedGridView"]; set => this["DetailedGridView"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"True")]
        public bool ListGridView { get => (bool)this["ListGridView"]; set => this["ListGridView"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"False")]
        public bool SystemsGridView { get => (bool)this["SystemsGridView"]; set => this["SystemsGridView"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"0")]
        public int RPMProcessID { get => (int)this["RPMProcessID"]; set => this["RPMProcessID"] = value; }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"0,0")]
        public global::System.Windows.Point WindowLocation { get => (global::System.Windows.Point)this["WindowLocation"]; set => this["WindowLocation"] = value; }

        /// <summary>
        /// "1000,500" is parsed as width 1000 and height 500. A negative width or height in the
        /// store makes the Size conversion fail.
        /// </summary>
        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue(@"1000,500")]
        public global::System.Windows.Size WindowSize { get => (global::System.Windows.Size)this["WindowSize"]; set => this["WindowSize"] = value; }
    }
}
