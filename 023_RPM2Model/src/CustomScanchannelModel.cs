/*
 * Represents one row of a custom scan: a system, a channel or group inside that system, and an
 * order number. As in CustomScanModel, each pick is held both as an object and as an int RefID,
 * and the RefID only resolves once CurrentPersonalityModel is set. ValidateSystemsInChannel checks
 * the system and then calls ValidateSelectedChannel, so every system check also revalidates the
 * channel. The SetDataError and RemoveError overrides push changes upward by asking the parent
 * CustomScanModel to recompute its ChannelCollections error, so ParentModel must be a
 * CustomScanModel before any validation runs.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class CustomScanChannelModel : ChildDataElementModel
    {
        public CustomScanChannelModel()
        {
            ElementName = "CustomScan Channel";
        }

        private SystemModel _selectedSystem;

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "System")]
        [CompareProperty("System", 2, true, "Name", "", false)]
        public SystemModel SelectedSystem
        {
            get { return _selectedSystem; }
            set
            {
                // RegisterEvent gets the old system before the field is overwritten. The ref is
                // updated before validation, so if validation drops the system, the ref keeps the
                // old RefID.
                RegisterEvent(value, _selectedSystem, ValidateSystemsInChannel);
                _selectedSystem = value;
                AssignRefIdOnSelectedSystem();
                ValidateSystemsInChannel();
            }
        }

        private int _SelectedSystemRef;

        public int SelectedSystemRef
        {
            get { return _SelectedSystemRef; }
            set
            {
                // With no CurrentPersonalityModel the lookup is skipped and only the int is
                // stored.
                _SelectedSystemRef = value;
                AssignSelectedSystemOnRefID();
            }
        }

        private ChildDataElementModel _selectedChannel;

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Channel/Group")]
        public ChildDataElementModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                RegisterEvent(value, _selectedChannel, ValidateSelectedChannel);
                _selectedChannel = value;
                AssignRefIdOnSelectedChannel();
                ValidateSelectedChannel();
            }
        }

        private int _selectedChannelRef;

        public int SelectedChannelRef
        {
            get { return _selectedChannelRef; }
            set
            {
                _selectedChannelRef = value;
                AssignSelectedChannelOnRefID();
            }
        }

        /// <summary>
        /// Starts at 0, so GetAdditionalString returns " for Channel 0" until an order is set.
        /// </summary>
        private int _order = 0;

        [Field(FieldName = "Order")]
        public int CScanChannelOrder
        {
            get { return _order; }
            set
            {
                _order = value;
                // The int is mirrored into the inherited string Order (5 becomes "5"), and error
                // details are refreshed because the order appears in GetAdditionalString.
                Order = value.ToString();
                ValidateAdditionalString();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Channel/Group",3,false,"","")]
        public string SelectedChannelName
        {
            get
            {
                if (_selectedChannel != null)
                {
                    return _selectedChannel.Order + " " + _selectedChannel.Name;
                }

                return String.Empty;
            }
        }

        private void ValidateSelectedChannel()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            RemoveError("SelectedChannel", "SelectedChannelName", true);

            CustomScanModel customScanModel = ParentModel as CustomScanModel;

            if (_selectedChannel != null && _selectedSystem != null && _selectedSystem.SystemsSet != null && customScanModel != null)
            {
                // A channel that is not in its system's ListOfChannelOrGroup is dropped only when
                // the parent scan has at least one row; the null-conditional makes a null
                // collection count as having no rows.
                if (customScanModel.ChannelCollections?.Count > 0)
                {
                    if (!_selectedSystem.SystemsSet.ListOfChannelOrGroup.Contains(_selectedChannel))
                    {
                        RegisterEvent(null, _selectedChannel, ValidateSelectedChannel);
                        _selectedChannel = null;
                    }
                }
            }

            if (_selectedSystem != null)
            {
                var system = _selectedSystem;
                // A system with no SystemsSet and no channel gets ChannelErrMsg and returns here,
                // skipping the hidden-system test below.
                if (_selectedSystem.SystemsSet == null && _selectedChannel == null)
                {
                    SetDataError("SelectedChannel", Translate.Translate("ChannelErrMsg").ToString(), "SelectedChannelName", true);
                    return;
                }

                if (_selectedChannel != null && _selectedSystem.SystemsSet != null)
                {
                    // Checks every entry in the set whose Order equals the picked channel's Order;
                    // any such entry with a null or empty ChannelName raises ChannelErrMsg. For
                    // example, picked Order "2" matching an entry with Order "2" and ChannelName
                    // "" gives the error.
                    foreach (SetChildItemBase channelorgroup1 in _selectedSystem.SystemsSet.ListOfChannelOrGroup)
                    {
                        if (channelorgroup1.Order == _selectedChannel.Order)
                        {
                            if (string.IsNullOrEmpty(channelorgroup1.ChannelName))
                            {
                                SetDataError("SelectedChannel", Translate.Translate("ChannelErrMsg").ToString(), "SelectedChannelName", true);
                            }
                        }
                    }
                    
                }
                else if (!system.IsHidden)
                {
                    // Reached when the channel is empty, or when a channel is set but the system
                    // has no SystemsSet; unless the system is hidden, this sets CustomScanErrMsg
                    // and clears the channel.
                    SetDataError("SelectedChannel", Translate.Translate("CustomScanErrMsg").ToString(), "SelectedChannelName", true);
                    _selectedChannel = null;
                }
            }
        }

        public void ValidateSystemsInChannel()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            RemoveError("SelectedSystem", "SelectedSystemName", true);

            CustomScanModel customScanModel = ParentModel as CustomScanModel;

            if (_selectedSystem != null && customScanModel != null)
            {
                if (customScanModel.ChannelCollections?.Count > 0)
                {
                    // A system that is no longer in the personality's SystemsList is detached and
                    // cleared, again only when the parent has rows.
                    if (!CurrentPersonalityModel.SystemsList.Contains(_selectedSystem))
                    {
                        RegisterEvent(null, _selectedSystem, ValidateSystemsInChannel);
                        _selectedSystem = null;
                    }
                }
            }

            // With no system, the channel and its error are cleared and SysReqErrMsg is set;
            // ValidateSelectedChannel then finds no system and adds nothing.
            if (_selectedSystem == null)
            {
                RemoveError("SelectedChannel", "SelectedChannelName", true);
                _selectedChannel = null;
                SetDataError("SelectedSystem", Translate.Translate("SysReqErrMsg").ToString(), "SelectedSystemName", true);
            }
            ValidateSelectedChannel();
        }
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            base.SetDataError(propertyName, message, ctrlName, isreferenceinGrid);

            // Casts ParentModel to CustomScanModel and counts rows with HasError. At 0 or 1 the
            // parent recomputes its ChannelCollections error, so the first failing row sets it; at
            // two or more that error is already present.
            int errorCount = ((CustomScanModel)ParentModel).ChannelCollections.Where(a => a.HasError).Count();

            if (errorCount == 1 || errorCount == 0)
            {
                ParentModel.ValidateChildElementsForParent();
            }
        }
        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            base.RemoveError(propertyName, controlName, isreferenceinGrid);

            int errorCount = ((CustomScanModel)ParentModel).ChannelCollections.Where(a => a.HasError).Count();

            // The parent is recomputed only when it already has a ChannelCollections entry in
            // ListOfError and at most one row still has an error, so the parent's error can clear
            // once the last failing row is fixed. CurrentPersonalityModel is read without a null
            // check, and the validators here call this method only after their own check.
            if (CurrentPersonalityModel.ListOfError.ContainsKey(ParentModel))
            {
                if (CurrentPersonalityModel.ListOfError[ParentModel].Any(a => a.PropertyName == "ChannelCollections"))
                {
                    if (errorCount == 1 || errorCount == 0)
                    {
                        ParentModel.ValidateChildElementsForParent();
                    }
                }
            }
        }
        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var temp = CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _SelectedSystemRef).ToList();
                // The first system with a matching RefID wins, or null if none matches;
                // RegisterEvent is given null as the old value.
                _selectedSystem = (temp.Count > 0) ? temp[0] as SystemModel : null;
                RegisterEvent(_selectedSystem, null, ValidateSystemsInChannel);
                ValidateSystemsInChannel();
            }
        }

        public void AssignRefIdOnSelectedSystem()
        {
            _SelectedSystemRef = _selectedSystem == null ? 0 : _selectedSystem.RefID;
        }

        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                // Without a resolved system that has a SystemsSet, the channel is left unchanged.
                if (_selectedSystem != null && _selectedSystem.SystemsSet != null)
                {
                    var temp =
                        _selectedSystem.SystemsSet.ListOfChannelOrGroup.Where(a => a.RefID == _selectedChannelRef)
                            .ToList();
                    _selectedChannel = (temp.Count > 0) ? temp[0] : null;
                    RegisterEvent(_selectedChannel, null, ValidateSelectedChannel);
                    ValidateSelectedChannel();
                }
            }
        }

        public void AssignRefIdOnSelectedChannel()
        {
            _selectedChannelRef = _selectedChannel == null ? 0 : _selectedChannel.RefID;
        }

        public override void AssignReferenceOnID()
        {              
            // The system is resolved first because the channel lookup reads the system's
            // SystemsSet.
            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidateSystemsInChannel();
        }

        public override string GetAdditionalString()
        {
            // For example, CScanChannelOrder 4 gives " for Channel 4".
            return ( " for Channel " + CScanChannelOrder );
        }

        internal override void ValidateAdditionalString()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }
            // Skipped before the row is attached to a personality; otherwise this row is passed to
            // RaiseUpdateErrorDetails with a null second argument, so the changed order reaches
            // it.
            CurrentPersonalityModel.RaiseUpdateErrorDetails(this, null);
        }
    }
}
