/*
 * Keeps the radios chosen as defaults, each with its band split definition, and builds one display
 * string for the frequency range they all cover. CalculateEffectiveBandSplit reads each selected
 * radio's first frequency entry and widens it to span both transmit and receive. It intersects
 * these spans across radios and writes the result in MHz into EffectiveBandSplit, or "N/A" when no
 * radio is selected. EffectiveBandSplitStr exposes the first entry for binding. The selected-radio
 * collection lives in a static field, so all instances share one list.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Security;
using System.ComponentModel.Composition;
using RPM2_Model;
using static RPM2_Utilities.Translator;
using Caliburn.Micro;
using System.Resources;
using System.Globalization;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
     // Supports user preferences: default radio options and band splits
    [Export(typeof(DefaultOptionsViewModel))]
    public partial class DefaultOptionsViewModel : Screen
    {
        private readonly IRPMEventAggregator _eventAggregator;
        private readonly IDockAwareWindowManagers _windowManager;

        #region Field Declarations
        /// <summary>
        /// Because the field is static, every instance shares it, and each constructor call
        /// replaces it with a new empty collection, dropping whatever an earlier instance held.
        /// </summary>
        static ObservableCollection<RadioBandSplitDefinitionViewModel> _defaultSelectedRadioTypesBandSplits;
        /// <summary>
        /// After CalculateEffectiveBandSplit this holds one entry: either "start - end" in MHz or
        /// "N/A".
        /// </summary>
        private ObservableCollection<string> _effectiveBandSplit;

        /// <summary>
        /// this field keeps track of whether the module has any default radios that have been selected or not
        /// </summary>
        private bool _hasDefaultRadios;

        private bool _noRadios;

        private int _disableBandSplitCount;
        private int _noOfBandSplit;
        private bool _isAddRadioBtnEnabled;
        public int _defaultid;
        public bool IsPostBack;
        #endregion Field Declarations

        #region Constructors

        /// <summary>
        /// Starts with an empty band split, so EffectiveBandSplitStr reads "N/A" until a
        /// calculation runs.
        /// </summary>
        public DefaultOptionsViewModel()
        {

                DefaultSelectedRadioTypesBandSplits = new ObservableCollection<RadioBandSplitDefinitionViewModel>();

                _effectiveBandSplit = new ObservableCollection<string>();

                NoRadios = false;

                IsPostBack = true;

                _isAddRadioBtnEnabled = true;
        }
        #endregion Constructors

        public void SetDefault(int id)
        {
        
            _defaultid = id;

        }

        /// <summary>
        /// Band split of a mix of the two named radio groups with other radios. How the groups
        /// narrowed the band is not known here, so the plain overlap of all radios is shown.
        /// </summary>
        private void CalculateEffectiveBandSplitwUnity(double bandStart, double bandEnd, ObservableCollection<RadioBandSplitDefinitionViewModel> notUnity, ObservableCollection<RadioBandSplitDefinitionViewModel> unity)
        {
            // bandStart and bandEnd are in Hz, and (int)(bandStart / 1e8) is 0 below 100 MHz,
            // which adds a leading "0". For example, 50000000 Hz shows as "050.00000".
            EffectiveBandSplit.Add(((int)(bandStart / 1e8) == 0 ? "0" : "") + (bandStart / 1e6).ToString("0.00000", CultureInfo.InvariantCulture) + " - " + (bandEnd / 1e6).ToString("0.00000", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Calculate effective scanned frequency band when user add's a new band split.
        /// this is used in the Default options screen
        /// </summary>
        public void CalculateEffectiveBandSplit()
        {
            // Any exception is logged and shown in a message box, not rethrown. Examples are a
            // radio with an empty RadioFrequencyList or a limit value that does not convert to
            // decimal. In that case EffectiveBandSplit keeps whatever state it had reached.
            try
            {
                ObservableCollection<RadioBandSplitDefinitionViewModel> defSelRadiosBankSplitUnity = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                ObservableCollection<RadioBandSplitDefinitionViewModel> defSelRadiosBankSplitNotUnity = new ObservableCollection<RadioBandSplitDefinitionViewModel>();

                bool unityMixed = false;
                bool notUnityMixed = false;

                // With two or more radios, the shown range is the overlap of the radios' spans:
                // the start takes the highest low and the end takes the lowest high. Example:
                // spans of 136-174 MHz and 150-512 MHz give "150.00000 - 174.00000".
                if (DefaultSelectedRadioTypesBandSplits.Count > 1)
                {
                    double effectiveBandTXLow = 0;
                    double effectiveBandTXHi = 0;
                    double effectiveBandRXlow = 0;
                    double effectiveBandRXHi = 0;

                    double frequencyBandStart = 0;
                    double frequencyBandEnd = 0;

                    int countBandSplit = 0;
                    // Each radio is classified by RadioID. ICOM universal types go to the unity
                    // list and BK types to the other list. Every remaining radio sets unityMixed,
                    // which later selects the formatting path.
                    foreach (RadioBandSplitDefinitionViewModel rbsd in DefaultSelectedRadioTypesBandSplits)
                    {

                        //Determining whether there are mixed unity and non unity radios
                        if (rbsd.RadioID == Convert.ToInt32(Radios.ICOM_UNIVERSAL) || rbsd.RadioID == Convert.ToInt32(Radios.ICOM_UNIVERSAL_LMR)|| rbsd.RadioID == Convert.ToInt32(Radios.ICOM_IP_UNIV))
                        {
                            defSelRadiosBankSplitUnity.Add(rbsd);
                        }
                        else if (rbsd.RadioID == Convert.ToInt32(Radios.BK) || rbsd.RadioID == Convert.ToInt32(Radios.BK_LMR))
                        {
                            notUnityMixed = true;
                            defSelRadiosBankSplitNotUnity.Add(rbsd);
                        }
                        else
                        {
                            unityMixed = true;
                        }

                        // Only the first entry of RadioFrequencyList is read for each radio.
                        effectiveBandTXLow = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].TxLow.ConvertvaluetolocalCulture()));
                        effectiveBandTXHi = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].TxHigh.ConvertvaluetolocalCulture()));
                        effectiveBandRXlow = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].RxLow.ConvertvaluetolocalCulture()));
                        effectiveBandRXHi = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].RxHigh.ConvertvaluetolocalCulture()));


                        // effectiveBandTXLow and effectiveBandTXHi are reused as the radio's
                        // overall low and high, so the span covers both the transmit and receive
                        // limits.
                        if (effectiveBandTXLow > effectiveBandRXlow)
                            effectiveBandTXLow = effectiveBandRXlow;

                        if (effectiveBandTXHi < effectiveBandRXHi)
                            effectiveBandTXHi = effectiveBandRXHi;

                        // The first radio seeds the range, and each later radio can only narrow
                        // it.
                        if (countBandSplit == 0)
                        {
                            frequencyBandStart = effectiveBandTXLow;
                            frequencyBandEnd = effectiveBandTXHi;
                        }
                        else
                        {
                            if (frequencyBandStart < effectiveBandTXLow)
                                frequencyBandStart = effectiveBandTXLow;

                            if (frequencyBandEnd > effectiveBandTXHi)
                                frequencyBandEnd = effectiveBandTXHi;
                        }
                        countBandSplit++;
                    }


                    // The collection is cleared before either branch adds, so it ends with a
                    // single entry.
                    EffectiveBandSplit.Clear();

                    // This branch runs only when a unity or BK radio sits beside some other radio.
                    // For example, one ICOM universal radio plus one other radio takes this
                    // branch, while two ICOM universal radios alone take the else branch. Both
                    // branches render the same range in the same format.
                    if ((defSelRadiosBankSplitUnity.Count > 0 || defSelRadiosBankSplitNotUnity.Count > 0) && unityMixed == true)
                    {
                        CalculateEffectiveBandSplitwUnity(frequencyBandStart, frequencyBandEnd, defSelRadiosBankSplitNotUnity, defSelRadiosBankSplitUnity);
                    }
                    else
                    {
                        // The values are divided by 1000000 to show MHz. A start below 100 MHz
                        // gets a leading "0", so 50000000 shows as "050.00000". Each value is
                        // shown with five decimals, so a fractional MHz value such as 136.5 shows
                        // as "136.50000".
                        double tempRadioBandStart = frequencyBandStart / 1000000;

                        int zeroCompare = (int)(tempRadioBandStart / 100);

                        EffectiveBandSplit.Clear();

                        if (zeroCompare == 0)
                            EffectiveBandSplit.Add("0" + tempRadioBandStart.ToString("0.00000", CultureInfo.InvariantCulture) + " - " + (frequencyBandEnd / 1000000).ToString("0.00000", CultureInfo.InvariantCulture));
                        else
                            EffectiveBandSplit.Add(tempRadioBandStart.ToString("0.00000", CultureInfo.InvariantCulture) + " - " + (frequencyBandEnd / 1000000).ToString("0.00000", CultureInfo.InvariantCulture));
                    }
                }
                else
                {
                    // A single radio shows its own widened span, formatted the same way as in the
                    // multi-radio case.
                    if (DefaultSelectedRadioTypesBandSplits.Count == 1)
                    {
                        foreach (RadioBandSplitDefinitionViewModel rbsd in DefaultSelectedRadioTypesBandSplits)
                        {
                            EffectiveBandSplit.Clear();

                            double effectiveBandTXLow = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].TxLow.ConvertvaluetolocalCulture()));
                            double effectiveBandTXHi = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].TxHigh.ConvertvaluetolocalCulture()));
                            double effectiveBandRXlow = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].RxLow.ConvertvaluetolocalCulture()));
                            double effectiveBandRXHi = Convert.ToDouble(Convert.ToDecimal(rbsd.RadioFrequencyList[0].RxHigh.ConvertvaluetolocalCulture()));

                            if (effectiveBandTXLow > effectiveBandRXlow)
                                effectiveBandTXLow = effectiveBandRXlow;

                            if (effectiveBandTXHi < effectiveBandRXHi)
                                effectiveBandTXHi = effectiveBandRXHi;


                            double tempRadioBandStart = effectiveBandTXLow / 1000000;

                            int zeroCompare = (int)(tempRadioBandStart / 100);

                            if (zeroCompare == 0)
                                EffectiveBandSplit.Add("0" + tempRadioBandStart.ToString("0.00000", CultureInfo.InvariantCulture) + " - " + (effectiveBandTXHi / 1000000).ToString("0.00000", CultureInfo.InvariantCulture));
                            else
                                EffectiveBandSplit.Add(tempRadioBandStart.ToString("0.00000", CultureInfo.InvariantCulture) + " - " + (effectiveBandTXHi / 1000000).ToString("0.00000", CultureInfo.InvariantCulture));
                        }
                    }
                    else
                    {
                        // With no selected radio the only entry is "N/A".
                        EffectiveBandSplit.Clear();
                        EffectiveBandSplit.Add("N/A");
                    }
                }

                // The self-assignment runs the setter, which raises change notifications for both
                // EffectiveBandSplit and EffectiveBandSplitStr. Clear and Add on the collection
                // alone never notify EffectiveBandSplitStr.
                EffectiveBandSplit = EffectiveBandSplit;

            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.SCR_Preferences, "DefaultOptionsViewModel", new object[] { "CalculateEffectiveBandSplit", "throw Exception" });
                Logger.TraceExitMethod(Logger.ScreenType.SCR_Preferences, "DefaultOptionsViewModel", new object[] { "CalculateEffectiveBandSplit" });
                RPMMessageBox.Show(ex.Message);
            }
        }


        protected override void OnActivate()
        {
            base.OnActivate();
        }
        #region Default Radio Properties

        /// <summary>
        /// The HasDefaultRadios indicates whether there are any radios selected for default configuration.
        /// </summary>
        public bool HasDefaultRadios
        {
            get { return _hasDefaultRadios; }
            set
            {
                _hasDefaultRadios = value;

                NotifyOfPropertyChange(() => HasDefaultRadios);
            }
        }

        /// <summary>
        /// The noRadios field is to hide the STACK1 radio type in the details section if the number of radios is 0
        /// </summary>
        public bool NoRadios
        {
            get { return _noRadios; }
            set
            {
                _noRadios = value;

                NotifyOfPropertyChange(() => NoRadios);
            }
        }

        /// <summary>
        /// Disable Add band split count
        /// </summary>
        public int DisablebandSplitCount
        {
            get { return _disableBandSplitCount; }
            set
            {
                _disableBandSplitCount = value;
                NotifyOfPropertyChange(() => DisablebandSplitCount);
            }
        }

        /// <summary>
        /// Number of band split
        /// </summary>
        public int NoOfBandSplit
        {
            get { return _noOfBandSplit; }

            set
            {
                _noOfBandSplit = value;
                NotifyOfPropertyChange(() => NoOfBandSplit);
            }
        }

        public ObservableCollection<RadioBandSplitDefinitionViewModel> DefaultSelectedRadioTypesBandSplits
        {
            get { return _defaultSelectedRadioTypesBandSplits; }
            // This setter writes the static field, so setting it on one instance changes the list
            // for every instance.
            set
            {
                _defaultSelectedRadioTypesBandSplits = value;

                NotifyOfPropertyChange(() => DefaultSelectedRadioTypesBandSplits);
            }
        }

        public ObservableCollection<string> EffectiveBandSplit
        {
            get { return _effectiveBandSplit; }
            set
            {
                _effectiveBandSplit = value;

                NotifyOfPropertyChange(() => EffectiveBandSplit);
                NotifyOfPropertyChange(() => EffectiveBandSplitStr);
            }
        }

        public string EffectiveBandSplitStr
        {
            get
            {
                // Only the first entry is shown, and bindings see a change only when the
                // EffectiveBandSplit setter runs.
                if (_effectiveBandSplit.Count > 0)
                {
                    return EffectiveBandSplit[0];
                }
                else
                    return "N/A";
            }
        }

        public bool IsAddRadioBtnEnabled
        {
            get { return _isAddRadioBtnEnabled; }
            set
            {
                _isAddRadioBtnEnabled = value;

                NotifyOfPropertyChange(() => IsAddRadioBtnEnabled);
            }
        }
        #endregion
    }
}
