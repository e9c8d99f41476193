/*
 * Keeps a grid-ready list of P25 network license entries taken from the AAC license manager, and
 * rebuilds that list whenever the manager raises P25NetworksChanged. The constructor creates the
 * manager through its factory, subscribes to the change event and then does the first load.
 * SetP25NetworkData converts each IAacP25Network into an AACP25Network of display strings through
 * AddNewP25NetworkToGrid. LicenseCount and HasLicense are computed from whatever list was last
 * assigned. IsLaunchingFromPM is read at conversion time, so changing it affects only entries
 * built afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;
using AACComponent;
using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using static RPM2_Utilities.Translator;

namespace RPM2_ViewModel
{
    [Export(typeof(AACP25NetworksViewModel))]
    [DefaultMember("Item")]
    public class AACP25NetworksViewModel : ErrorModelBase
    {
        #region data members
        private ObservableCollection<AACP25Network> _p25NetworkList;
        private ObservableCollection<AACP25Network> _selectedP25NetworkList;
        private IAacLicenseManager _licenseManager;
        private bool _isLaunchingFromPM;
        #endregion data members

        #region constructors
        public AACP25NetworksViewModel()
        {
            try
            {
                // Set before the first load, so the entries built in this constructor always get
                // the talk group, trunk set and iden set columns.
                _isLaunchingFromPM = false;
                DisplayName = Translate.Translate("AACP25").ToString();

                // If creating the manager or loading fails, the error is only logged. The object
                // still exists with an empty list, so LicenseCount is 0 and HasLicense is false.
                _licenseManager = Jalvelin.AAC.AacClientComponent.aacLicenseMgrFactory.CreateLicenseManager();
                _licenseManager.P25NetworksChanged += licenseManager_P25NetworksChanged;
                SetP25NetworkData();

            }
            catch (Exception e)
            {
                RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, e, RPM2_Utilities.Properties.Resources.ExceptionLicense);
            }
        }
        #endregion constructors

        #region Data loader

        public void SetP25NetworkData()
        {
            try
            {
                // The empty list is published first. If GetP25Networks or a conversion throws,
                // this empty list stays in place and the exception message is shown instead.
                P25NetworkList = new ObservableCollection<AACP25Network>();
                IList<IAacP25Network> p25Networks = _licenseManager.GetP25Networks();

                // The new entries are gathered into a separate collection and assigned once, so
                // bindings get a single P25NetworkList change instead of one collection event per
                // item.
                var network = new ObservableCollection<AACP25Network>();
                foreach (var p25 in p25Networks)
                {
                    AACP25Network aacP25 = AddNewP25NetworkToGrid(p25);
                    network.Add(aacP25);
                }
                P25NetworkList = network;
            }
            catch (Exception e)
            {
                RPMMessageBox.Show(e.Message);
            }
        }

        public AACP25Network AddNewP25NetworkToGrid(IAacP25Network p25Network)
        {
            var newP25Network = new AACP25Network();
            try
            {

                // A wildcard network is shown as "All" for both WACN and SystemId, not as numbers.
                if (p25Network.Network.IsWildcard)
                {
                    newP25Network.WACN = "All";
                    newP25Network.SystemId = "All";
                }
                else
                {
                    newP25Network.WACN = p25Network.Network.Wacn.ToString();
                    newP25Network.SystemId = p25Network.Network.SystemId.ToString();
                }

                newP25Network.Privilege = p25Network.Privilege;
                // A unit id value of exactly "None" is shown as "ReadOnly". Any other value is
                // copied verbatim.
                if (p25Network.UnitIds == "None")
                {
                    newP25Network.UnitId = "ReadOnly";
                }
                else
                {
                    newP25Network.UnitId = p25Network.UnitIds;
                }
                // When launching from PM, TalkGrpID, TrunkSet and IdenSet are never assigned on
                // the new entry.
                if (!IsLaunchingFromPM)
                {
                    if (p25Network.TalkGroupIds == "None")
                    {
                        newP25Network.TalkGrpID = "ReadOnly";
                    }
                    else
                    {
                        newP25Network.TalkGrpID = p25Network.TalkGroupIds;
                    }
                    // Each edit flag becomes "Unrestricted" when true and "ReadOnly" when false.
                    if (p25Network.CanEditTrunkedFrequencySet)
                    {
                        newP25Network.TrunkSet = "Unrestricted";
                    }
                    else
                    {
                        newP25Network.TrunkSet = "ReadOnly";
                    }
                    if (p25Network.CanEditIdenSet)
                    {
                        newP25Network.IdenSet = "Unrestricted";
                    }
                    else
                    {
                        newP25Network.IdenSet = "ReadOnly";
                    }
                }
            }
            catch (Exception)
            {
                // The exception is logged and then rethrown unchanged. SetP25NetworkData catches
                // it, which ends the whole load.
                Logger.Error(Logger.ScreenType.UserInterface, "AACP25NetworksViewModel",
                        new string[]
                        {
                            "AddNewP25NetworkToGrid()",
                            "throw Exception"
                        }
                    );
                Logger.TraceExitMethod(Logger.ScreenType.UserInterface, "AACP25NetworksViewModel",
                    new string[]
                    {
                        "AddNewP25NetworkToGrid()"
                    }
                    );
                throw;
            }

            return newP25Network;

        }

        public ObservableCollection<AACP25Network> P25NetworkList
        {
            get
            {
                // Lazy creation means the getter never returns null, even after a null was
                // assigned, so LicenseCount can always read Count.
                if (_p25NetworkList == null)
                {
                    _p25NetworkList = new ObservableCollection<AACP25Network>();
                }

                return _p25NetworkList;
            }
            set
            {
                // There is no equality check, so every assignment notifies. LicenseCount and
                // HasLicense raise no notification of their own.
                _p25NetworkList = value;
                NotifyOfPropertyChange("P25NetworkList");
            }
        }

        public ObservableCollection<AACP25Network> SelectedP25NetworkList
        {
            get
            {
                if (_selectedP25NetworkList == null)
                {
                    _selectedP25NetworkList = new ObservableCollection<AACP25Network>();
                }

                return _selectedP25NetworkList;
            }
            set
            {
                _selectedP25NetworkList = value;
                RaisePropertyChanged("SelectedP25NetworkList");
            }
        }

        [YamlSerialize]
        public bool IsLaunchingFromPM
        {
            get
            {
                return _isLaunchingFromPM;
            }
            set
            {
                _isLaunchingFromPM = value;
                RaisePropertyChanged("IsLaunchingFromPM");
            }
        }

        [YamlSerialize]
        public bool HasLicense
        {
            get
            {
                // For example, three networks give LicenseCount 3 and HasLicense true; an empty
                // list gives false.
                return LicenseCount > 0;
            }
        }

        [YamlSerialize]
        public int LicenseCount
        {
            get
            {
                return P25NetworkList.Count;
            }
        }
        #endregion /Data Loader

        #region Event handlers
        private void licenseManager_P25NetworksChanged(object sender, EventArgs e)
        {
            // The whole list is rebuilt from the manager; no partial changes are applied.
            SetP25NetworkData();
        }
        #endregion
    }
}
