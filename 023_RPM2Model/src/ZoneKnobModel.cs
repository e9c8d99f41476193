/*
 * A zone knob points at one system and at one channel or group from that system's set, and keeps
 * each link twice: as an object and as an integer RefID. Setting an object writes its RefID, while
 * setting a RefID looks the object up in the current personality, which is how AssignReferenceOnID
 * restores links, system first and channel second. Each change hands new and old values with a
 * validation method to RegisterEvent, raises ElementChanged and re-validates; validation drops
 * links no longer found and reports a missing system or channel. Error changes are passed up so
 * the parent ZoneModel can recompute its KnobList error.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class ZoneKnobModel : ChildDataElementModel
    {
        #region Constructor
        public ZoneKnobModel()
        {
            ElementName = "Zone Knob";
        }
        #endregion Constructor

        #region Properties
        private SystemModel _selectedSystem;

        /// <summary>
        /// A different system clears SelectedChannel first, through its setter and while the old
        /// system is still stored, because a channel belongs only to its own system's set;
        /// assigning the same system keeps the channel. The old system then raises ElementChanged
        /// too, so both systems refresh.
        /// </summary>
        [YamlSerialize]
        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.None)]
        [CompareProperty("System", 2, true, "Name", "", false)]
        public SystemModel SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                var previousValue = _selectedSystem;
                RegisterEvent(value, _selectedSystem, ValidateSelectedSystem);
                if (_selectedSystem != value)
                {
                    SelectedChannel = null;
                }
                _selectedSystem = value;
                if (previousValue != null)
                {
                    previousValue.RaiseElementChanged();
                }
                RaiseElementChanged();
                AssignRefIdOnSelectedSystem();
                ValidateSelectedSystem();
            }
        }

        private int _SelectedSystemRef;

        /// <summary>
        /// A RefID is resolved into SelectedSystem only when CurrentPersonalityModel is set;
        /// otherwise the number is just stored and resolved later by AssignReferenceOnID. 0 stands
        /// for no system, as written by AssignRefIdOnSelectedSystem.
        /// </summary>
        public int SelectedSystemRef
        {
            get
            {
                return _SelectedSystemRef;
            }
            set
            {
                _SelectedSystemRef = value;
                AssignSelectedSystemOnRefID();
            }
        }

        ///<summary>
        /// channel or channelgroup
        /// </summary>
        private ChildDataElementModel _selectedChannel;

        [YamlSerialize]
        [Field(FieldName = "Channel/Group", SupportedRadios = ErrorHandlingForRadios.None)]
        public ChildDataElementModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                var previousValue = _selectedChannel;
                RegisterEvent(value, _selectedChannel, ValidateSelectedChannel);
                _selectedChannel = value;
                if (previousValue != null)
                {
                    previousValue.RaiseElementChanged();
                }
                RaiseElementChanged();
                AssignRefIdOnSelectedChannel();
                ValidateSelectedChannel();
            }
        }

        private int _selectedChannelRef;

        /// <summary>
        /// The lookup searches the currently selected system's set, so the system must be resolved
        /// before this is set.
        /// </summary>
        public int SelectedChannelRef
        {
            get
            {
                return _selectedChannelRef;
            }
            set
            {
                _selectedChannelRef = value;
                AssignSelectedChannelOnRefID();
            }
        }

        /// <summary>
        /// Joins Order and Name with a space, e.g. Order 3 and Name "Fire" give "3 Fire"; empty
        /// when no channel is selected.
        /// </summary>
        [CompareProperty("Channel/Group", 3, false, "", "", false)]
        [YamlSerialize]
        public string SelectedChannelName
        {
            get
            {
                if (_selectedChannel != null)
                {
                    return _selectedChannel.Order + " " + _selectedChannel.Name;
                }
                return string.Empty;
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// The channel is dropped when there is no system, when the system's set is no longer in
        /// the personality's SetList, or when the channel is not in that set. A missing channel is
        /// reported only while a system is chosen, so a knob with neither gets no channel error.
        /// </summary>
        private void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedChannel", "SelectedChannelName", true);
                if (_selectedSystem == null || !CurrentPersonalityModel.SetList.Contains(_selectedSystem.SystemsSet) ||
                    !_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                {
                    // The field is cleared directly, so no ElementChanged is raised and
                    // _selectedChannelRef keeps its earlier number.
                    RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
                    _selectedChannel = null;
                }

                // Errors are raised only for knobs whose parent zone is found by name in the
                // personality's ZonesList; knobs of any other zone are cleaned but not flagged.
                if (ParentModel != null && CurrentPersonalityModel.ZonesList.Where(a => a.Name == ParentModel.Name).Any())
                {
                    if (_selectedSystem != null && _selectedChannel == null)
                    {
                        SetDataError("SelectedChannel", Translate.Translate("ChannelGrpErrMsg").ToString(), "SelectedChannelName", true);
                    }
                }
            }
        }

        /// <summary>
        /// Ends by validating the channel, so a system dropped here because it left SystemsList
        /// also drops the channel.
        /// </summary>
        public void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedSystem", "SelectedSystemName", true);
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem))
                {
                    RegisterEvent(null, _selectedSystem, ValidateSelectedSystem);
                    _selectedSystem = null;
                }
                if (ParentModel != null && CurrentPersonalityModel.ZonesList.Where(a => a.Name == ParentModel.Name).Any())
                {
                    if (_selectedSystem == null)
                    {
                        SetDataError("SelectedSystem", Translate.Translate("SysReqErrMsg").ToString(), "SelectedSystemName", true);
                    }
                }
                ValidateSelectedChannel();
            }
        }

        /// <summary>
        /// parsing system using refid value
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var selectedSystem = (from a in CurrentPersonalityModel.SystemsList where a.RefID == _SelectedSystemRef select a).ToList();
                // Takes the first system with a matching RefID; a ref of 0, or one with no match,
                // leaves the system null.
                _selectedSystem = selectedSystem.Count() > 0 ? selectedSystem[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSelectedSystem);
            }
        }

        public void AssignRefIdOnSelectedSystem()
        {
            _SelectedSystemRef = (_selectedSystem == null) ? 0 : _selectedSystem.RefID;
        }

        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // With no system, or no set on it, the channel field is left as it was.
                if (_selectedSystem != null && _selectedSystem.SystemsSet != null)
                {
                    var selectedChannel = (from a in _selectedSystem.SystemsSet.ListOfChannelOrGroup where a.RefID == _selectedChannelRef select a).ToList();
                    _selectedChannel = selectedChannel.Count() > 0 ? selectedChannel[0] : null;
                    RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
                }
            }
        }

        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = (_selectedChannel == null) ? 0 : _selectedChannel.RefID;
        }

        /// <summary>
        /// After recording the error, counts the parent's knobs that now have errors and, at 0 or
        /// 1, asks the parent to re-check KnobList. Example: the first knob to fail gives a count
        /// of 1 and the zone gains KnobErr; a second failing knob gives 2 and is skipped, the zone
        /// being flagged already. ParentModel is expected to be a ZoneModel.
        /// </summary>
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            base.SetDataError(propertyName, message, ctrlName, isreferenceinGrid);
            int unknownReferenceKnob = ((ZoneModel)ParentModel).KnobList.Where(a => a.HasError).Count();
            if (unknownReferenceKnob == 1 || unknownReferenceKnob == 0)
            {
                ParentModel.ValidateChildElementsForParent();
            }
        }

        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            base.RemoveError(propertyName, controlName, isreferenceinGrid);
            if (ParentModel == null)
            {
                return;
            }
            // The parent is re-checked only when it already holds a KnobList error and at most one
            // knob still has an error; e.g. when the last failing knob is fixed the count is 0 and
            // the zone's KnobErr is cleared.
            int unknownReferenceKnob = ((ZoneModel)ParentModel).KnobList.Where(a => a.HasError).Count();
            if (CurrentPersonalityModel.ListOfError.ContainsKey(ParentModel))
            {
                if (CurrentPersonalityModel.ListOfError[ParentModel].Any(a => a.PropertyName == "KnobList"))
                {
                    if (unknownReferenceKnob == 1 || unknownReferenceKnob == 0)
                    {
                        ParentModel.ValidateChildElementsForParent();
                    }
                }
            }
        }
        #endregion Methods

        #region Override Methods
        /// <summary>
        /// System before channel, because the channel lookup searches the resolved system's set.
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
            // ValidateSelectedSystem ends with the channel check, so both links are validated.
            ValidateSelectedSystem();
        }

        public override void ActionOnRadioChange() { }

        public override string GetAdditionalString()
        {
            // E.g. Order 2 gives " for Knob 2", leading space included for appending to a message.
            return " for Knob " + Order;
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this);
            }
        }
        #endregion Override Methods
    }
}
