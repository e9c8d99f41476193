/*
 * Exposes one tone sequence model for editing, with most properties passing straight through to
 * ToneSequencesModel and raising change notifications only on a real change. The model constructor
 * builds the encode type choices (T99, DCTS and SRTPS, or whatever the model already stores) and
 * selects one. Selecting an encode type discards the frequencies of the type being left, rebuilds
 * the encoding trigger choices and raises ValidateToneBasedEvent. The parameterless constructor
 * adds a new sequence to the tone encode option and registers itself in EncodeTypeNameHolder, so
 * EncodeType's parameterless constructor can attach a new encode type model to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using RPM2_Model;
using System.Reflection;
using System.Xml.Linq;
using RPM2_Utilities;
using System.Windows;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ToneSequenceOption : ErrorModelBase
    {
        /// <summary>
        /// Subscribers are invoked with no arguments after the encoding trigger changes and after
        /// every encode type change.
        /// </summary>
        public delegate void ValidateToneBasedDelegate();

        public event ValidateToneBasedDelegate ValidateToneBasedEvent;


        private List<string> _toneSequenceSource;

        /// <summary>
        /// The attribute keeps this list out of YAML serialization; the setter notifies even when
        /// the same list is assigned again.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> ToneSequenceSource
        {
            get
            {
                return _toneSequenceSource;
            }
            set
            {
                    _toneSequenceSource = value;
                    this.NotifyOfPropertyChange("ToneSequenceSource");
            }
        }

        private List<EncodeType> _encodeTypeSource;
        /// <summary>
        /// Holds the encode type view models offered for selection; GetEncodeTypeSource fills it
        /// and SetDefaultEncodeType searches it.
        /// </summary>
        public List<EncodeType> EncodeTypeSource
        {
            get
            {
                return _encodeTypeSource;
            }
            set
            {
                _encodeTypeSource = value;
                this.NotifyOfPropertyChange("EncodeTypeSource");
            }
        }
       

        /// <summary>
        /// Nothing is raised when the value is unchanged. While _validationflag is set,
        /// notification uses NotifyOfPropertyChange, otherwise RaisePropertyChanged; the other
        /// setters make the same choice.
        /// </summary>
        public string ToneEncodeSequence
        {
            get
            {
                return CurrentToneSequencesModel.ToneEncodeSequence;
            }
            set
            {
                if (CurrentToneSequencesModel.ToneEncodeSequence != value)
                {
                    CurrentToneSequencesModel.ToneEncodeSequence = value;
                    if (_validationflag)
                        NotifyOfPropertyChange("ToneEncodeSequence");
                    else
                        RaisePropertyChanged("ToneEncodeSequence");
                }

            }
        }

        private EncodeType _encodeType;

        /// <summary>
        /// A null assignment is ignored entirely. Switching to a different instance first strips
        /// the outgoing type: each frequency item is removed and disposed, its list is cleared, and
        /// its model's frequency list is cleared, so frequencies do not survive a type switch.
        /// Reassigning the same instance skips that step but still rebuilds the triggers and
        /// notifies.
        /// </summary>
        public EncodeType ToneEncodeType
        {
            get
            {
                return _encodeType;
            }            
            set
            {
                if (value != null)
                {
                    if (ToneEncodeType != null && !ReferenceEquals(ToneEncodeType, value) && ToneEncodeType.ToneFrequencyList != null)
                    {
                        // Iterates a copy because removing items from the collection being
                        // enumerated would throw.
                        var TemptoneFreqList = new ObservableCollection<ToneFrequencySetting>(ToneEncodeType.ToneFrequencyList);
                        foreach (var item in TemptoneFreqList)
                        {
                            ToneEncodeType.ToneFrequencyList.Remove(item);
                            if (item != null)
                                item.Dispose();                            
                        }
                        
                        ToneEncodeType.ToneFrequencyList.Clear();

                        TemptoneFreqList.Clear();

                        if (TemptoneFreqList as IDisposable != null)
                            (TemptoneFreqList as IDisposable).Dispose();
                        ToneEncodeType.CurrentEncodeTypeModel.ClearFrequencyList();
                    }
                    _encodeType = value;
                    // The model is updated before the triggers are rebuilt, and
                    // OnEncodeTypeChanged reads the new type name through ToneEncodeType.
                    CurrentToneSequencesModel.ToneEncodeType = value.CurrentEncodeTypeModel;
                    OnEncodeTypeChanged();
                    // From here on, OnEncodeTypeChanging may ask for confirmation.
                    _firstTime = false;
                    if (_validationflag)
                        NotifyOfPropertyChange("ToneEncodeType");
                    else
                        RaisePropertyChanged("ToneEncodeType");
                }
            }
        }


        private List<string> _encodingTriggerSource;
        public List<string> EncodingTriggerSource
        {
            get
            {
                return _encodingTriggerSource;
            }
            set
            {
                    _encodingTriggerSource = value;
                    this.NotifyOfPropertyChange("EncodingTriggerSource");
            }
        }

       
       

        public string SelectedEncodingTrigger
        {
            get
            {
                return CurrentToneSequencesModel.SelectedEncodingTrigger;
            }
            set
            {
                if (CurrentToneSequencesModel.SelectedEncodingTrigger != value)
                {
                    CurrentToneSequencesModel.SelectedEncodingTrigger = value;
                    // The event fires before the change notification, so subscribers already see
                    // the new trigger stored in the model.
                    if (ValidateToneBasedEvent != null)
                        ValidateToneBasedEvent();
                    if (_validationflag)
                        NotifyOfPropertyChange("SelectedEncodingTrigger");                    
                    else
                        RaisePropertyChanged("SelectedEncodingTrigger");
                }
            }
        }

        public string SelectedSequenceTriggerPolarity
        {
            get
            {
                return CurrentToneSequencesModel.SelectedSequenceTriggerPolarity;
            }
            set
            {
                if (CurrentToneSequencesModel.SelectedSequenceTriggerPolarity != value)
                {
                    CurrentToneSequencesModel.SelectedSequenceTriggerPolarity = value;
                    if (_validationflag)
                        NotifyOfPropertyChange("SelectedSequenceTriggerPolarity");
                    else
                        RaisePropertyChanged("SelectedSequenceTriggerPolarity");
                }
            }
        }


        public bool AudibleAtTransmit
        {
            get
            {
                return CurrentToneSequencesModel.AudibleAtTransmit;
            }
            set
            {
                if (CurrentToneSequencesModel.AudibleAtTransmit != value)
                {
                    CurrentToneSequencesModel.AudibleAtTransmit = value;
                    if (_validationflag)
                        NotifyOfPropertyChange("AudibleAtTransmit");
                    else
                        RaisePropertyChanged("AudibleAtTransmit");
                }
            }
        }

       
        public string StartDelay
        {
            get
            {
                return CurrentToneSequencesModel.StartDelay;
            }
            set
            {
                if (CurrentToneSequencesModel.StartDelay != value)
                {
                    CurrentToneSequencesModel.StartDelay = value;
                    // The notified name comes from the SequenceFields enum member, so that
                    // member's name must match this property's name for bound views to refresh;
                    // EndDelay and RepeatTone work the same way.
                    if (_validationflag)
                        NotifyOfPropertyChange(ToneEncodeOption.SequenceFields.StartDelay.ToString());
                    else
                        RaisePropertyChanged(ToneEncodeOption.SequenceFields.StartDelay.ToString());
                }
            }
        }

        public string EndDelay
        {
            get
            {
                return CurrentToneSequencesModel.EndDelay;
            }
            set
            {
                if (CurrentToneSequencesModel.EndDelay != value)
                {
                    CurrentToneSequencesModel.EndDelay = value;
                    if (_validationflag)
                        NotifyOfPropertyChange(ToneEncodeOption.SequenceFields.EndDelay.ToString());
                    else
                        RaisePropertyChanged(ToneEncodeOption.SequenceFields.EndDelay.ToString());
                }
            }
        }

        public string RepeatTone
        {
            get
            {
                return CurrentToneSequencesModel.RepeatTone;
            }
            set
            {
                if (CurrentToneSequencesModel.RepeatTone != value)
                {
                    CurrentToneSequencesModel.RepeatTone = value;
                    if (_validationflag)
                        NotifyOfPropertyChange(ToneEncodeOption.SequenceFields.RepeatTone.ToString());
                    else
                        RaisePropertyChanged(ToneEncodeOption.SequenceFields.RepeatTone.ToString());
                }
            }
        }
        /// <summary>
        /// Only stored here; OnEncodeTypeChanging reads it to skip the confirmation prompt.
        /// </summary>
        [DefaultValue(false)]
        public bool IsResetCalled
        {
            get { return _isResetCalled; }
            set
            {
                if (_isResetCalled != value)
                {
                    _isResetCalled = value;
                }
            }
        }
        /// <summary>
        /// Deactivates the selected encode type, and through it its frequency items, before the
        /// base class. ToneEncodeType must be set here, which the model constructor ensures through
        /// SetDefaultEncodeType.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            this.ToneEncodeType.ViewModelDeactivate();
            base.ViewModelDeactivate();
        }

        /// <summary>
        /// True from the model constructor until the first ToneEncodeType assignment, which
        /// SetDefaultEncodeType makes during construction.
        /// </summary>
        private bool _firstTime;

        /// <summary>
        /// Cleared by OnEncodeTypeChanged whenever it finds the flag set.
        /// </summary>
        private bool _isRadioPersonalityLoaded;

        private bool _isResetCalled;

        private ToneSequencesModel _currentToneSequencesModel;
        public ToneSequencesModel CurrentToneSequencesModel
        {
            get { return _currentToneSequencesModel; }

        }

        /// <summary>
        /// True only while the model constructor builds and selects encode types, so setters use
        /// NotifyOfPropertyChange during that span.
        /// </summary>
        public bool _validationflag;
        /// <summary>
        /// Order matters: the model is stored first because GetEncodeTypeSource reads its
        /// EncodeTypeSource, and the source must exist before SetDefaultEncodeType indexes it. A
        /// failure disposes the partly built object and rethrows.
        /// </summary>
        public ToneSequenceOption(ToneSequencesModel toneSequences):base(toneSequences)
        {
            try
            {
                _currentToneSequencesModel = toneSequences;
                IsResetCalled = false;
                _firstTime = true;
                _validationflag = true;
                GetEncodeTypeSource();
                SetDefaultEncodeType();
                _validationflag = false;

            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Creates the tone encode option and appends a new sequence model to its list. The
        /// sequence is named by position: index 0 gets the Sequence1 description, and any later
        /// index, such as 1 or 2, gets Sequence2. It then becomes the option's selected sequence.
        /// EncodeTypeSource starts as an empty list here instead of being filled.
        /// </summary>
        public ToneSequenceOption()
        {
            try
            {
                NameHolder existingObj = new NameHolder();
                existingObj.@object = this;
                existingObj._guid = _guid;
                var currEncodeTypeModel = CurrentPersonalityModel.CreateOption<ToneEncodeModel>(ViewModelEnum.SummaryTone_PersVM);                
                if (currEncodeTypeModel != null)
                {
                    _currentToneSequencesModel = CurrentPersonalityModel.AddCollections<ToneSequencesModel>(currEncodeTypeModel, currEncodeTypeModel.ToneSequencesList) as ToneSequencesModel;
                    CurrentToneSequencesModel.CurrentPersonalityModel = null;
                    if (currEncodeTypeModel.ToneSequencesList.IndexOf(CurrentToneSequencesModel) == 0)
                    {
                        _currentToneSequencesModel.ToneEncodeSequence = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneSequence.Sequence1);
                    }
                    else
                    {
                        _currentToneSequencesModel.ToneEncodeSequence = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.ToneSequence.Sequence2);
                    }
                    this.CurrentElement = _currentToneSequencesModel;
                    currEncodeTypeModel.SelectedToneSequence = CurrentToneSequencesModel;
                    currEncodeTypeModel.SelectedToneSequence.ToneEncodeSequence = CurrentToneSequencesModel.ToneEncodeSequence;
                }
                this.EncodeTypeSource = new List<EncodeType>();
                // Registering the holder lets the parameterless EncodeType constructor find this
                // instance and attach its new model to this sequence. Without a current
                // personality view model, nothing is registered and no event aggregator is copied.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    PersonalityDistributor._currentPersViewModel.EncodeTypeNameHolder = existingObj;
                }
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }


         #region Event Handlers

        /// <summary>
        /// Builds the trigger choices from the selected type name. T99 gets None, PTT, PTT_Dev,
        /// PL_RX and UnaryCompressor; DCTS gets those five plus TX_Over; SRTPS gets None, PTT,
        /// PTT_Dev and TX_Over; any other name gives an empty list. Nothing happens when no encode
        /// type is selected.
        /// </summary>
        public void OnEncodeTypeChanged()
        {
            var triggerSource = new List<string>();
            if (ToneEncodeType != null)
            {
                if (ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.T99_Encode))
                {
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT_Dev));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PL_RX));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.UnaryCompressor));
                }
                else if (ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.DCTS))
                {
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT_Dev));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PL_RX));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.UnaryCompressor));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.TX_Over));
                }
                else if (ToneEncodeType.SelectedToneEncodeType == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.SRTPS))
                {
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.PTT_Dev));
                    triggerSource.Add(CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.TX_Over));
                }

                EncodingTriggerSource = triggerSource;

                // Both branches reset a trigger that is missing from the new list to None. For
                // example, TX_Over chosen under DCTS becomes None after a switch to T99, which
                // lacks it, and an empty list resets any trigger. Setting None when it is already
                // None does nothing because the setter compares first; a real reset fires
                // ValidateToneBasedEvent from the setter as well as below.
                if (!_isRadioPersonalityLoaded)
                {
                    if (EncodingTriggerSource.IndexOf(SelectedEncodingTrigger) == -1 || SelectedEncodingTrigger == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None))
                    {
                        SelectedEncodingTrigger = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None);
                    }
                }
                else
                {
                    _isRadioPersonalityLoaded = false;
                    if (EncodingTriggerSource.IndexOf(SelectedEncodingTrigger) == -1 || SelectedEncodingTrigger == CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None))
                    {
                        SelectedEncodingTrigger = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodingTrigger.None);
                    }
                }
                if (ValidateToneBasedEvent != null)
                    ValidateToneBasedEvent();
            }
        }



        /// <summary>
        /// Returns true unless IsUnityPortableType is true, _firstTime is false and IsResetCalled
        /// is false. Only in that case does a Yes/No box with the translated reset message decide,
        /// and Yes allows the change.
        /// </summary>
        public bool OnEncodeTypeChanging()
        {
            bool allowChange = true;
            if (IsUnityPortableType && !_firstTime && !IsResetCalled)
                allowChange = RPMMessageBox.Show(Translator.Translate.Translate("TE_EncodeTypeResetMessage").ToString(), "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            return allowChange;
        }

       #endregion

        #region Helpers

        /// <summary>
        /// Replaces EncodeTypeSource with a new list. A model with no encode types gets three new
        /// models added through AddCollections in the order T99, DCTS, SRTPS, each named and
        /// wrapped. Otherwise each stored model is wrapped in its stored order. This order decides
        /// the fallback in SetDefaultEncodeType, which takes index 0.
        /// </summary>
        public void GetEncodeTypeSource()
        {
            EncodeTypeSource = new List<EncodeType>();
            if (CurrentToneSequencesModel.EncodeTypeSource.Count == 0)
            {

                var toneT99 = CurrentPersonalityModel.AddCollections<EncodeTypeModel>(CurrentToneSequencesModel, CurrentToneSequencesModel.EncodeTypeSource) as EncodeTypeModel;
                toneT99.SelectedToneEncodeType = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.T99_Encode);
                var toneModel1 = new EncodeType(toneT99);
                EncodeTypeSource.Add(toneModel1);


                var toneDCTS = CurrentPersonalityModel.AddCollections<EncodeTypeModel>(CurrentToneSequencesModel, CurrentToneSequencesModel.EncodeTypeSource) as EncodeTypeModel;
                toneDCTS.SelectedToneEncodeType = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.DCTS);
                var toneModel2 = new EncodeType(toneDCTS);
                EncodeTypeSource.Add(toneModel2);


                var toneSRTPS = CurrentPersonalityModel.AddCollections<EncodeTypeModel>(CurrentToneSequencesModel, CurrentToneSequencesModel.EncodeTypeSource) as EncodeTypeModel;
                toneSRTPS.SelectedToneEncodeType = CommonFunctionalities.GetDescriptionFromEnumValue(ToneEncodeOption.EncodeType.SRTPS);
                var toneModel3 = new EncodeType(toneSRTPS);
                EncodeTypeSource.Add(toneModel3);
            }
            else
            {
                foreach (var item in CurrentToneSequencesModel.EncodeTypeSource)
                {
                    var toneModel = new EncodeType(item as EncodeTypeModel);
                    EncodeTypeSource.Add(toneModel);
                }
            }
        }



        /// <summary>
        /// Matches the model's stored type by name. The loop does not stop at a match, so with
        /// duplicate names the last match wins, and each match passes through the ToneEncodeType
        /// setter. If ToneEncodeType is still null afterwards, the first entry is chosen, which
        /// throws on an empty source.
        /// </summary>
        public void SetDefaultEncodeType()
        {
            if (CurrentToneSequencesModel.ToneEncodeType != null && EncodeTypeSource != null)
            {
                foreach (EncodeType item in EncodeTypeSource)
                {
                    if (CurrentToneSequencesModel.ToneEncodeType.SelectedToneEncodeType == item.SelectedToneEncodeType)
                    {
                        ToneEncodeType = item;
                    }
                }
            }

            if (ToneEncodeType == null)
            {
                ToneEncodeType = EncodeTypeSource[0];
            }
        }

        /// <summary>
        /// Counts frequency items whose FreqValid returns true across every entry in
        /// EncodeTypeSource, not only the selected one; for example, two valid under T99 and one
        /// under DCTS give 3.
        /// </summary>
        public int GetNumValidTones()
        {
            int count = 0;
            for (int j=0;j<EncodeTypeSource.Count;j++)
            {
                   foreach(var item in EncodeTypeSource[j].ToneFrequencyList)
                   {
                       if(item.FreqValid()) count++;
                   }
            }
            return count;
        }
        #endregion
    }
}
