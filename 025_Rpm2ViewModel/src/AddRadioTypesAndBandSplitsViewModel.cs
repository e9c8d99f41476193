using RPM2_ModelHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Dialog model for picking one radio type and one band split to add to
    /// SelectedRadiosBandSplitsCollection.
    /// </summary>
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
        /// The catalogue of radio types and their band splits (RadiosBandSplitsList, AllBandSplit,
        /// RadioIDsRadioTypes) was filled from the native band split definitions, which are absent,
        /// so it starts empty.
        /// </summary>
        public AddRadioTypesAndBandSplitsViewModel()
        {
            _radioTypesBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
            _allBandSplit = new ObservableCollection<String>();
            _radioIDsRadioTypes = new Dictionary<string, string>();
        }

        public AddRadioTypesAndBandSplitsViewModel(IRPMEventAggregator eventAggregator, ObservableCollection<RadioBandSplitDefinitionViewModel> selectedRadiosBandSplits) : this()
        {
            _eventAggregator = eventAggregator;
            _selectedRadiosBandSplitsCollection = selectedRadiosBandSplits;
        }

        /// <summary>The radio types with their band splits offered by the dialog.</summary>
        public ObservableCollection<RadioBandSplitDefinitionViewModel> GetRadioTypesAndBandSplitsViewModel()
        {
            return RadiosBandSplitsList;
        }

        /// <summary>The id of the last listed radio named radioname (selected radios, then the catalogue); 0 when none.</summary>
        public int GetRadioId(string radioname)
        {
            int id = 0;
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
        /// Adds the radio only when both arguments are non-null and both the radio and the band
        /// split are enabled. The dialog closes with a true result in every case, even when nothing
        /// was added.
        /// </summary>
        public void AddRadios(object selectedRadio, object selectedBandsplit)
        {
            RadioBandSplitDefinitionViewModel radio;
            try
            {
                if (selectedRadio != null && selectedBandsplit != null)
                {
                    var viewModelRadioTypes_BandSplitsViewModel =
                            new RadioTypesAndBandSplitsViewModel();

                    // The arguments are cast directly, so an object of another type throws
                    // InvalidCastException; that exception is logged and rethrown.
                    radio = (RadioBandSplitDefinitionViewModel)selectedRadio;
                    if (radio.IsEnabled == true)
                    {
                        RadioFrequency radioFrequency = (RadioFrequency)selectedBandsplit;

                        if (radioFrequency.IsEnabled == true)
                        {
                            // The radio keeps only the chosen band split. Any split listed on it
                            // before is dropped.
                            radio.RadioFrequencyList.Clear();
                            radio.RadioFrequencyList.Add(radioFrequency);

                            // SelectedRadiosBandSplitsCollection is not created here and must be
                            // assigned before this runs.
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
                // Raises a change notification only when the value actually changes.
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
            set
            {
                _allBandSplit = value;
            }
        }
        #endregion events
    }
}
