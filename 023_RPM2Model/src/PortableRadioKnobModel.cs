/*
 * Holds a radio knob's choice of a system and of a channel or group inside that system. Each
 * choice is kept both as an object reference and as an integer reference ID. Setting an object
 * updates its ID. Setting an ID looks the object up, either in CurrentPersonalityModel.SystemsList
 * or in the selected system's SystemsSet.ListOfChannelOrGroup. The validators drop a choice that
 * is no longer in those lists and flag a system that has no usable channel. The system must be
 * resolved before the channel, because channel lookup and checks search the selected system's set.
 * No lookup or validation happens while CurrentPersonalityModel is null.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    /// <summary>
    /// PortableRadioKnobModel
    /// </summary>
    public class PortableRadioKnobModel : ChildDataElementModel
    {
        #region Private Variable(s)

        private SystemModel _selectedSystem;
        private ChildDataElementModel _selectedChannel;
        /// <summary>
        /// Reference IDs of the two selections, 0 when nothing is selected. Unlike the object
        /// properties, these properties carry no YamlSerialize Never attribute.
        /// </summary>
        private int _selectedSystemRef;
        private int _selectedChannelRef;

        #endregion Private Variable(s)

        #region Constructor(s)

        /// <summary>
        /// PortableRadioKnobModel Constructor
        /// </summary>
        public PortableRadioKnobModel()
        {
            ElementName = "Portable Radio Knob Options";
        }

        #endregion Constructor(s)

        #region Public Properties

        /// <summary>
        /// System
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
		[Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.All_RadiosWith_MDC_CarKits)]
		[CompareProperty("System", 2, true, "Name", "", false)]
        public SystemModel SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                // RegisterEvent is called before the field changes, so it receives the outgoing
                // system as the old value.
                RegisterEvent(value, _selectedSystem, ValidateSelectedSystem);
                _selectedSystem = value;
                AssignRefIdOnSelectedSystem();
                ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// SelectedSystemRef
        /// </summary>
        public int SelectedSystemRef
        {
            get
            {
                return _selectedSystemRef;
            }
            set
            {
                _selectedSystemRef = value;
                // Setting the ID re-resolves the object. Without a personality model only the ID
                // is stored, and the object stays as it was until AssignReferenceOnID runs.
                AssignSelectedSystemOnRefID();
            }
        }

        /// <summary>
        /// Channel
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Group", SupportedRadios = ErrorHandlingForRadios.All_RadiosWith_MDC_CarKits)]
		public ChildDataElementModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                RegisterEvent(value, _selectedChannel, ValidateSelectedChannel);
                _selectedChannel = value;
                // Validation runs before the ID sync here. If the channel is not in the selected
                // system's list, it is dropped and SelectedChannelRef becomes 0.
                ValidateSelectedChannel();
				AssignRefIdOnSelectedChannel();
            }
        }

        /// <summary>
        /// SelectedChannelRef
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
                // The lookup searches the current _selectedSystem, so the system reference must be
                // resolved first.
                AssignSelectedChannelOnRefID();
            }
        }

        /// <summary>
        /// SelectedChannelName
        /// </summary>
		[CompareProperty("Group", 3, serialize: false)]
		[YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedChannelName
        {
            get
            {
                // For example, Order 3 and Name "Main" give "3 Main".
                return _selectedChannel != null ? _selectedChannel.Order + " " + _selectedChannel.Name : string.Empty;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// ValidateSelectedSystem
        /// </summary>
        private void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
				// The old error is always cleared first. This method never sets an error itself;
				// it only drops a system that is missing from SystemsList.
				RemoveError("SelectedSystem");
                if (_selectedSystem != null && (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem)))
                {
					RegisterEvent(null, _selectedSystem, ValidateSelectedSystem);
					_selectedSystem = null;
                    // With the system now null, ValidateSelectedChannel only clears the channel
                    // error, because every error branch there needs a system.
                    ValidateSelectedChannel();
                }
            }
        }

        /// <summary>
        /// ValidateSelectedChannel
        /// </summary>
        private void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
				RemoveError("SelectedChannel");
                // A channel absent from the system's ListOfChannelOrGroup is dropped. When the
                // system has no SystemsSet, membership is not checked.
                if (_selectedChannel != null
                    && _selectedSystem != null
                    && _selectedSystem.SystemsSet != null
                    && !_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                {
					RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
					_selectedChannel = null;
                }
                if (_selectedSystem != null)
                {
                    var selectedSys = _selectedSystem;
                    // A system with no channel is an error.
                    if (_selectedChannel == null)
                    {
                        SetDataError("SelectedChannel", Translate.Translate("ChannelGrpErrMsg").ToString());
                    }
                    else if (_selectedSystem.SystemsSet == null && _selectedChannel == null)
                    {
                        SetDataError("SelectedChannel", Translate.Translate("ChannelErrMsg").ToString());
                    }
                    else if (_selectedChannel != null && _selectedSystem.SystemsSet != null)
                    {
                        foreach (SetChildItemBase channel in _selectedSystem.SystemsSet.ListOfChannelOrGroup)
                        {
                            // Entries match by Order, not by reference. If the list holds an entry
                            // with Order 2 and an empty ChannelName, a selected channel of Order 2
                            // is flagged and cleared.
                            if (channel.Order == _selectedChannel.Order && string.IsNullOrEmpty(channel.ChannelName))
                            {
                                SetDataError("SelectedChannel", Translate.Translate("ChannelGrpErrMsg").ToString());
                                _selectedChannel = null;
                                break;
                            }
                        }
                    }
                    else if (!selectedSys.IsHidden)
                    {
                        // This branch is reached only with a channel set on a system whose
                        // SystemsSet is null. A hidden system keeps the channel and gets no error.
                        SetDataError("SelectedChannel", Translate.Translate("ChannelErrMsg").ToString());
                        _selectedChannel = null;
                    }
                }
            }
        }

        /// <summary>
        /// AssignSelectedSystemOnRefID
        /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // The first system with a matching RefID wins. With no match, including the unset
                // value 0 unless some system has RefID 0, the selection becomes null.
                List<DataElementModel> systems = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _selectedSystemRef).ToList();
                _selectedSystem = systems.Count() > 0 ? systems[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSelectedSystem);
                ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// AssignRefIdOnSelectedSystem
        /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            // 0 stands for no system.
            _selectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        /// <summary>
        /// AssignSelectedChannelOnRefID
        /// </summary>
        public void AssignSelectedChannelOnRefID()
        {
            // If any of these is missing, the current _selectedChannel is left as it is.
            if (CurrentPersonalityModel != null && _selectedSystem != null && _selectedSystem.SystemsSet != null)
            {
                List<ChildDataElementModel> channelList = _selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedChannelRef).ToList();
                _selectedChannel = channelList.Count() > 0 ? channelList[0] : null;
                RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
                ValidateSelectedChannel();
            }
        }

        /// <summary>
        /// AssignRefIdOnSelectedChannel
        /// </summary>
        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = _selectedChannel == null ? 0 : _selectedChannel.RefID;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// RunBusinessRule
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // The system is checked first, because dropping it changes what the channel check
            // does.
            ValidateSelectedSystem();
            ValidateSelectedChannel();
        }

        /// <summary>
        /// AssignReferenceOnID
        /// </summary>
        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            // The system must resolve first, since channel lookup reads _selectedSystem.
            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
        }

        #endregion Public Methods
    }
}
