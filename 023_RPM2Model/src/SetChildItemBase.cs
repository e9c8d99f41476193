/*
 * Base for items held inside a set, such as phone calls. It adds a channel name that aliases Name,
 * a selected voice annunciation entry, and a subscription to the personality's event aggregator
 * for voice file changes. Its SetDataError and RemoveError overrides first update this item's
 * errors. Then, when at most one sibling in the parent SetModel still has an error, they ask the
 * parent to revalidate its child elements. SetDefaultValues subscribes to the aggregator and
 * UnRegisterAllEvents unsubscribes. AssignReferenceOnID and Handle both rebind the selected voice
 * entry by its Index.
 */
using System;
using System.Linq;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Defines the SetChildItemBase
    /// </summary>
    [Serializable]
    public class SetChildItemBase : ChildDataElementModel, IHandle<VACFileChangeMode>
    {
        private VoiceAnnunciationUtilities.VoiceDataProgramInfo _selectedVA;
        private IRPMEventAggregator _setEventAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetChildItemBase"/> class.
        /// </summary>
        public SetChildItemBase()
        {
        }

        /// <summary>
        /// Gets or sets ChannelName
        /// </summary>
        [CompareProperty("Channel Name", 1)]
        [Field(FieldName = "Channel Name", SupportedRadios = ErrorHandlingForRadios.None)]
        public string ChannelName
        {
            get
            {
                // There is no separate field: ChannelName reads and writes Name, so ValidateName's
                // checks on Name apply to it.
                return this.Name;
            }

            set
            {
                this.Name = value;
            }
        }

        /// <summary>
        /// Gets or Set Event Aggregator
        /// </summary>
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public IRPMEventAggregator SetEventAggregator
        {
            get
            {
                return this._setEventAggregator;
            }

            set
            {
                // The old aggregator is unsubscribed before the new one is stored, so the item
                // gets messages from at most one aggregator. Assigning null only unsubscribes;
                // assigning the same instance unsubscribes and then subscribes again.
                if (this._setEventAggregator != null)
                {
                    this._setEventAggregator.Unsubscribe(this);
                }

                this._setEventAggregator = value;

                if (this._setEventAggregator != null)
                {
                    this._setEventAggregator.Subscribe(this);
                }
            }
        }

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            this.ValidateName(this);
        }

        /// <summary>
        /// Used to Validate the Name of the Set
        /// </summary>        
        public override void ValidateName<T>(T model)
        {
            if (this.CurrentPersonalityModel == null)
            {
                return;
            }

            this.RemoveError("ChannelName");
            // Unsupported characters are checked first and return early, so no length error is
            // added on top. Errors are recorded under property Name and control ChannelName, with
            // "Channel Name" as the field name shown.
            if (!CommonFunctionalities.ValidateSpecialCharacters(this.Name))
            {
                this.SetDataError(
                    "Name",
                    RPM2_Utilities.Translator.Translate.Translate("UnsupportedCharacters").ToString(),
                    "ChannelName",
                    false,
                    "Channel Name");
                return;
            }

            if (this.ChannelName != null && this.ChannelName.Length > CommonFunctionalities.NameLength)
            {
                this.SetDataError(
                    "Name",
                    RPM2_Utilities.Translator.Translate.Translate("ChannelNameLength").ToString(),
                    "ChannelName",
                    false,
                    "Channel Name");
            }
        }

        public VoiceAnnunciationUtilities.VoiceDataProgramInfo SelectedVA
        {
            get
            {
                return _selectedVA;
            }
            set
            {
                _selectedVA = value;
            }
        } 

        [CompareProperty("Voice Annunciation", 3, true)]
        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public string SelectedVAName => _selectedVA != null ? $"{_selectedVA.Index} {_selectedVA.Name}" :string.Empty;

        [YamlSerializeAttribute(YamlSerializeMethod.Never)]
        public IVoiceAnnunciationUtility VoiceAnnunciationUtility { get; set; }

        /// <summary>
        /// validate the Model on the behalf of DataErrorInfo
        /// </summary>
        /// <param name="propertyName">Name of the Property</param>
        /// <param name="message">ErrorMessage</param>
        /// <param name="ctrlName">Associated ctrlName</param>
        /// <param name="isreferenceinGrid">true if this is the reference to the GridView</param>
        internal override void SetDataError(string propertyName, string message, string ctrlName, bool isreferenceinGrid = false, string overRideFieldAttributeName = "")
        {
            base.SetDataError(propertyName, message, ctrlName, isreferenceinGrid, overRideFieldAttributeName);

            // ParentModel must be a SetModel, or the cast throws. Siblings with errors are counted
            // after the base call. Example: if this is the first child to fail, the count is 1 and
            // the parent revalidates; with three failing children it does not.
            int valueElement = ((SetModel)this.ParentModel).ListOfChannelOrGroup.Where(a => a.HasError).Count();
            if ((valueElement == 1) || (valueElement == 0))
            {
                this.ParentModel.ValidateChildElementsForParent();
            }
        }

        /// <summary>
        /// validate the Model on the behalf of DataErrorInfo
        /// </summary>
        /// <param name="propertyName">Name of the Property</param>
        /// <param name="message">ErrorMessage</param>
        /// <param name="ctrlName">Associated ctrlName</param>
        /// <param name="radio">Error Handling For the respected Radio</param>
        /// <param name="isreferenceinGrid">true if this is the reference to the GridView</param>
        internal override void SetDataError(string propertyName, string message, string ctrlName, ErrorHandlingForRadios radio, bool isreferenceinGrid = false, string gridColumnName = "", string overRideFieldAttributeName = "")
        {
            // The base call always receives false and an empty string, whatever grid flag and
            // names the caller passed, and the override field name is not forwarded.
            base.SetDataError(propertyName, message, ctrlName, radio, false, string.Empty);

            int valueElement = ((SetModel)this.ParentModel).ListOfChannelOrGroup.Where(a => a.HasError).Count();
            if ((valueElement == 1) || (valueElement == 0))
            {
                this.ParentModel.ValidateChildElementsForParent();
            }
        }

        /// <summary>
        /// Removes all errors from Errors dictionary
        /// </summary>
        /// <param name="propertyName">Specifying the Property name for which the Error has to removed</param>
        /// <param name="controlName">Name of the Control</param>
        /// <param name="isreferenceinGrid">true if this is the reference to the GridView</param>
        internal override void RemoveError(string propertyName, string controlName = "", bool isreferenceinGrid = false, string overRideFieldName = "")
        {
            base.RemoveError(propertyName, string.Empty);

            int valueElement = ((SetModel)this.ParentModel).ListOfChannelOrGroup.Where(a => a.HasError).Count();
            // CurrentPersonalityModel is read without a null check, so callers need one attached.
            // The parent is revalidated only when it holds a ListOfChannelOrGroup error, at most
            // one child still has an error, and no delete is running. Example: a parent flagged
            // because of one child's bad name is rechecked once that error is removed and the
            // count drops to 0.
            if (this.CurrentPersonalityModel.ListOfError.ContainsKey(this.ParentModel))
            {
                if (this.CurrentPersonalityModel.ListOfError[this.ParentModel].Any(a => a.PropertyName == "ListOfChannelOrGroup"))
                {
                    if ((valueElement == 1) || (valueElement == 0))
                    {
                        if (!this.CurrentPersonalityModel.isFromDelete)
                        {
                            this.ParentModel.ValidateChildElementsForParent();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to Set Default Values for Properties
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The voice selection is cleared. The aggregator is assigned through the property,
            // which also drops any earlier subscription.
            this._selectedVA = null;

            if (this.CurrentPersonalityModel != null)
            {
                this.SetEventAggregator = this.CurrentPersonalityModel.PersonalityEventAggregator;
            }
        }

        public override void AssignReferenceOnID()
        {
            base.AssignReferenceOnID();
            this.AssignVARef();
        }

        /// <summary>
        /// Method to Set Voice Ref.
        /// </summary>
        public void AssignVARef()
        {
            if (this.CurrentPersonalityModel != null)
            {
                var varModel = this.CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VoiceAnnunciationModel);

                if (varModel != null && varModel.VATogglingEventsList != null && varModel.VATogglingEventsList.Count > 0 && (varModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList != null && (varModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Count > 0 && this._selectedVA != null)
                {
                    // Only the first toggling event's audio list is searched. The selection
                    // becomes the entry with the same Index; if none matches, FirstOrDefault
                    // yields null and the selection is cleared.
                    this._selectedVA = (varModel.VATogglingEventsList[0] as VATogglingEventModel).AudioDataList.Where(a => a.Index == this._selectedVA.Index).FirstOrDefault();
                }
            }
        }

        public void Handle(VACFileChangeMode FileChangeMode)
        {
            if (SelectedVA != null && VoiceAnnunciationUtility != null )
            {
                int _recentlySelectedVAIndex = SelectedVA.Index;
                if(VoiceAnnunciationUtility != null)
                {
                    var _varFileList = VoiceAnnunciationUtility.IAudioFiles;
                    // On FileChange the selection becomes the first audio file with the same
                    // Index; if none matches, the old object stays selected. RemoveInstance clears
                    // the selection, and other modes change nothing.
                    if (FileChangeMode == VACFileChangeMode.FileChange)
                    {
                        foreach (var varFileInfo in _varFileList)
                        {
                            if (varFileInfo.Index == _recentlySelectedVAIndex)
                            {
                                SelectedVA = varFileInfo;
                                return;
                            }
                        }
                    }
                    else if (FileChangeMode == VACFileChangeMode.RemoveInstance)
                    {
                        SelectedVA = null;
                    }
                }
            }
        }

        internal override void UnRegisterAllEvents()
        {
            base.UnRegisterAllEvents();
            // The field keeps its reference after unsubscribing, so a later assignment to
            // SetEventAggregator unsubscribes it once more before subscribing the new one.
            if (_setEventAggregator != null)
            {
                _setEventAggregator.Unsubscribe(this);
            }
        }
    }
}
