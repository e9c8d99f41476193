using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using AACComponent;
using static Jalvelin.AAC.AacClientComponent;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The licence questions of AACUtility. Every answer is the licence manager's own; a network,
    /// licence or privilege the manager does not know is refused.
    /// </summary>
    public partial class AACUtility
    {
        private static IAacLicenseManager Manager
        {
            get { return aacLicenseMgrFactory.CreateLicenseManager(); }
        }

        /// <summary>
        /// Reloads what is cached from the licences: the wildcard flag and the WACNs of the
        /// networks the licences let the user create ("*" for a wildcard network).
        /// </summary>
        private void InitialiseAAC()
        {
            IList<IAacP25Network> creatable = Manager.GetCreatableNetworks();
            _IsWildCardLicenseExist = creatable.Any(n => n.Network.IsWildcard);
            if (_aacWacnList == null)
                _aacWacnList = new ObservableCollection<string>();
            _aacWacnList.Clear();
            foreach (string wacn in creatable.Select(n => n.Network.Wacn).Distinct())
                _aacWacnList.Add(wacn);
        }

        /// <summary>The start-up check: a usable licence is installed.</summary>
        public bool CheckForStartUpLicense()
        {
            return Manager.IsStartUpLicensePresent;
        }

        /// <summary>A usable licence is present and, where it has a password, authenticated.</summary>
        public bool CheckForLicense()
        {
            return Manager.IsLicensePresent;
        }

        /// <summary>A licence that allows writing personalities is in force.</summary>
        public bool CheckForWriteOnlyLicense()
        {
            return Manager.GetWriteOnlyLicenses().Count > 0;
        }

        /// <summary>
        /// The write licence a personality is locked to is in force: license is its programming ID
        /// for a PC licence (type 0), else its licence ID.
        /// </summary>
        public unsafe bool IsWriteOnlyLicenseExists(char* license, int licType)
        {
            string id = license == null ? null : new string(license);
            if (licType == 0)
                return Manager.IsWriteOnlyLicenseAvailable(id);
            return Manager.GetWriteOnlyLicenses().Any(l => l.Id == id);
        }

        public bool IsConventionalOnly()
        {
            return Manager.IsConventionalOnly;
        }

        public bool IsUnitIDValid(uint wacn, ushort sysId, uint unitId)
        {
            return Manager.IsUnitIdAllowed(new[] { wacn }, new[] { sysId }, unitId);
        }

        /// <summary>The lowest unit ID the network allows; 0 when no licence names the network.</summary>
        public uint GetMinUnitID(uint wacn, ushort sysId)
        {
            IAacP25Network network = Manager.GetP25Network(wacn, sysId);
            return network == null ? 0 : network.MinimumUnitID;
        }

        public string GetUnitIDRange(uint wacn, ushort sysId)
        {
            return Manager.GetAllowedUnitIds(new[] { wacn }, new[] { sysId });
        }

        public bool IsTalkGroupIdValid(uint wacn, ushort sysId, int grpId)
        {
            return grpId >= 0 && grpId <= ushort.MaxValue
                && Manager.IsTalkGroupIdAllowed(new[] { wacn }, new[] { sysId }, (ushort)grpId);
        }

        public string GetTalkGroupIdRange(uint wacn, ushort sysId)
        {
            return Manager.GetAllowedTalkGroupIds(new[] { wacn }, new[] { sysId });
        }

        /// <summary>
        /// Whether the licences grant the privilege on the network given by its decimal WACN and
        /// system ID. A network is known (listed by a licence), editable, creatable, read only
        /// (known but not editable), or editable with edit rights on unit IDs, talk groups, iden
        /// sets or trunked frequency sets; each privilege the callers ask for is one of these.
        /// 2 and 3 are the model's talk-group and unit-ID numbers (Privilege_LLPType,
        /// P25DECommand). Any other privilege is refused.
        /// </summary>
        public virtual bool CheckP25NetworkPrivilege(string wacn, string sysId, P25NetworkPrivilege privilege)
        {
            uint w;
            ushort s;
            if (!uint.TryParse(wacn, NumberStyles.Integer, CultureInfo.InvariantCulture, out w)
                || !ushort.TryParse(sysId, NumberStyles.Integer, CultureInfo.InvariantCulture, out s))
                return false;
            IAacP25Network n = Manager.GetP25Network(w, s);
            if (n == null)
                return false;
            switch (privilege)
            {
                case P25NetworkPrivilege.AccessRestrict:
                case P25NetworkPrivilege.View:
                case P25NetworkPrivilege.TX_P25_NETWORK:
                case P25NetworkPrivilege.Createble:
                case P25NetworkPrivilege.AllDataEdit:
                    return true;
                case P25NetworkPrivilege.ReadOnly:
                case P25NetworkPrivilege.Read:
                case P25NetworkPrivilege.ViewOnly:
                case P25NetworkPrivilege.DELETE_P25_NETWORK:
                case P25NetworkPrivilege.DataView:
                    return !n.IsEditable;
                case P25NetworkPrivilege.EDIT_P25_NETWORK:
                case P25NetworkPrivilege.PartialRead:
                case P25NetworkPrivilege.Override:
                case P25NetworkPrivilege.Readable:
                case P25NetworkPrivilege.AllSetsEdit:
                case P25NetworkPrivilege.DEFAULT_CANEDIT:
                case P25NetworkPrivilege.ADD_ONLY:
                case P25NetworkPrivilege.OutboundCheckEnabled:
                case P25NetworkPrivilege.OutgoingPhoneCall:
                case P25NetworkPrivilege.IncomingPhoneCall:
                case P25NetworkPrivilege.PreferredPriority:
                case P25NetworkPrivilege.P25_WriteConventional:
                case P25NetworkPrivilege.P25_WriteTrunked:
                case P25NetworkPrivilege.P25_SettingAdvanced:
                case P25NetworkPrivilege.P25_SettingAffiliation:
                case P25NetworkPrivilege.P25_SettingAuthentication:
                case P25NetworkPrivilege.P25_SettingLocation:
                case P25NetworkPrivilege.P25_SettingPriority:
                case P25NetworkPrivilege.P25_SettingRssi:
                case P25NetworkPrivilege.P25_WriteProvisioningPriority:
                case P25NetworkPrivilege.P25_WriteProvisioningPriorityCc:
                    return n.IsEditable;
                case P25NetworkPrivilege.Create:
                case P25NetworkPrivilege.Full:
                case P25NetworkPrivilege.Modify:
                case P25NetworkPrivilege.Editable:
                case P25NetworkPrivilege.ROAM_P25_NETWORK:
                case P25NetworkPrivilege.WanEdit:
                case P25NetworkPrivilege.HomeWAN:
                case P25NetworkPrivilege.DEFAULT_CANCREATE:
                case P25NetworkPrivilege.DEFAULT_CANDELETE:
                    return n.IsCreatable;
                case P25NetworkPrivilege.IdenEdit:
                case P25NetworkPrivilege.IDENTISET:
                case P25NetworkPrivilege.IdenFreqSet:
                    return n.IsEditable && n.CanEditIdenSet;
                case P25NetworkPrivilege.TrunkEdit:
                case P25NetworkPrivilege.TDMAGROUPSET:
                case P25NetworkPrivilege.ConvFreqSet:
                    return n.IsEditable && n.CanEditTrunkedFrequencySet;
                case P25NetworkPrivilege.GroupEdit:
                case P25NetworkPrivilege.CONVGROUPSET:
                case P25NetworkPrivilege.P25Groups:
                case (P25NetworkPrivilege)2:
                    return n.IsEditable && n.CanEditTalkGroup;
                case P25NetworkPrivilege.HomeUnitId:
                case (P25NetworkPrivilege)3:
                    return n.IsEditable && n.CanEditUnitId;
                default:
                    return false;
            }
        }
    }
}
