/*
 * Holds a WAN's name, its WACN as a hex string and a lockout selection flag, and reports whether
 * that WACN is licensed here. It checks the WACN against the shared
 * AACUtility.Instance.AACWacnList.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Top 2 Level implementation of P25Lockout items.
    /// A lockout item will be composed of a WAN item and its P25Systems.
    /// </summary>
    public class P25WANLockoutItem
    {
        private string _wanName;
        private Boolean _selected;
        private string _wacnHex;

        public P25WANLockoutItem(string name, string wacn, Boolean selected)
        {
            _wanName = name;
            _wacnHex = wacn;
            // _selected starts false, so after this check the field always equals selected.
            if (_selected != selected)
                _selected = selected;
        }

        /// <summary>
        /// WACNHex stays null until it is set.
        /// </summary>
        public P25WANLockoutItem(string name, Boolean selected)
        {
            _wanName = name;
            if (_selected != selected)
                _selected = selected;
        }

        [DefaultValue(false)]
        public Boolean IsSelectedForLockout
        {
            get { return _selected; }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                }
            }
        }

        public string P25WANName
        {
            get { return _wanName; }
            set { _wanName = value; }
        }

        public string WACNHex
        {
            get { return _wacnHex; }
            set { _wacnHex = value; }
        }

        public Boolean IsLicensedOnThisMachine
        {
            get
            {
                // A "*" entry licenses every WACN, and the list is returned before _wacnHex is
                // parsed.
                if (AACUtility.Instance.AACWacnList.Contains("*"))
                    return true;

                // Both sides are parsed as hex, so case, leading zeros and surrounding spaces
                // don't matter: "0BEE" and " bee" both give 3054. A non-hex entry throws
                // FormatException.
                var serialNumberInt = Convert.ToInt64(_wacnHex.Trim(), 16);
                foreach (var wacnInfo in AACUtility.Instance.AACWacnList)
                {
                    var serial = Convert.ToInt64(wacnInfo.Trim(), 16);
                    if (serial == serialNumberInt)
                        return true;
                }
                return false;
            }
        }
    }
}
