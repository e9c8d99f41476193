/*
 * Holds the identifiers of one network entry as seven strings: WACN, system id, privilege, unit
 * id, talk group id, trunk set and iden set. Each setter stores its value unchanged, with no
 * trimming or range check. It then raises a change notification under the property's own name so
 * bound views refresh. The empty constructor leaves every field null until a caller assigns it.
 */
#region "USING"
using System.ComponentModel.Composition;
using System.Reflection;

#endregion

namespace RPM2_ViewModel
{
    /// <summary>
    /// MEF exports the class under its own type, so importers ask for AACP25Network itself rather
    /// than for the ErrorModelBase base.
    /// </summary>
    [Export(typeof(AACP25Network))]
    [DefaultMember("Item")]
    public class AACP25Network : ErrorModelBase
    {
        #region "PARTCL"

        /// <summary>
        /// Backing fields for the seven properties below; assigning them directly skips the change
        /// notification.
        /// </summary>
        private string _wacn;
        private string _systemId;
        private string _privilege;
        private string _unitId;
        private string _talkGrpID;
        private string _trunkSet;
        private string _idenSet;

        #endregion

        public AACP25Network()
        {
        }

        #region "WACN"

        public string WACN
        {
            get { return _wacn; }
            set
            {
                _wacn = value;
                // The notification string must match the property name exactly, or bound views
                // will not refresh.
                NotifyOfPropertyChange("WACN");
            }
        }

        #endregion

        #region "SYS ID"

        public string SystemId
        {
            get { return _systemId; }
            set
            {
                _systemId = value;
                NotifyOfPropertyChange("SystemId");
            }
        }

        #endregion

        #region "PRIV"

        public string Privilege
        {
            get { return _privilege; }
            set
            {
                _privilege = value;
                NotifyOfPropertyChange("Privilege");
            }
        }

        #endregion

        #region "UNIT ID"

        public string UnitId
        {
            get { return _unitId; }
            set
            {
                _unitId = value;
                NotifyOfPropertyChange("UnitId");
            }
        }

        #endregion

        #region "TG ID"

        public string TalkGrpID
        {
            get { return _talkGrpID; }
            set
            {
                _talkGrpID = value;
                NotifyOfPropertyChange("TalkGrpID");
            }
        }

        #endregion

        #region "TRUNK SET"

        public string TrunkSet
        {
            get { return _trunkSet; }
            set
            {
                _trunkSet = value;
                NotifyOfPropertyChange("TrunkSet");
            }
        }

        #endregion

        #region "IDEN SET"

        public string IdenSet
        {
            get { return _idenSet; }
            set
            {
                _idenSet = value;
                NotifyOfPropertyChange("IdenSet");
            }
        }

        #endregion
    }
}
