/*
 * Represents an EDACS group set that, beyond the base set data, points to four groups chosen for
 * special roles: emergency/home, priority 1, priority 2 and priority talk. Each role is held as a
 * ChildDataElementModel reference. A read-only companion property turns each reference into an
 * "Order Name" string that is used for comparison but never written to YAML. Name validation
 * checks this set against EDACS, EDACS IP and P25 group sets together.
 * AssignDuplicateChannelReference rebinds the four references to matching items in
 * ListOfChannelOrGroup.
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
    public class EdacsGroupSetModel : SetModel
    {
        #region Vriable Declaration
        private ChildDataElementModel? _selectedEmergencyHomeGroup;
        private ChildDataElementModel? _selectedPriority1Group;
        private ChildDataElementModel? _selectedPriority2Group;
        private ChildDataElementModel? _selectedPriorityTalkGroup;
        #endregion Vriable Declaration

        #region Constructor
        public EdacsGroupSetModel()
        {
            // Type marks this set as ModelSetType.EGROUP.
            ElementName = "EDACS Group";
            Type = ModelSetType.EGROUP;
        }
        #endregion Constructor

        /// <summary>
        /// Contains selected emergency/home group data.
        /// </summary>
        public ChildDataElementModel? SelectedEmergencyHomeGroup
        {
            get { return _selectedEmergencyHomeGroup; }
            set
            {
                _selectedEmergencyHomeGroup = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty(AppConstants.EDACSGrouptringsYAML.EmergencyHomeGroup, 2, true, "", "", false)]
        public string SelectedEmergencyHomeGroupName
        {
            // Example: a selected group with Order 3 and Name Fire yields "3 Fire". With nothing
            // selected the result is empty, so an unset role compares as an empty string.
            get
            {
                if (_selectedEmergencyHomeGroup != null)
                {
                    return _selectedEmergencyHomeGroup.Order + " " + _selectedEmergencyHomeGroup.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public ChildDataElementModel? SelectedPriority1Group
        {
            get { return _selectedPriority1Group; }
            set
            {
                _selectedPriority1Group = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty(AppConstants.EDACSGrouptringsYAML.Priority1Group, 4, true, "", "", false)]
        public string SelectedPriority1GroupName
        {
            get
            {
                if (_selectedPriority1Group != null)
                {
                    return _selectedPriority1Group.Order + " " + _selectedPriority1Group.Name;

                }
                // The other three name properties build their text the same way and return an
                // empty string for a null reference.
                return string.Empty;
            }
        }

        public ChildDataElementModel? SelectedPriority2Group
        {
            get { return _selectedPriority2Group; }
            set
            {
                _selectedPriority2Group = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty(AppConstants.EDACSGrouptringsYAML.Priority2Group, 5, true, "", "", false)]
        public string SelectedPriority2GroupName
        {
            get
            {
                if (_selectedPriority2Group != null)
                {
                    return _selectedPriority2Group.Order + " " + _selectedPriority2Group.Name;
                }
                return string.Empty;
            }
        }

        public ChildDataElementModel? SelectedPriorityTalkGroup
        {
            get { return _selectedPriorityTalkGroup; }
            set
            {
                _selectedPriorityTalkGroup = value;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty(AppConstants.EDACSGrouptringsYAML.PriorityTalkGroup, 3, true, "", "", false)]
        public string SelectedPriorityTalkGroupName
        {
            get
            {
                if (_selectedPriorityTalkGroup != null)
                {
                    return _selectedPriorityTalkGroup.Order + " " + _selectedPriorityTalkGroup.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Base rules run first, then the name check across the three group set kinds.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateName(this);
        }

        /// <summary>
        /// Base defaults are applied first, then all four role references are cleared to null.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _selectedEmergencyHomeGroup = null;
            _selectedPriority1Group = null;
            _selectedPriority2Group = null;
            _selectedPriorityTalkGroup = null;
        }
        public override void ValidateName<T>(T edacsGroupSet)
        {
            if (CurrentPersonalityModel != null)
            {
                // Sets of EDACS groups, EDACS IP groups and P25 groups are combined into one list,
                // so a name is checked across all three kinds. The list is passed with this set
                // and 8 to ValidateDataElementName.
                var data = CurrentPersonalityModel.GetSets<EdacsGroupSetModel>().Cast<DataElementModel>()
                    .Concat(CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>()).Cast<DataElementModel>()
                    .Concat(CurrentPersonalityModel.GetSets<P25GroupSetModel>()).ToList();
                CurrentPersonalityModel.ValidateDataElementName(this, data.ToList(), 8);
            }
        }

        #region Data Converter

        /// <summary>
        /// Replaces each non-null role reference with the first item in ListOfChannelOrGroup that
        /// has the same Order, so the roles point at objects in this set's own list, while null
        /// roles stay null. First throws InvalidOperationException when no item has that Order, so
        /// every referenced Order must exist in the list before this runs.
        /// </summary>
        public override void AssignDuplicateChannelReference()
        {
            _selectedEmergencyHomeGroup = (_selectedEmergencyHomeGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedEmergencyHomeGroup.Order);
            _selectedPriority1Group = (_selectedPriority1Group == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriority1Group.Order);
            _selectedPriority2Group = (_selectedPriority2Group == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriority2Group.Order);
            _selectedPriorityTalkGroup = (_selectedPriorityTalkGroup == null) ? null : ListOfChannelOrGroup.First(item => item.Order == _selectedPriorityTalkGroup.Order);
        }
        #endregion Data Converter

        /// <summary>
        /// Only refreshes error details through the attached personality; no set-specific checks
        /// run here.
        /// </summary>
        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel != null)
            {
                CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
            }
        }
    }
}
