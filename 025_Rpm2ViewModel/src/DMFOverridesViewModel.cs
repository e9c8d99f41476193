
using Caliburn.Micro;

using System;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// ViewModel class for Overrides view.
    /// </summary>
    public class DMFOverridesViewModel : ViewModelBase
    {
        /// <summary>
        /// Event raised to enable the overrides button.
        /// </summary>
        public event EventHandler EnableOverrides;

        /// <summary>
        /// Field to hold personality name.
        /// </summary>
        private string _persName;
        /// <summary>
        /// Field to hold ip address.
        /// </summary>
        private string _ipAddr;
        /// <summary>
        /// Field to hold individual rsi data.
        /// </summary>
        private ObservableCollection<OverrideLID> _indivRSI;
        /// <summary>
        /// Field to hold BeOn data.
        /// </summary>
        private ObservableCollection<OverrideLID> _beOnSysData;
        /// <summary>
        /// Field to hold Conv data.
        /// </summary>
        private ObservableCollection<OverrideLID> _convSysData;
        /// <summary>
        /// Field to hold Edacs data.
        /// </summary>
        private ObservableCollection<OverrideLID> _edacsSysData;
        /// <summary>
        /// Field to hold EdacsIP data.
        /// </summary>
        private ObservableCollection<OverrideLID> _edacsIPSysData;
        /// <summary>
        /// Field to hold P25Conv data.
        /// </summary>
        private ObservableCollection<OverrideLID> _p25ConvSysData;
        /// <summary>
        /// Field to hold P25Trk data.
        /// </summary>
        private ObservableCollection<OverrideLID> _p25TrkSysData;
        /// <summary>
        /// Field to hold MCPTT data.
        /// </summary>
        private ObservableCollection<OverrideLID> _mcpttSysData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ovrVM">Holds view model of the Overrides</param>
        public DMFOverridesViewModel(OverrideViewModel ovrVM)
        {
            // A null source leaves every property null, so the view gets no name, no address and
            // every Show flag except ShowRSI is false.
            if (ovrVM != null)
            {
                PersonalityName = ovrVM.PersonalityName;
                IPAddr = ovrVM.IPAddr0 + "." + ovrVM.IPAddr1 + "." + ovrVM.IPAddr2 + "." + ovrVM.IPAddr3;

                // The title comes from the translator under the key "DmfOverride", so the window
                // name follows the current language.
                DisplayName = RPM2_Utilities.Translator.Translate.Translate("DmfOverride").ToString();

                // These collections are shared with the source view model, not copied, so edits
                // made in either view show up in both.
                IndividualRSIData = ovrVM.IndividualRSIData;
                BeOnSystemsData = ovrVM.BeOnSystemsData;
                P25ConvSystemsData = ovrVM.P25ConvSystemsData;
                P25TrunkSystemsData = ovrVM.P25TrunkSystemsData;
                ConvSystemsData = ovrVM.ConvSystemsData;
                EdacsSystemsData = ovrVM.EdacsSystemsData;
                EdacsIpSystemsData = ovrVM.EdacsIpSystemsData;
                MCPTTSystemsData = ovrVM.MCPTTSystemsData;
            }
        }

        /// <summary>
        /// Method to get and set the overrides property personality name value.
        /// </summary>
        public string PersonalityName
        {
            get
            {
                return _persName;
            }
            set
            {
                _persName = value;
                NotifyOfPropertyChange(() => PersonalityName);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property ip address value.
        /// </summary>
        public string IPAddr
        {
            get
            {
                return _ipAddr;
            }
            set
            {
                _ipAddr = value;
                NotifyOfPropertyChange(() => IPAddr);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property individual rsi value.
        /// </summary>
        public ObservableCollection<OverrideLID> IndividualRSIData
        {
            get
            {
                return _indivRSI;
            }
            set
            {
                _indivRSI = value;
                NotifyOfPropertyChange(() => IndividualRSIData);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property beon value.
        /// </summary>
        public ObservableCollection<OverrideLID> BeOnSystemsData
        {
            get
            {
                return _beOnSysData;
            }
            set
            {
                _beOnSysData = value;
                NotifyOfPropertyChange(() => BeOnSystemsData);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property p25 conv value.
        /// </summary>
        public ObservableCollection<OverrideLID> P25ConvSystemsData
        {
            get
            {
                return _p25ConvSysData;
            }
            set
            {
                _p25ConvSysData = value;
                NotifyOfPropertyChange(() => P25ConvSystemsData);
            }
        }
        /// <summary>
        /// Method to get and set the overrides property p25 trunk value.
        /// </summary>
        public ObservableCollection<OverrideLID> P25TrunkSystemsData
        {
            get
            {
                return _p25TrkSysData;
            }
            set
            {
                _p25TrkSysData = value;
                NotifyOfPropertyChange(() => P25TrunkSystemsData);
            }
        }
        /// <summary>
        /// Method to get and set the overrides property conv value.
        /// </summary>
        public ObservableCollection<OverrideLID> ConvSystemsData
        {
            get
            {
                return _convSysData;
            }
            set
            {
                _convSysData = value;
                NotifyOfPropertyChange(() => ConvSystemsData);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property edacs value.
        /// </summary>
        public ObservableCollection<OverrideLID> EdacsSystemsData
        {
            get
            {
                return _edacsSysData;
            }
            set
            {
                _edacsSysData = value;
                NotifyOfPropertyChange(() => EdacsSystemsData);
            }
        }
        /// <summary>
        /// Method to get and set the overrides property edacsIP value.
        /// </summary>
        public ObservableCollection<OverrideLID> EdacsIpSystemsData
        {
            get
            {
                return _edacsIPSysData;
            }
            set
            {
                _edacsIPSysData = value;
                NotifyOfPropertyChange(() => EdacsIpSystemsData);
            }
        }

        /// <summary>
        /// Method to get and set the overrides property MCPTT value.
        /// </summary>
        public ObservableCollection<OverrideLID> MCPTTSystemsData
        {
            get
            {
                return _mcpttSysData;
            }
            set
            {
                _mcpttSysData = value;
                NotifyOfPropertyChange(() => MCPTTSystemsData);
            }
        }

        /// <summary>
        /// Invokes the event EnableOverrides.
        /// </summary>
        public void ToEnableOverridesButton()
        {
            // Handlers run on the caller's thread; with no subscribers the call does nothing.
            EnableOverrides?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The individual RSI section is always shown, even when IndividualRSIData is null or
        /// empty.
        /// </summary>
        public bool ShowRSI
        {
            get { return true; }
        }
        /// <summary>
        /// Method to check the system is beon or not.
        /// </summary>
        public bool ShowBeOn
        {
            // The Show flags are computed on every read and raise no change notice of their own,
            // so a binding will not refresh when a collection is replaced or items are added
            // later.
            get { return (BeOnSystemsData != null && BeOnSystemsData.Count > 0) ? true : false; }
        }
        /// <summary>
        /// Method to check the system is p25conv or not.
        /// </summary>
        public bool ShowP25C
        {
            // True only when the P25 conventional collection exists and holds at least one entry.
            get { return (P25ConvSystemsData != null && P25ConvSystemsData.Count > 0) ? true : false; }
        }
        /// <summary>
        /// Method to check the system is p25trunk or not.
        /// </summary>
        public bool ShowP25T
        {
            // True only when the P25 trunk collection exists and holds at least one entry.
            get { return (P25TrunkSystemsData != null && P25TrunkSystemsData.Count > 0) ? true : false; }
        }

        /// <summary>
        /// Method to check the system is edacs or not.
        /// </summary>
        public bool ShowEdacs
        {
            // True only when the EDACS collection exists and holds at least one entry.
            get { return (EdacsSystemsData != null && EdacsSystemsData.Count > 0) ? true : false; }
        }
        /// <summary>
        /// Method to check the system is edacsip or not.
        /// </summary>
        public bool ShowEdacsIP
        {
            // True only when the EDACS IP collection exists and holds at least one entry.
            get { return (EdacsIpSystemsData != null && EdacsIpSystemsData.Count > 0) ? true : false; }
        }
        /// <summary>
        /// Method to check the system is conv or not.
        /// </summary>
        public bool ShowConv
        {
            // True only when the conventional collection exists and holds at least one entry.
            get { return (ConvSystemsData != null && ConvSystemsData.Count > 0) ? true : false; }
        }
        /// <summary>
        /// Method to check the system is mcptt or not.
        /// </summary>
        public bool ShowMCPTT
        {
            // True only when the MCPTT collection exists and holds at least one entry.
            get { return (MCPTTSystemsData != null && MCPTTSystemsData.Count > 0) ? true : false; }
        }
    }
}
