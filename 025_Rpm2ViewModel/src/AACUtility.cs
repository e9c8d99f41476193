/*
 * A lazily created single instance of this class answers licence questions for the view models. On
 * construction it calls InitialiseAAC and, unless IsFromPersComp is set, subscribes to licence and
 * P25 network change events, so that later changes re-run InitialiseAAC and are passed on through
 * LicensesChanged. The methods ending in InModel take the hexadecimal address and system ID
 * strings used in the model, parse them into numbers and forward them to the numeric checks. The
 * remaining properties hold licence details and flags and are excluded from YAML serialization.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices.ComTypes;
using System.Globalization;

using static Jalvelin.AAC.AacClientComponent;

using RPM2_Utilities;

using RPM2_Model;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
   public partial class AACUtility : IAACUtility
    {
        #region Methods
        /// <summary>
        /// Private, so callers reach the object only through Instance. Any exception is logged
        /// rather than rethrown, so Instance still returns an object. If InitialiseAAC throws,
        /// _IsPersEditable and _securityKeys are not set, and SecurityKeys stays null.
        /// </summary>
        private AACUtility()
        {
            _licenseType = -1;
            Exception anExp = null;
            try
            {
				if (!PersonalityDistributor.IsFromPersComp)
                {
                    // Licence changes and P25 network changes both go to one handler, so either
                    // kind re-runs InitialiseAAC.
                    aacLicenseMgrFactory.CreateLicenseManager().LicensesChanged += licenseManager_LicensesChanged;
                    aacLicenseMgrFactory.CreateLicenseManager().P25NetworksChanged += licenseManager_LicensesChanged;
                }
                InitialiseAAC();
                _IsPersEditable = false;
                _securityKeys = new ObservableCollection<AACSecurityKey>();
            }
            catch (Exception exp)
            {
                anExp = exp;
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, anExp, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }

        void licenseManager_LicensesChanged(object sender, EventArgs e)
        {
            // Runs before LicensesChanged is raised, so subscribers that query this object see the
            // refreshed licence state.
            InitialiseAAC();
            // Copying the delegate to a local means a subscriber removed between the null test and
            // the call cannot cause a null call.
            EventHandler handler = this.LicensesChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public bool IsWritePersRestricted()
        {
            AACComponent.IAacLicenseManager lMgr = aacLicenseMgrFactory.CreateLicenseManager();
            return lMgr.IsWritePersonalityRestricted;
        }
        /// <summary>
        /// Returns true without checking when either addr or sysId is empty. Example: addr "1A",
        /// sysId "2F" and unitID "100" become 26, 47 and 100.
        /// </summary>
        public virtual bool IsUnitIDValidInModel(string addr, string sysId, string unitID)
        {
            bool isValidUnitID = true;
            if ((!string.IsNullOrEmpty(addr)) && (!string.IsNullOrEmpty(sysId)))
            {
                uint localUnitId = (uint)Convert.ToDouble(unitID);
				uint uAddr = 0;
				// If the text is not valid hexadecimal, or does not fit the type, TryParse leaves
				// 0 and the check goes ahead with that value.
				UInt32.TryParse(addr, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uAddr);
				UInt16 uSysID = 0;
				UInt16.TryParse(sysId, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uSysID);
                isValidUnitID = IsUnitIDValid(uAddr, uSysID, localUnitId);
            }
            return isValidUnitID;
        }
        /// <summary>
        /// Returns null, not a range text, when either addr or sysId is empty, so callers must
        /// handle null.
        /// </summary>
        public virtual string GetUnitIDRangeInModel(string addr, string sysId)
        {
            if ((!string.IsNullOrEmpty(addr)) && (!string.IsNullOrEmpty(sysId)))
            {
				uint uAddr = 0;
				UInt32.TryParse(addr, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uAddr);
				UInt16 uSysID = 0;
				UInt16.TryParse(sysId, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uSysID);
                return GetUnitIDRange(uAddr, uSysID);
            }
            return null;
        }
        /// <summary>
        /// An empty WACN or system ID counts as valid. The group ID is passed on as an int without
        /// any range check here.
        /// </summary>
        public virtual bool IsTalkGroupIdValidInModel(string dwWACN, string SystemID, int grpId)
        {
            if ((!string.IsNullOrEmpty(dwWACN)) && (!string.IsNullOrEmpty(SystemID)))
            {
                UInt32 uWACN = 0;
                UInt32.TryParse(dwWACN, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uWACN);
                UInt16 uSysID = 0;
                UInt16.TryParse(SystemID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uSysID);
                return IsTalkGroupIdValid(uWACN, uSysID, grpId);
            }
            return true;
        }
        /// <summary>
        /// Parses its inputs like IsTalkGroupIdValidInModel, but returns null when either string is
        /// empty.
        /// </summary>
        public virtual string GetTalkGroupIdRangeInModel(string dwWACN, string SystemID)
        {
            if ((!string.IsNullOrEmpty(dwWACN)) && (!string.IsNullOrEmpty(SystemID)))
            {
                UInt32 uWACN = 0;
                UInt32.TryParse(dwWACN, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uWACN);
                UInt16 uSysID = 0;
                UInt16.TryParse(SystemID, NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out uSysID);
                return GetTalkGroupIdRange(uWACN, uSysID);
            }
            return null;
        }

        public virtual bool CheckP25NetworkPrivilegeModel(string addr, string sysId, int privilege)
        {
            // The int is cast directly to P25NetworkPrivilege, so any value that is not a member
            // passes through unchecked. The strings are passed on without parsing.
            return CheckP25NetworkPrivilege(addr, sysId, (P25NetworkPrivilege)privilege);
        }
        #endregion Methods

        #region Properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual bool IsWildCardLicenseExist
        {
            get { return this._IsWildCardLicenseExist; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPersEditable
        {
            get { return this._IsPersEditable; }
            set { this._IsPersEditable = value; }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<string> AACWacnList
        {
            get { return _aacWacnList; }
        }
        /// <summary>
        /// Set by the constructor to an empty collection.
        /// </summary>
        public ObservableCollection<AACSecurityKey> SecurityKeys
        {
            get { return _securityKeys; }
            set
            {
                // Only replacing the whole collection raises SecurityKeysChanged. Adding or
                // removing items does not.
                _securityKeys = value;
                EventHandler handler = this.SecurityKeysChanged;
                if (handler != null)
                {
                    // Subscribers get a null sender and null event arguments, so they must read
                    // SecurityKeys themselves.
                    handler(null, null);
                }
            }
        }
        #endregion Properties

        #region Fields
        private bool _IsWildCardLicenseExist;
        private bool _IsPersEditable;
        private IntPtr _hLibAACProxy = IntPtr.Zero;
        private ObservableCollection<string> _aacWacnList;
        private ObservableCollection<AACSecurityKey> _securityKeys;
        /// <summary>
        /// Holds the one shared instance. Instance creates it on the first read.
        /// </summary>
        private static AACUtility instance = null;
        /// <summary>
        /// Holds -1 until a caller sets LicenseType.
        /// </summary>
        private int _licenseType;
        private string _licenseProgId;
        private string _licenseId;
        private string _licenseName;
        private bool _PersonalityLockOut;
        #endregion Fields


        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler LicensesChanged;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual event EventHandler SecurityKeysChanged;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public static AACUtility Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AACUtility();
                }
                return instance;
            }
        }

        #region Licensing-BackWards Compatibility

        /// <summary>
        /// This property and the four that follow only store and return their values, with no
        /// validation and no change events.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual int LicenseType
        {
            get
            {
                return _licenseType;
            }
            set
            {
                _licenseType = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual string LicenseProgId
        {
            get
            {
                return _licenseProgId;
            }
            set
            {
                _licenseProgId = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual string LicenseId
        {
            get
            {
                return _licenseId;
            }
            set
            {
                _licenseId = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual string LicenseName
        {
            get
            {
                return _licenseName;
            }
            set
            {
                _licenseName = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual bool PersonalityLockOut
        {
            get
            {
                return _PersonalityLockOut;
            }
            set
            {
                _PersonalityLockOut = value;
            }
        }

        #endregion
	}
}
