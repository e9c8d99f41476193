/*
 * Presents an ExternalSpeakerOptionsModel, holding external speaker and public address settings,
 * as bindable properties. Each property reads and writes the model directly and raises change
 * notifications, and the paired active-high and active-low setters keep their pair from both being
 * true. Both constructors get the model from a PersonalityModel through CreateOption; if
 * construction fails, the instance disposes itself and rethrows. Handle reacts to band-split
 * definition messages by possibly publishing a notice and refreshing the radio-dependent
 * properties. Dispose removes the instance from the event aggregator before base disposal.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class ExternalSpeakerOptionsViewModel : ErrorModelBase
    {
        /// <summary>
        /// InitDefaultValues writes these fields, but the bound properties below read and write the
        /// model, not these fields.
        /// </summary>
        bool _isExtSpeaker;
        bool _isExtActiveHigh;
        bool _isExtActiveLow;
        UInt16 _ExtOutput;
        bool _ispubSpeaker;
        bool _ispubActiveHigh;
        bool _ispubActiveLow;
        UInt16 _pubOutput;
        /// <summary>
        /// Returned by CurrentExternalSpeakerOptionsModel, through which every option property
        /// goes, so both constructors set it before anything can bind.
        /// </summary>
        public ExternalSpeakerOptionsModel _CurrentExternalSpeakerOptionsModel;

        /// <summary>
        /// Turns on both the speaker and the public address, selects active-low and output 2 in the
        /// backing fields. Only the parameterless constructor calls it, after the model is created.
        /// </summary>
        private void InitDefaultValues()
        {
            _isExtSpeaker = true;
            _isExtActiveLow = true;
            _ExtOutput = 2;

            _ispubSpeaker = true;
            _ispubActiveLow = true;
            _pubOutput = 2;
        }


        /// <summary>
        /// When option is null the newly created model becomes CurrentElement; otherwise
        /// CurrentElement is not assigned here.
        /// </summary>
        public ExternalSpeakerOptionsViewModel(PersonalityModel options, RPM2_Model.OptionsBase option, IDockAwareWindowManagers windowManager = null)
            :
            base(options, option, windowManager)
        {
            try
            {
                this._CurrentExternalSpeakerOptionsModel = options.CreateOption<ExternalSpeakerOptionsModel>(RPM2_Utilities.ViewModelEnum.External_Public_SpeakerOptionsModel);
                if (option == null)
                {
                    this.CurrentElement = this._CurrentExternalSpeakerOptionsModel;
                }
            }
            catch
            {
                // Disposes the partly built instance before the exception leaves, since the caller
                // never receives a reference it could dispose.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Uses the base's CurrentPersonalityModel to create the model, then clears the model's own
        /// CurrentPersonalityModel reference before making it CurrentElement and applying defaults.
        /// </summary>
        public ExternalSpeakerOptionsViewModel()
            :
            base()
        {
            try
            {
                this._CurrentExternalSpeakerOptionsModel = this.CurrentPersonalityModel.CreateOption<ExternalSpeakerOptionsModel>(RPM2_Utilities.ViewModelEnum.External_Public_SpeakerOptionsModel);
                this._CurrentExternalSpeakerOptionsModel.CurrentPersonalityModel = null;

                this.CurrentElement = this._CurrentExternalSpeakerOptionsModel;
                this.InitDefaultValues();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Called only from Dispose(true).
        /// </summary>
        void UnsubscribeEvents()
        {
            this._eventAggregator.Unsubscribe(this);
        }
        /// <summary>
        /// Acts only for CustomDefinition or Standard collection modes; other modes and a null
        /// message do nothing.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            if (message != null)
            {
                if (message.CollectionMode == AddedRadioCollectionType.CustomDefinition || message.CollectionMode == AddedRadioCollectionType.Standard)
                {
                    // The notice is published only while this view model is active and the radio
                    // is in neither ID set below.
                    if (!this.IsXLMobileType && !this.IsSuppotedRadioType && this.IsActive)
                    {
                        this.CurrentPersonalityModel.PersonalityEventAggregator.Publish(ViewModelEnum.External_Public_SpeakerOptionsModel);

                    }
                    // Raised whenever the mode matches, published or not, so bound views re-read
                    // the radio checks and output lists.
                    this.NotifyOfPropertyChange("IsXLMobileType");
                    this.NotifyOfPropertyChange("IsSuppotedRadioType");
                    this.NotifyOfPropertyChange("ExtOutputList");
                    this.NotifyOfPropertyChange("ExtOutput");
                    this.NotifyOfPropertyChange("PubOutputList");
                }

            }
        }
        /// <summary>
        /// Excluded from YAML serialization. True only when the active radio ID equals one of the
        /// four listed Radios values after Convert.ToInt32.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSuppotedRadioType
        {
            get
            {
                int check = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return (((check != Convert.ToInt32(RPM2_Utilities.Radios.Enfora1000XL)) &&
                (check != Convert.ToInt32(RPM2_Utilities.Radios.Enfora1000XL721)) &&
                (check != Convert.ToInt32(RPM2_Utilities.Radios.XG100M721)) &&
                (check != Convert.ToInt32(RPM2_Utilities.Radios.Enfora))) ? false : true);
            }
        }
        /// <summary>
        /// True only when the active radio ID is one of the four listed numbers; otherwise false.
        /// </summary>
        public bool IsXLMobileType
        {
            get
            {
                int check = this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID;
                return (check != 153 &&
                 check != 151 &&
                check != 272 &&
                check != 273) ? false : true;
            }
        }
        /// <summary>
        /// Joins five translated strings, with a line break after the first and before each of the
        /// last two.
        /// </summary>
        public string SupportedRadioTooltip
        {
            get
            {
                string res = RPM2_Utilities.Translator.Translate.Translate("Enfor").ToString() + "\n";
                res += RPM2_Utilities.Translator.Translate.Translate("XG_25M").ToString();
                res += ", " + RPM2_Utilities.Translator.Translate.Translate("XG_75M").ToString();
                res += ", \n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH100").ToString();
                res += ", \n" + RPM2_Utilities.Translator.Translate.Translate("ID_XG100M_CH721").ToString();

                return res;
            }

        }
        /// <summary>
        /// The setter raises NotExternalSpeaker too, because that property is derived from the same
        /// model flag.
        /// </summary>
        public bool ExternalSpeaker
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.ExternalSpeaker;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.ExternalSpeaker = value;

                this.RaisePropertyChanged("ExternalSpeaker");
                this.RaisePropertyChanged("NotExternalSpeaker");
            }
        }
        public bool NotExternalSpeaker
        {
            get
            {
                return !CurrentExternalSpeakerOptionsModel.ExternalSpeaker;
            }
        }
        /// <summary>
        /// Setting true clears ExtActiveLow through its setter; that nested call sees false, so it
        /// does not call back here. Setting false leaves ExtActiveLow alone, so both may end up
        /// false. Example: ExtActiveHigh = true stores true, sets low to false, then raises
        /// notifications for both.
        /// </summary>
        public bool ExtActiveHigh
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.ExtActiveHigh;
            }
            set
            {

                CurrentExternalSpeakerOptionsModel.ExtActiveHigh = value;

                if (value)
                {
                    this.ExtActiveLow = false;
                    this.NotifyOfPropertyChange("ExtActiveLow");
                }
                this.RaisePropertyChanged("ExtActiveHigh");
            }
        }
        /// <summary>
        /// Mirrors ExtActiveHigh: true clears ExtActiveHigh, false changes nothing else.
        /// </summary>
        public bool ExtActiveLow
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.ExtActiveLow;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.ExtActiveLow = value;

                if (value)
                {
                    this.ExtActiveHigh = false;
                    this.NotifyOfPropertyChange("ExtActiveHigh");
                }
                this.RaisePropertyChanged("ExtActiveLow");
            }
        }
        /// <summary>
        /// The value is stored without checking it against ExtOutputList.
        /// </summary>
        public UInt16 ExtOutput
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.ExtOutput;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.ExtOutput = value;
                this.RaisePropertyChanged("ExtOutput");
            }
        }
        /// <summary>
        /// Builds a new list on each read, holding 1, 2, 3 and 7.
        /// </summary>
        public List<UInt16> ExtOutputList
        {
            get
            {
                List<UInt16> list = new List<ushort>();
                list.Add(1);
                list.Add(2);
                list.Add(3);
                list.Add(7);
                return list;

            }
        }
        /// <summary>
        /// The setter also raises NotPublicAddress, which is derived from the same flag.
        /// </summary>
        public bool PublicAddress
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.PublicAddress;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.PublicAddress = value;
                this.RaisePropertyChanged("PublicAddress");
                this.RaisePropertyChanged("NotPublicAddress");

            }
        }
        public bool NotPublicAddress
        {
            get
            {
                return !CurrentExternalSpeakerOptionsModel.PublicAddress;
            }
        }
        /// <summary>
        /// Same pattern as ExtActiveHigh: true clears PubActiveLow through its setter.
        /// </summary>
        public bool PubActiveHigh
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.PubActiveHigh;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.PubActiveHigh = value;

                if (value)
                {
                    this.PubActiveLow = false;
                    this.NotifyOfPropertyChange("PubActiveLow");
                }

                this.RaisePropertyChanged("PubActiveHigh");
            }
        }
        /// <summary>
        /// When value is true this clears PubActiveHigh and notifies for it; the PubActiveLow
        /// notification is raised only in the else branch, when value is false.
        /// </summary>
        public bool PubActiveLow
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.PubActiveLow;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.PubActiveLow = value;
                if (value)
                {
                    this.PubActiveHigh = false;
                    this.NotifyOfPropertyChange("PubActiveHigh");
                }
                else
                    this.RaisePropertyChanged("PubActiveLow");
            }
        }
        /// <summary>
        /// The value is stored without checking it against PubOutputList.
        /// </summary>
        public UInt16 PubOutput
        {
            get
            {
                return CurrentExternalSpeakerOptionsModel.PubOutput;
            }
            set
            {
                CurrentExternalSpeakerOptionsModel.PubOutput = value;
                this.RaisePropertyChanged("PubOutput");
            }
        }
        /// <summary>
        /// Excluded from YAML serialization; holds the same four values as ExtOutputList, built
        /// anew on each read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<UInt16> PubOutputList
        {
            get
            {
                List<UInt16> list = new List<ushort>();
                list.Add(1);
                list.Add(2);
                list.Add(3);
                list.Add(7);
                return list;

            }
        }
        /// <summary>
        /// Read-only; the model is replaced only through the public field.
        /// </summary>
        public ExternalSpeakerOptionsModel CurrentExternalSpeakerOptionsModel
        {
            get
            {
                return this._CurrentExternalSpeakerOptionsModel;
            }
        }

        /// <summary>
        /// Adds nothing beyond the base deactivation.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }


        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Without disposing, the call goes straight to the base.
            if (!disposing)
            {
                base.Dispose(false);
            }
            else
            {
                // The finally block makes base.Dispose(true) run even when unsubscribing throws.
                try
                {
                    this.UnsubscribeEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
