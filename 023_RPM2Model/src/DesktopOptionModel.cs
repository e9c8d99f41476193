using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Yaml.Serialization;

/**
***************************************************************************
*  @brief       This file purpose is to represent the data model of
*               Desktop Options data.
***************************************************************************/

namespace RPM2_Model
{
    /// <summary>
    /// DesktopOptionModel contains properties the V2 desktop Channel Select List Pages
    /// the easiest way to explain is the a' system group key 'page' (or row, or column, whatever you want
    /// to call it)allows an operator touchscreen to see 9 predefined channel names (channel select buttons) and then 
    /// if the operator presses one of those buttons he will be placed on that channel.
    /// 
    /// If you look at our V1 we specify 'pages' with a start and end address and actually string a bunch of these pages 
    /// together so an operator can scroll right.
    /// 
    /// In V2 we specify individual buttons on the 9x16 matrix.  A 'page' is a row, limited to the first 9 buttons on each row.
    /// So you may have 16 rows (or pages) and 144 buttons.
    /// </summary>
    /// 
    public class DesktopOptionModel : ChildDataElementModel
    {
        /// <summary>
        /// The selected system and channel are kept both as object links and as RefID numbers, so a
        /// model can be reloaded by ID and relinked later through AssignReferenceOnID.
        /// </summary>
        private SystemModel _selectedSystem;
        private ChildDataElementModel _selectedChannel;
        private int _SelectedSystemRef;
        private int _selectedChannelRef;
        private string _order;

        public DesktopOptionModel()
        {
            ElementName = "Desktop Options";
        }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Order", 1, false)]
        public override string Order
        {
            get { return _order; }
            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected System.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Field(FieldName = "System", SupportedRadios = ErrorHandlingForRadios.Serialization | ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Orion)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("System", 2, true, "Name")]
        public SystemModel SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                // RegisterEvent is called before the field changes, so it still sees the old
                // system and can move the validation hook from the old one to the new one.
                RegisterEvent(value, _selectedSystem, ValidateSelectedSystem);
                // A channel belongs to one system's set, so changing the system clears the
                // channel. Assigning the same system again keeps it.
                if (_selectedSystem != value)
                {
                    SelectedChannel = null;
                }

                _selectedSystem = value;
                // The RefID is synced before validation. If validation then drops the system, the
                // stored ref still holds the old ID.
                AssignRefIdOnSelectedSystem();
                ValidateSelectedSystem();
            }
        }

        /// <summary>
        /// Gets or sets the selected system reference.
        /// </summary>
        public int SelectedSystemRef
        {
            get { return _SelectedSystemRef; }
            set
            {
                _SelectedSystemRef = value;
                // This relinks the system object from the ID. With no personality loaded, only the
                // number is stored and the object link keeps its old value.
                AssignSelectedSystemOnRefID();
            }
        }

        /// <summary>
        /// Gets or sets the selected channel.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Field(FieldName = "Channel/Group", SupportedRadios = ErrorHandlingForRadios.Serialization | ErrorHandlingForRadios.Ban | ErrorHandlingForRadios.Orion)]
        public ChildDataElementModel SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }
            set
            {
                // The validation hook moves to the new channel before the field is replaced, which
                // matches the order used in SelectedSystem.
                RegisterEvent(value, _selectedChannel, ValidateSelectedChannel);
                _selectedChannel = value;
                AssignRefIdOnSelectedChannel();
                ValidateSelectedChannel();
            }
        }

        /// <summary>
        /// This property is used by Selected channel sets reference property, comparing both result shows wether set is updated or not.
        /// </summary>
        public int SelectedChannelRef
        {
            get { return _selectedChannelRef; }
            set
            {
                _selectedChannelRef = value;
                AssignSelectedChannelOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Channel/Group", 3)]
        public string SelectedChannelName
        {
            get
            {
                if (_selectedChannel != null)
                {
                    // The display text is the channel's order followed by its name, e.g. Order "3"
                    // and Name "Fire" give "3 Fire".
                    return _selectedChannel.Order + " " + _selectedChannel.Name;
                }

                return string.Empty;
            }
        }

        private void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel != null)
            {
                // Old errors are removed before the check. The check below then only clears the
                // channel and sets no new error.
                RemoveError("SelectedChannel", "SelectedChannelName");
                // The channel is dropped unless a system is set, that system's set still belongs
                // to the personality, and the channel is still in that set. This catches channels
                // or sets that were deleted after being chosen.
                if (_selectedSystem == null || !CurrentPersonalityModel.SetList.Contains(_selectedSystem.SystemsSet) || !_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                {
                    // The field is written directly, not through the property, to avoid a new
                    // RegisterEvent and validation loop. The hook is unhooked by hand first.
                    RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
                    _selectedChannel = null;
                }
            }
        }
        /// <summary>
        /// Methods refreshes the low res screen system group key data when we go back to Desktop slots page.
        /// </summary>
        public void RefreshSystemGroupKeys()
        {
            // This copies the key matching this row into the SystemGroupKeys option, so both pages
            // show the same system and channel.
            var systemGroupKeysOption = CurrentPersonalityModel.GetOption<SystemGroupKeysModel>(ViewModelEnum.SystemGroupKeys);
          
            var parentModel = ParentModel as DesktopOptionsModel;
            // The flag is set for the length of the copy, and turned off again afterward whether
            // or not a copy happens.
            parentModel._validateflag = true;
            if (systemGroupKeysOption != null && systemGroupKeysOption.SystemGroupList.Count > 0 && parentModel.SystemGroupList.Count > 0)
            {
                systemGroupKeysOption.DesktopFixedVolume = parentModel.DesktopFixedVolume;
                // Order is 1-based and the lists are 0-based, so Order "5" updates index 4 of both
                // lists. Order must be numeric and within both lists' counts.
                int updateCount = Convert.ToInt32(Order);
                updateCount--;
                var desktopSystemGroupKeyOptions = parentModel.SystemGroupList[updateCount] as DesktopOptionModel;
                var systemGroupKeyOptions = systemGroupKeysOption.SystemGroupList[updateCount] as SystemGroupKeyModel;
                systemGroupKeyOptions.SelectedSystem = desktopSystemGroupKeyOptions.SelectedSystem;
                systemGroupKeyOptions.SelectedChannel = desktopSystemGroupKeyOptions.SelectedChannel;
            }
            
            parentModel._validateflag = false;
        }

        /// <summary>
        /// Method to validate the selected system
        /// </summary>
        public void ValidateSelectedSystem()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("SelectedSystem", "SelectedSystemName");
                // A system that is no longer in the personality's systems list is cleared. The
                // channel is then checked again, since it depends on the system.
                if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem))
                {
                    RegisterEvent(null, _selectedSystem, ValidateSelectedSystem);
                    _selectedSystem = null;
                }

                ValidateSelectedChannel();
            }
        }

      /// <summary>
      /// Gets Parent Object from Personality Model By Getting Reference Value
      /// </summary>
        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // If no system has the stored ref, the link becomes null. A ref of 0 stands for
                // "none", as AssignRefIdOnSelectedSystem writes.
                var system = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _SelectedSystemRef).ToList();
                _selectedSystem = system.Count() > 0 ? system[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSelectedSystem);
            }
        }

        /// <summary>
        /// Assis Link Of Parent Object By get Refernce Value of Object
        /// /// </summary>
        public void AssignRefIdOnSelectedSystem()
        {
            // 0 is stored when there is no system, which no match is expected to use.
            _SelectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        public void AssignSelectedChannelOnRefID()
        {
            // The channel can only be resolved inside the selected system's set, so the system
            // must be relinked first.
            if (CurrentPersonalityModel != null && _selectedSystem != null && _selectedSystem.SystemsSet != null)
            {
                var list = _selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedChannelRef).ToList();
                _selectedChannel = list.Count() > 0 ? list[0] : null;
                RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
            }
        }

        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = _selectedChannel == null ? 0 : _selectedChannel.RefID;
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();

            // The system must be resolved before the channel, because the channel lookup searches
            // the system's set.
            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
        }

        /// <summary>
        /// Executes the business rule.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateSelectedSystem();
            ValidateSelectedChannel();
        }

        /// <summary>
        /// Method Gets Additional String .
        /// </summary>
        /// <returns></returns>
        public override string GetAdditionalString()
        {
            return " for System Group Key " + _order;
        }

        public override void ActionOnRadioChange()
        {
            // The base rule runs twice here, once directly and once from inside RunBusinessRule.
            base.RunBusinessRule();
            RunBusinessRule();
        }
    }
}
