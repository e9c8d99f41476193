using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Micro;
using RPM2_Model;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer;
using System.Xml.Serialization;
using System.Yaml;
using System.Windows.Threading;
namespace RPM2_ViewModel
{
    /// <summary>
    /// This exposes an interface between GUI and Model for system selection.
    /// </summary>
    public class SystemScanData
    {
        private string _name;
        private string _type;
        private bool _isSelected;

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemScanData()
        {
            
        }

        /// <summary>
        /// Accessor/Mutator for System Name
        /// </summary>
        public string SystemName
        {
            get {
                return _name;
            }

            set {
                _name = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for System Type
        /// </summary>
        public string SysType
        {
            get {
                return _type;
            }

            set {
                _type = value;
            }
        }

        /// <summary>
        /// Accessor/Mutator for Selected Systems
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSelected
        {
            get {
                return _isSelected;
            }

            set {
                _isSelected = value;
            }
        }
}

    /// <summary>
    /// This exposes an interface between GUI and Model for system selection.
    /// </summary>
    [Export(typeof(SystemScanViewModel))]
    public class SystemScanViewModel : Screen
    {
        public bool IsSystemsScannedAdded;
        ObservableCollection<SystemScanData> _systemListToShow;
        ObservableCollection<object> _selectedSystems;
        ObservableCollection<object> _systemsList;

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemScanViewModel()
        {
            DisplayName = "Add to Scan List";
            _systemListToShow = new ObservableCollection<SystemScanData>();
            
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="systemList"></param>
        /// <param name="selectedSystems"></param>
        public SystemScanViewModel(ObservableCollection<object> systemList, ObservableCollection<object> selectedSystems)
        {
            DisplayName = "Add to Scan List";
            _systemListToShow = new ObservableCollection<SystemScanData>();
            _systemsList = systemList;
            _selectedSystems = selectedSystems;
        }

        /// <summary>
        /// Overridden function of ScreenConductor//
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Fills the list with the systems whose scan list can take the selected ones (the types
        /// ConvertStringFromSystemType names); true when there is at least one to offer.
        /// </summary>
        public bool LoadSystemList()
        {
            _systemListToShow.Clear();
            foreach (BaseSystem bs in _systemsList)
            {
                string type = ConvertStringFromSystemType(bs.Type);
                if (type != "")
                {
                    _systemListToShow.Add(new SystemScanData { SystemName = bs.Name, SysType = type });
                }
            }
            return _systemListToShow.Count > 0;
        }

        /// <summary>
        /// This function is a callback function of OK button in GUI.
        /// </summary>
        public void OK()
        {
            // The flag is reset once per OK press, so after the loop it reports whether any
            // matched system received a new entry.
            IsSystemsScannedAdded = false;
            // Only rows the user ticked are acted on; unticked rows leave every scan list as it
            // was.
            foreach (SystemScanData systemScanData in _systemListToShow)
            {
                if (systemScanData.IsSelected == true)
                {
                    // Rows are matched to systems by name alone, so with duplicate names only the
                    // first match gets the additions because of the break below.
                    foreach (BaseSystem bs in _systemsList)
                    {
                        if (systemScanData.SystemName == bs.Name)
                        {
                            // The cast throws if a ticked system's model is not a
                            // TrunkSystemModel.
                            TrunkSystemModel trunkSystemModel = (TrunkSystemModel)bs.CurrentSystemModel;
                            foreach (BaseSystem selBs in _selectedSystems)
                            {
                                // A system is never added to its own scan list.
                                if (bs.Equals(selBs))
                                {
                                    continue;
                                }
                                // The Contains check keeps the scan list free of duplicate names
                                // when OK is pressed more than once.
                                if (!trunkSystemModel.SystemsScanned.Contains(selBs.Name))
                                {
                                    trunkSystemModel.SystemsScanned.Add(selBs.Name);
                                    IsSystemsScannedAdded = true;
                                }
                            }
                            break;

                        }
                    }
                }
            }
            // Closing with true reports acceptance to the conductor, which can then read
            // IsSystemsScannedAdded.
            bool? close = true;
            this.TryClose(close);

        }

        /// <summary>
        /// Accessor/Mutator for SystemData Information to show in List window.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public ObservableCollection<SystemScanData> SystemListToShow
        {
            get {
                return _systemListToShow;
            }

            set {
                _systemListToShow = value;
            }
        }

        /// <summary>
        /// This function will convert system type to String.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string ConvertStringFromSystemType(SystemType type)
        {
            // Types not listed here fall through to the default and come back as an empty string.
            switch (type)
            {
                case SystemType.TRUNKED:
                {
                    return "EDACS";
                }
                case SystemType.EASYS:
                {
                    return "EDACS IP";
                }
                case SystemType.P25TRKSYS:
                {
                    return "P25 Trunked";
                }
                case SystemType.CONVENTIONAL:
                {
                    return "Conventional";
                }
                default:
                break;
            }
            return "";
        }


    }
}
