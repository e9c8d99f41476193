/*
 * Holds one custom scan: a collection of channel rows plus two priority picks, each a system and a
 * channel that belongs to that system. Each pick is stored twice, as an object and as an int
 * RefID. Setting the object writes the RefID. Setting the RefID looks up the object in
 * CurrentPersonalityModel, but only once that model is present. Validation flows downward:
 * ValidateSystems drops priority systems no longer in the personality, clears their channels,
 * checks both priority channels and then each channel row. Rows report back upward through
 * ValidateChildElementsForParent, which also clears a priority system that no row uses.
 * AssignReferenceOnID must run after CurrentPersonalityModel is set, and it resolves systems
 * before channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
namespace RPM2_Model
{
    public class CustomScanModel : OptionsBase
    {
        public CustomScanModel()
        {
            ElementName = "CustomScan";
        }
        /// <summary>
        /// Each item must be a CustomScanChannelModel, because ValidateSystems,
        /// ValidateChildElementsForParent and AssignReferenceOnID cast every item to that type in
        /// their foreach loops, which throws InvalidCastException for any other
        /// ChildDataElementModel.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _channelCollections;

        [Field(FieldName = "Items Count")]
        [CompareProperty("Custom Scan Channels", 12, false, "", "Order", true)]
        public ObservableCollection<ChildDataElementModel> ChannelCollections
        {
            get { return _channelCollections; }
            // Plain assignment: no validation runs here, and the rows get no ParentModel or
            // CurrentPersonalityModel until AssignReferenceOnID runs.
            set
            {
                _channelCollections = value;
            }
        }

        private SystemModel _prioritySelectedSystem1;

        /// <summary>
        /// The object is marked never to be YAML-serialized, so the selection is carried by
        /// PrioritySelectedSystem1Ref instead.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Priority1 System")]
        [CompareProperty("Priority 1 System",2,true,"Name","",false)]
        public SystemModel PrioritySelectedSystem1
        {
            get { return _prioritySelectedSystem1; }
            set
            {
                // RegisterEvent is called before the field is overwritten, so it still receives
                // the previous system as its old-value argument.
                RegisterEvent(value, _prioritySelectedSystem1, ValidateSystems);
                _prioritySelectedSystem1 = value;
                // The ref is written before validation, so if ValidateSystems then drops the
                // system, the field becomes null while the ref keeps the old RefID.
                AssignRefIdOnSelectedSystem();
                ValidateSystems();
            }
        }

        /// <summary>
        /// Zero means no selection, because AssignRefIdOnSelectedSystem writes 0 when the system is
        /// null.
        /// </summary>
        private int _PrioritySelectedSystem1Ref;

        public int PrioritySelectedSystem1Ref
        {
            get { return _PrioritySelectedSystem1Ref; }
            set
            {
                // The int is stored first and then resolved; with no CurrentPersonalityModel the
                // resolve does nothing, and the int waits for AssignReferenceOnID.
                _PrioritySelectedSystem1Ref = value;
                AssignSelectedSystemOnRefID();
            }
        }

        private ChildDataElementModel _prioritySelectedChannel1;

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Priority1 Channel")]
        public ChildDataElementModel PrioritySelectedChannel1
        {
            get { return _prioritySelectedChannel1; }
            set
            {
                // Same order as the system setter: RegisterEvent sees the old channel, the ref is
                // updated, and then ValidateSelectedChannel1 may set the field to null if the
                // channel is not in the priority 1 system's set.
                RegisterEvent(value, _prioritySelectedChannel1, ValidateSelectedChannel1);
                _prioritySelectedChannel1 = value;
                AssignRefIdOnSelectedChannel();
                ValidateSelectedChannel1();
            }
        }

        private int _prioritySelectedChannel1Ref;

        public int PrioritySelectedChannel1Ref
        {
            get { return _prioritySelectedChannel1Ref; }
            set
            {
                // The lookup searches the current priority 1 system's SystemsSet, so the system
                // must be resolved first; otherwise the channel is left as it was.
                _prioritySelectedChannel1Ref = value;
                AssignSelectedChannelOnRefID();
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 1 Channel",3,true,"","",false)]
        public string PrioritySelectedChannel1Name
        {
            // Comparison text is Order and Name joined by a space, so Order "3" and Name "Pump"
            // give "3 Pump"; the text is empty when no channel is picked.
            get
            {
                if (_prioritySelectedChannel1 != null)
                {
                    return (_prioritySelectedChannel1.Order + " " + _prioritySelectedChannel1.Name);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Priority 2 mirrors priority 1 field for field, and both system setters call the same
        /// ValidateSystems, so changing either system revalidates both picks and every row.
        /// </summary>
        private SystemModel _prioritySelectedSystem2;

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Priority2 System")]
        [CompareProperty("Priority 2 System",4,true,"Name","",false)]
        public SystemModel PrioritySelectedSystem2
        {
            get { return _prioritySelectedSystem2; }
            set
            {
                RegisterEvent(value, _prioritySelectedSystem2, ValidateSystems);
                _prioritySelectedSystem2 = value;
                AssignRefIdOnSelectedSystem2();
                ValidateSystems();
            }
        }

        private int _PrioritySelectedSystem2Ref;

        public int PrioritySelectedSystem2Ref
        {
            get { return _PrioritySelectedSystem2Ref; }
            set
            {
                _PrioritySelectedSystem2Ref = value;
                AssignSelectedSystemOnRefID2();
            }
        }

        private ChildDataElementModel _prioritySelectedChannel2;

        [YamlSerialize(YamlSerializeMethod.Never)]
        [Field(FieldName = "Priority2 Channel")]
        public ChildDataElementModel PrioritySelectedChannel2
        {
            get { return _prioritySelectedChannel2; }
            set
            {
                RegisterEvent(value, _prioritySelectedChannel2, ValidateSelectedChannel2);
                _prioritySelectedChannel2 = value;
                AssignRefIdOnSelectedChannel2();
                ValidateSelectedChannel2();
            }
        }

        private int _prioritySelectedChannel2Ref;

        public int PrioritySelectedChannel2Ref
        {
            get { return _prioritySelectedChannel2Ref; }
            set
            {
                _prioritySelectedChannel2Ref = value;
                AssignSelectedChannelOnRefID2();
            }
        }


        [YamlSerialize(YamlSerializeMethod.Never)]
        [CompareProperty("Priority 2 Channel",5,true,"","",false)]
        public string PrioritySelectedChannel2Name
        {
            get
            {
                if (_prioritySelectedChannel2 != null)
                {
                    return (_prioritySelectedChannel2.Order + " " + _prioritySelectedChannel2.Name);
                }

                return String.Empty;
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // Writes the backing field, so a fresh empty collection replaces any existing rows
            // without going through the setter.
            _channelCollections = new ObservableCollection<ChildDataElementModel>();
        }

        private void ValidateSystems()
        {
            // Does nothing until CurrentPersonalityModel is set, which is why each
            // Assign...OnRefID method calls it again once the model is known.
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            RemoveError("PrioritySelectedSystem1");
            RemoveError("PrioritySelectedSystem2");


            if (_prioritySelectedSystem1 != null)
            {
                // A system that has been removed from the personality is detached: RegisterEvent
                // gets null as the new value along with the old system, and the field is cleared
                // directly, which skips the setter and leaves PrioritySelectedSystem1Ref
                // unchanged.
                if (!CurrentPersonalityModel.SystemsList.Contains(_prioritySelectedSystem1))
                {
                    RegisterEvent(null, _prioritySelectedSystem1, ValidateSystems);
                    _prioritySelectedSystem1 = null;
                }
            }

            if (_prioritySelectedSystem2 != null)
            {
                if (!CurrentPersonalityModel.SystemsList.Contains(_prioritySelectedSystem2))
                {
                    RegisterEvent(null, _prioritySelectedSystem2, ValidateSystems);
                    _prioritySelectedSystem2 = null;
                }
            }

            // A channel cannot outlive its system: when there is no priority system, the channel
            // and its error are cleared before the channel checks below run.
            if (_prioritySelectedSystem1 == null)
            {
                RemoveError("PrioritySelectedChannel1");
                _prioritySelectedChannel1 = null;

            }

            if (_prioritySelectedSystem2 == null)
            {
                RemoveError("PrioritySelectedChannel2");
                _prioritySelectedChannel2 = null;
            }

            // Channel checks come after the system checks because they read the systems, which may
            // now be null.
            ValidateSelectedChannel1();
            ValidateSelectedChannel2();

            if (_channelCollections != null && _channelCollections.Count > 0)
            {
                // Each row repeats the system check for its own SelectedSystem, so one change to
                // the personality's systems list reaches every row.
                foreach (CustomScanChannelModel channel in _channelCollections)
                {
                    channel.ValidateSystemsInChannel();
                }
            }
        }


        private void ValidateSelectedChannel1()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            RemoveError("PrioritySelectedChannel1");

            // Only a channel that is no longer listed in the system's ListOfChannelOrGroup is
            // dropped; a system without a SystemsSet skips this membership check.
            if (_prioritySelectedChannel1 != null && _prioritySelectedSystem1 != null && _prioritySelectedSystem1.SystemsSet!=null)
            {
                if (!_prioritySelectedSystem1.SystemsSet.ListOfChannelOrGroup.Contains(_prioritySelectedChannel1))
                {
                    RegisterEvent(null, _prioritySelectedChannel1, ValidateSelectedChannel1);
                    _prioritySelectedChannel1 = null;
                }
            }
           
            // If the channel is kept but its system has no SystemsSet, the error is
            // CustomChannelErrMsg1. If there is no channel, the error is CustomChannelPriErr1
            // unless the system is hidden, so a hidden priority 1 system may go without a channel.
            if (_prioritySelectedSystem1 != null)
            {
                if (_prioritySelectedChannel1 != null)
                {

                    if (_prioritySelectedSystem1.SystemsSet == null)
                    {
                        SetDataError("PrioritySelectedChannel1", Translate.Translate("CustomChannelErrMsg1").ToString(), "cmboChannelHeader");
                    }
                }
                else if(!PrioritySelectedSystem1.IsHidden)
                {
                    SetDataError("PrioritySelectedChannel1", Translate.Translate("CustomChannelPriErr1").ToString(), "cmboChannelHeader");
                    _prioritySelectedChannel1 = null;
                }
            }
        }

        private void ValidateSelectedChannel2()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            RemoveError("PrioritySelectedChannel2");

            if (_prioritySelectedChannel2 != null && _prioritySelectedSystem2 != null && _prioritySelectedSystem2.SystemsSet != null)
            {
                if (!_prioritySelectedSystem2.SystemsSet.ListOfChannelOrGroup.Contains(_prioritySelectedChannel2))
                {
                    RegisterEvent(null, _prioritySelectedChannel2, ValidateSelectedChannel2);
                    _prioritySelectedChannel2 = null;
                }
            }

            // There is no IsHidden test here: a priority 2 system without a channel always gets
            // CustomChannelPriErr2.
            if (_prioritySelectedSystem2 != null)
            {
                if (_prioritySelectedChannel2 != null)
                {
                    if (_prioritySelectedSystem2.SystemsSet == null)
                    {
                        SetDataError("PrioritySelectedChannel2", Translate.Translate("CustomChannelErrMsg2").ToString(), "cmboChannelHeader1");
                    }
                }
                else
                {
                    SetDataError("PrioritySelectedChannel2", Translate.Translate("CustomChannelPriErr2").ToString(), "cmboChannelHeader1");
                    _prioritySelectedChannel2 = null;
                }
            }
        }

        public override void ValidateName<T>(T model)
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            // A name in an unsupported language gets the ToCheckLanguage error and skips the check
            // in the else branch.
            if (!CommonFunctionalities.IsInSupportedLanguage(Name))
            {
                SetDataError("CustomScanName", Translate.Translate("ToCheckLanguage").ToString(), "Name");
            }
            else
            {
                // Passes this scan, every entry of the CustomScanOptionModel's CustomScanList cast
                // to DataElementModel, and CommonFunctionalities.LongNameLength to
                // ValidateDataElementName.
                var optionsHead = CurrentPersonalityModel.GetOption<CustomScanOptionModel>(ViewModelEnum.CustomScan);
                List<DataElementModel> dataElementModel = new List<DataElementModel>(
                                optionsHead.CustomScanList.Cast<DataElementModel>());

                CurrentPersonalityModel.ValidateDataElementName(this, dataElementModel, CommonFunctionalities.LongNameLength);
            }
        }

        public override void ValidateChildElementsForParent()
        {
            if (CurrentPersonalityModel == null)
            {
                return;
            }

            // The ChannelCollections error is rebuilt from scratch: it is removed, then set again
            // if any row has HasError. ChannelCollections must not be null here, which
            // SetDefaultValues ensures.
            RemoveError("ChannelCollections");

            if (ChannelCollections.Any(a => a.HasError))
            {
                SetDataError("ChannelCollections", Translate.Translate("ErrorInCha").ToString(), "ItemsCount");
            }

            // The priority system must be the SelectedSystem of at least one row, matched by
            // reference; otherwise it is cleared through the setter, which zeroes its ref and
            // reruns ValidateSystems. For example, with rows on systems A and B and priority 1 set
            // to C, nothing matches, so priority 1 and its channel both become null.
            if (PrioritySelectedSystem1 != null)
            {
                bool hasFound = false;
                foreach (CustomScanChannelModel collection in _channelCollections)
                {
                    if (collection.SelectedSystem == PrioritySelectedSystem1)
                    {
                        hasFound = true;
                        break;
                    }
                }
                if (!hasFound)
                {
                    PrioritySelectedSystem1 = null;
                }
            }


            if (PrioritySelectedSystem2 != null)
            {
                bool hasFound = false;
                foreach (CustomScanChannelModel collection in _channelCollections)
                {
                    if (collection.SelectedSystem == PrioritySelectedSystem2)
                    {
                        hasFound = true;
                        break;
                    }
                }
                if (!hasFound)
                {
                    PrioritySelectedSystem2 = null;
                }
            }
        }

        public void AssignSelectedSystemOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                var temp =
                    CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _PrioritySelectedSystem1Ref).ToList();
                // Takes the first system whose RefID matches. If none matches, including ref 0
                // when no system has RefID 0, the result is null. The ref itself is not rewritten.
                _prioritySelectedSystem1 = temp.Count() > 0 ? (temp[0] as SystemModel) : null;
                // The old value is passed as null because the previous object is overwritten here
                // without being handed to RegisterEvent.
                RegisterEvent(_prioritySelectedSystem1, null, ValidateSystems);
                ValidateSystems();
            }
        }

        public void AssignRefIdOnSelectedSystem()
        {
            _PrioritySelectedSystem1Ref = _prioritySelectedSystem1 == null ? 0 : _prioritySelectedSystem1.RefID;
        }

        public void AssignSelectedChannelOnRefID()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_prioritySelectedSystem1 != null && _prioritySelectedSystem1.SystemsSet != null)
                {
                    var temp =
                    _prioritySelectedSystem1.SystemsSet.ListOfChannelOrGroup.Where(
                        a => a.RefID == _prioritySelectedChannel1Ref).ToList();
                    // Only runs when a system with a SystemsSet is resolved; the first channel or
                    // group with a matching RefID wins, and no match gives null.
                    _prioritySelectedChannel1 = temp.Count() > 0 ? temp[0] : null;
                    RegisterEvent(_prioritySelectedChannel1, null, ValidateSelectedChannel1);
                    ValidateSelectedChannel1();
                }
            }
        }

        public void AssignRefIdOnSelectedChannel()
        {
            _prioritySelectedChannel1Ref = _prioritySelectedChannel1 == null ? 0 : _prioritySelectedChannel1.RefID;
        }

        public void AssignRefIdOnSelectedSystem2()
        {
            _PrioritySelectedSystem2Ref = _prioritySelectedSystem2 == null ? 0 : _prioritySelectedSystem2.RefID;
        }

        public void AssignSelectedSystemOnRefID2()
        {
            if (CurrentPersonalityModel != null)
            {
                var temp =
                    CurrentPersonalityModel.SystemsList.Where(a => a.RefID == _PrioritySelectedSystem2Ref).ToList();
                _prioritySelectedSystem2 = temp.Count() > 0 ? (temp[0] as SystemModel) : null;
                RegisterEvent(_prioritySelectedSystem2, null, ValidateSystems);
                ValidateSystems();
            }
        }

        public void AssignRefIdOnSelectedChannel2()
        {
            _prioritySelectedChannel2Ref = _prioritySelectedChannel2 == null ? 0 : _prioritySelectedChannel2.RefID;
        }

        public void AssignSelectedChannelOnRefID2()
        {
            if (CurrentPersonalityModel != null)
            {
                if (_prioritySelectedSystem2 != null && _prioritySelectedSystem2.SystemsSet != null)
                {
                    var temp =
                    _prioritySelectedSystem2.SystemsSet.ListOfChannelOrGroup.Where(
                        a => a.RefID == _prioritySelectedChannel2Ref).ToList();
                    _prioritySelectedChannel2 = temp.Count() > 0 ? temp[0] : null;
                    RegisterEvent(_prioritySelectedChannel2, null, ValidateSelectedChannel2);
                    ValidateSelectedChannel2();
                }
            }
        }

        public override void AssignReferenceOnID()
        {
            // Systems are resolved before channels because each channel lookup reads its system's
            // SystemsSet.
            AssignSelectedSystemOnRefID();
            AssignSelectedChannelOnRefID();
            AssignSelectedSystemOnRefID2();
            AssignSelectedChannelOnRefID2();

            // Each row gets the personality and this scan as its parent before it resolves,
            // because row validation returns early without CurrentPersonalityModel and the row's
            // error overrides cast ParentModel to CustomScanModel.
            foreach (CustomScanChannelModel channel in ChannelCollections)
            {
                channel.CurrentPersonalityModel = CurrentPersonalityModel;
                channel.ParentModel = this;
                channel.AssignReferenceOnID();
                channel.RunBusinessRule();
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            // After the base rules, the systems and channels are validated first and the name
            // last.
            ValidateSystems();
            ValidateName(this);
        }

        public override string GetParentName()
        {
            return (Name);
        }
    }
}
