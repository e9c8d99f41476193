/*
 * Models one system/group key, which links to a system and to a channel or group inside that
 * system's set. The object links are marked never to be serialized to YAML, but the integer refs
 * carry no such mark. Setting a ref, or calling AssignReferenceOnID, resolves the object by RefID,
 * and setting an object writes its RefID back into the ref. Validation drops a system that is no
 * longer in the personality's SystemsList and a channel that is no longer in the selected system's
 * set, and choosing a different system clears the channel.
 */
namespace RPM2_Model
{
    #region using

    using System.Linq;
    using System.Yaml.Serialization;

    using Jalvelin.PersonalityComparer.ModelComparer;

    using RPM2_Utilities;


    #endregion using

    public class SystemGroupKeyModel : ChildDataElementModel
    {
        #region Data

        private SystemModel _selectedSystem;

        private ChildDataElementModel _selectedChannel;

        private int _SelectedSystemRef;

        private int _selectedChannelRef;

        private string _order;

        #endregion Data

        #region Constructor

        public SystemGroupKeyModel()
        {
            ElementName = "System Group Key Options";
        }

        #endregion Constructor

        #region Properties

        [CompareProperty("SG", 1, false, "", "", false)]
        public override string Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.hiloIdenDualMrkDeskTablet)]
        [CompareProperty("System Name", 3, true, "Name", "", false)]
        public SystemModel SelectedSystem
        {
            get
            {
                return _selectedSystem;
            }
            set
            {
                // A different system clears the channel first, which also sets the channel ref to
                // 0. The new system's RefID is then copied into the ref, and the system and
                // channel are re-validated.
                this.RegisterEvent(value, _selectedSystem, ValidateSelectedSystem);
                if (_selectedSystem != value)
                {
                    SelectedChannel = null;
                }

                _selectedSystem = value;
                AssignRefIdOnSelectedSystem();
                ValidateSelectedSystem();
            }
        }

        public int SelectedSystemRef
        {
            get
            {
                return _SelectedSystemRef;
            }
            set
            {
                // Setting the ref resolves the object straight away, but only when a personality
                // is attached. Otherwise a later AssignReferenceOnID does the lookup.
                _SelectedSystemRef = value;
                AssignSelectedSystemOnRefID();
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        [Field(FieldName = "Channel/Group", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }
            set
            {
                this.RegisterEvent(value, _selectedChannel, ValidateSelectedChannel);
                _selectedChannel = value;
                AssignRefIdOnSelectedChannel();
                ValidateSelectedChannel();
            }
        }

        public int SelectedChannelRef
        {
            get
            {
                return _selectedChannelRef;
            }
            set
            {
                // The lookup searches the current system's set, so the system must be resolved
                // before this ref is set.
                _selectedChannelRef = value;
                AssignSelectedChannelOnRefID();
            }
        }

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        [CompareProperty("Channel Name", 4, false, "", "", false)]
        public string SelectedChannelName
        {
            get
            {
                if (_selectedChannel != null)
                {
                    // Example: a channel with Order "3" and Name "Fire" gives "3 Fire"; with no
                    // channel the result is an empty string.
                    return _selectedChannel.Order + " " + _selectedChannel.Name;
                }

                return string.Empty;
            }
        }

        #endregion Properties

        #region Function

        private void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedChannel", "SelectedChannelName", true);
                // The channel is kept only if a system is selected, that system's set is still in
                // the personality's SetList, and the set's list still contains the channel.
                // Otherwise the field is cleared directly rather than through the setter, so
                // SelectedChannelRef keeps its old value.
                if (_selectedSystem == null || !CurrentPersonalityModel.SetList.Contains(_selectedSystem.SystemsSet)
                    || !_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                {
                    RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
                    _selectedChannel = null;
                }
            }
        }

        public void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedSystem", "SelectedSystemName", true);

                // A system that has left SystemsList is cleared directly, which leaves
                // SelectedSystemRef unchanged. The channel check that follows then drops the
                // channel as well, since no system remains.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem))
                {
                    RegisterEvent(null, _selectedSystem, ValidateSelectedSystem);
                    _selectedSystem = null;
                }

                ValidateSelectedChannel();
            }
        }

        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var systemList = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _SelectedSystemRef).ToList();
                // The first system with a matching RefID is used; no match gives null.
                _selectedSystem = systemList.Count() > 0 ? systemList[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSelectedSystem);
            }
        }

        public void AssignRefIdOnSelectedSystem()
        {
            _SelectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null && _selectedSystem != null
                && _selectedSystem.SystemsSet != null)
            {
                var sysGrpList = _selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedChannelRef).ToList();
                _selectedChannel = sysGrpList.Count() > 0 ? sysGrpList[0] : null;
                RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
            }
        }

        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = _selectedChannel == null ? 0 : _selectedChannel.RefID;
        }

        /// <summary>
        /// The system is resolved before the channel, because the channel lookup searches the
        /// selected system's set.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateSelectedSystem();
            ValidateSelectedChannel();
        }

        public override string GetAdditionalString()
        {
            return " for System Group Key " + _order;
        }

        public override void ActionOnRadioChange()
        {
            // this.RunBusinessRule calls the base rules again itself, so they run twice here
            // before the system and channel are validated.
            base.RunBusinessRule();
            this.RunBusinessRule();
        }

        #endregion Function
    }
}
