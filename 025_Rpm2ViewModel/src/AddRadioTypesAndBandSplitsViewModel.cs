/*
 * Builds a catalogue of radio types, each offering one band split, for a dialog in which the user
 * picks a radio and a split to add to a collection supplied by the caller. The parameterless
 * constructor fills the catalogue from the keys of ErrorHandleHelper.SupportedRadioTypes. The
 * two-argument constructor runs it first, then disables the splits the caller's collection already
 * holds, and any radio left with no enabled split. AddRadios appends the chosen radio, trimmed to
 * the chosen split, to that collection and closes the dialog, so the caller sees the result
 * through the collection it passed in. Only the two-argument constructor sets that collection;
 * otherwise it is null.
 */
using RPM2_ModelHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    [Export(typeof(AddRadioTypesAndBandSplitsViewModel))]
    public class AddRadioTypesAndBandSplitsViewModel : Conductor<Object>
    {
        #region Attributes
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _radioTypesBandSplits;
        private RadioBandSplitDefinitionViewModel _selectedRadiosBandSplit;
        private ObservableCollection<object> _selectedRadios;
        private RadioFrequency _selectedBandSplit;
        private Dictionary<string, string> _radioIDsRadioTypes;
        private ObservableCollection<RadioBandSplitDefinitionViewModel> _selectedRadiosBandSplitsCollection;
        private bool _hasAlreadyRadiosAdded;
        private readonly IRPMEventAggregator _eventAggregator;
        private int _disableBandSplitCount;
        private int _noOfBandSplit;
        private bool _isEnableAddRadioButton;
        private ObservableCollection<String> _allBandSplit;

        #endregion Attributes

        /// <summary>
        /// Fills the catalogue: each radio type the error rules know (ErrorHandleHelper.SupportedRadioTypes),
        /// named as the rest of the code names it, with its id,
        /// offers the band split the code writes for its default radio, 136-941 MHz transmit and
        /// receive (RPMShellView, ApplicationPreferencesView).
        /// </summary>
        public AddRadioTypesAndBandSplitsViewModel()
        {
            _radioTypesBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            _allBandSplit = new ObservableCollection<String>();
            _radioIDsRadioTypes = new Dictionary<string, string>();
            // RadioID's setter also records the id as the active radio's; the catalogue keeps that as it was.
            int activeRadioId = CommonFunctionalities.RadioID;
            foreach (Radios radioType in ErrorHandleHelper.SupportedRadioTypes.Keys)
            {
                string radioName = CommonFunctionalities.GetXLTypeFromEnum(radioType);
                // Several enum values may map to the same name. Only the first one met is kept, so
                // RadioIDsRadioTypes holds one id per name.
                if (_radioIDsRadioTypes.ContainsValue(radioName))
                {
                    continue;
                }
                RadioBandSplitDefinitionViewModel radio = new RadioBandSplitDefinitionViewModel(radioName);
                radio.RadioID = (int)radioType;
                // Every catalogue radio gets the same single split. AllBandSplit is de-duplicated
                // by display text, so a shared split is listed only once.
                RadioFrequency bandSplit = new RadioFrequency(136000000, 941000000, 136000000, 941000000) { IsEnabled = true };
                radio.RadioFrequencyList.Add(bandSplit);
                _radioTypesBandSplits.Add(radio);
                // Keyed by the radio id as a string, with the name as the value.
                _radioIDsRadioTypes[radio.RadioID.ToString()] = radioName;
                if (!_allBandSplit.Contains(bandSplit.DisplayBandSplit))
                {
                    _allBandSplit.Add(bandSplit.DisplayBandSplit);
                }
            }
            CommonFunctionalities.RadioID = activeRadioId;
            // Counts catalogue radios. Each radio has one split, so this equals the number of
            // splits offered, not the number of distinct ones.
            _noOfBandSplit = _radioTypesBandSplits.Count;
        }

        /// <summary>
        /// A band split that the selected radios already hold is disabled in the catalogue and
        /// counted in DisablebandSplitCount.
        /// </summary>
        public AddRadioTypesAndBandSplitsViewModel(IRPMEventAggregator eventAggregator, ObservableCollection<RadioBandSplitDefinitionViewModel> selectedRadiosBandSplits) : this()
        {
            _eventAggregator = eventAggregator;
            _selectedRadiosBandSplitsCollection = selectedRadiosBandSplits;
            // A catalogue split is disabled when a selected radio has the same name and all four
            // limits match. For example, an already-selected radio with 136000000–941000000 for
            // both transmit and receive disables that radio's only split, adds 1 to the count and
            // disables the radio. The IsEnabled test keeps a split from being counted twice when
            // several selected entries match it. A null selection is treated as empty.
            foreach (RadioBandSplitDefinitionViewModel radio in _radioTypesBandSplits)
            {
                foreach (RadioFrequency bandSplit in radio.RadioFrequencyList)
                {
                    foreach (RadioBandSplitDefinitionViewModel selected in selectedRadiosBandSplits ?? new ObservableCollection<RadioBandSplitDefinitionViewModel>())
                    {
                        foreach (RadioFrequency selectedSplit in selected.RadioFrequencyList)
                        {
                            if (selected.RadioName == radio.RadioName && bandSplit.IsEnabled && selectedSplit != null
                                && selectedSplit.TxLow == bandSplit.TxLow && selectedSplit.TxHigh == bandSplit.TxHigh
                                && selectedSplit.RxLow == bandSplit.RxLow && selectedSplit.RxHigh == bandSplit.RxHigh)
                            {
                                bandSplit.IsEnabled = false;
                                // The field is written directly, so no DisablebandSplitCount
                                // notification is raised during construction.
                                _disableBandSplitCount++;
                            }
                        }
                    }
                }
                // A radio stays selectable only while at least one of its splits is still enabled.
                radio.IsEnabled = System.Linq.Enumerable.Any(radio.RadioFrequencyList, f => f.IsEnabled);
            }
        }

        /// <summary>The radio types with their band splits offered by the dialog.</summary>
        public ObservableCollection<RadioBandSplitDefinitionViewModel> GetRadioTypesAndBandSplitsViewModel()
        {
            // Returns the catalogue collection itself, not a copy.
            return RadiosBandSplitsList;
        }

        /// <summary>The id of the last listed radio named radioname (selected radios, then the catalogue); 0 when none.</summary>
        public int GetRadioId(string radioname)
        {
            int id = 0;
            // The catalogue is scanned first and the selected radios second, and the last match
            // wins. A name present in both therefore returns the selected radio's id, and an
            // unknown name returns 0.
            foreach (RadioBandSplitDefinitionViewModel radio in System.Linq.Enumerable.Concat(RadiosBandSplitsList, SelectedRadiosBandSplitsCollection ?? new ObservableCollection<RadioBandSplitDefinitionViewModel>()))
            {
                if (radio.RadioName == radioname)
                {
                    id = radio.RadioID;
                }
            }
            return id;
        }

        #region property

        public ObservableCollection<RadioBandSplitDefinitionViewModel> RadiosBandSplitsList
        {
            get
            {
                return _radioTypesBandSplits;
            }
            set
            {
                // Replacing the list raises no change notification.
                _radioTypesBandSplits = value;
            }
        }
        public int DisablebandSplitCount
        {
            get
            {
                return _disableBandSplitCount;
            }
            set
            {
                _disableBandSplitCount = value;
                NotifyOfPropertyChange("DisablebandSplitCount");
            }
        }

        public int NoOfBandSplit
        {
            get
            {
                return _noOfBandSplit;
            }

            set
            {
                _noOfBandSplit = value;
                NotifyOfPropertyChange("NoOfBandSplit");
            }
        }

        public RadioBandSplitDefinitionViewModel SelectedRadiosBandSplit
        {
            get
            {
                return _selectedRadiosBandSplit;
            }
            set
            {
                _selectedRadiosBandSplit = value;
                NotifyOfPropertyChange("SelectedRadiosBandSplit");
            }
        }

        public ObservableCollection<object> SelectedRadios
        {
            get
            {
                return _selectedRadios;
            }

            set
            {
                _selectedRadios = value;
            }

        }

        public ObservableCollection<RadioBandSplitDefinitionViewModel> SelectedRadiosBandSplitsCollection
        {
            get
            {
                return _selectedRadiosBandSplitsCollection;
            }
            set
            {
                _selectedRadiosBandSplitsCollection = value;
                NotifyOfPropertyChange("SelectedRadiosBandSplitsCollection");
            }
        }

        public Dictionary<string, string> RadioIDsRadioTypes
        {
            get
            {
                return _radioIDsRadioTypes;
            }
        }

        public RadioFrequency SelectedBandSplit
        {
            get
            {
                return _selectedBandSplit;
            }
            set
            {
                _selectedBandSplit = value;
                NotifyOfPropertyChange("SelectedBandSplit");
            }
        }
        #endregion property

        #region events

        /// <summary>
        /// The arguments must be a RadioBandSplitDefinitionViewModel and a RadioFrequency. Any
        /// other type makes the cast throw, which is logged and rethrown.
        /// </summary>
        public void AddRadios(object selectedRadio, object selectedBandsplit)
        {
            RadioBandSplitDefinitionViewModel radio;
            try
            {
                // When either argument is null, or the radio or split is disabled, nothing is
                // added, but the dialog still closes with true.
                if (selectedRadio != null && selectedBandsplit != null)
                {
                    var viewModelRadioTypes_BandSplitsViewModel =
                            new RadioTypesAndBandSplitsViewModel();

                    radio = (RadioBandSplitDefinitionViewModel)selectedRadio;
                    if (radio.IsEnabled == true)
                    {
                        RadioFrequency radioFrequency = (RadioFrequency)selectedBandsplit;

                        if (radioFrequency.IsEnabled == true)
                        {
                            // This changes the catalogue's own radio object: its split list is
                            // replaced by the chosen split. The same instance is then shared with
                            // the caller's collection.
                            radio.RadioFrequencyList.Clear();
                            radio.RadioFrequencyList.Add(radioFrequency);

                            // With the parameterless constructor this collection is null. The
                            // resulting exception is logged and rethrown.
                            SelectedRadiosBandSplitsCollection.Add(radio);
                        }
                    }
                }
                TryClose(true);
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.UserInterface, "AddRadioTypesAndBandSplitsViewModel",
                        new string[]
                        {
                            "AddRadios()",
                            "throw Exception"
                        }
                    );
                Logger.TraceExitMethod(Logger.ScreenType.UserInterface, "AddRadioTypesAndBandSplitsViewModel",
                    new string[]
                    {
                        "AddRadios()"
                    }
                    );
                throw;
            }
        }
        public bool HasAlreadyRadiosAdded
        {
            get
            {
                return _hasAlreadyRadiosAdded;
            }
            set
            {
                _hasAlreadyRadiosAdded = value;
                NotifyOfPropertyChange("HasAlreadyRadiosAdded");
            }
        }


        public bool IsEnableAddRadioButton
        {
            get
            {
                return _isEnableAddRadioButton;
            }
            set
            {
                // Notifies only when the value actually changes.
                if (_isEnableAddRadioButton != value)
                {
                    _isEnableAddRadioButton = value;
                    NotifyOfPropertyChange("IsEnableAddRadioButton");
                }
            }
        }

        public ObservableCollection<String> AllBandSplit
        {
            get
            {
                return _allBandSplit;
            }
            // Replacing the list raises no change notification.
            set
            {
                _allBandSplit = value;
            }
        }
        #endregion events
    }
}
