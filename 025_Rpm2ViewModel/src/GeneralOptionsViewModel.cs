/*
 * Holds the general option settings as bindable properties that raise change notifications, and
 * reacts to radio operations reported by the shared connection manager. The constructor takes the
 * shared event aggregator and window manager and subscribes to the connection manager's completion
 * event; Dispose removes that subscription again. Some setters go further than notifying: a few
 * publish the whole view model through the aggregator once IsPostBack is true, one publishes a
 * dedicated message whenever its value really changes, and one forwards its value to the
 * connection manager. While WiFi is enabled, each completed radio operation recomputes whether the
 * WiFi setting may be edited.
 */
using RPM2_RadioOperations;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using RPM2_Model;
using System.IO.Ports;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Xml.XPath;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Implements IDisposable so the handler attached to the connection manager singleton can be
    /// detached; until Dispose runs, that singleton's event keeps a reference to this instance.
    /// </summary>
    public class GeneralOptionsViewModel : Screen, IDisposable
    {
        readonly IRPMEventAggregator _eventAggregator;
        readonly IDockAwareWindowManagers _windowManager;

        bool _useNSAPC;
        bool _showDeleteConfirmation;
        bool _enableSC5Files;
        bool _trackDirSession;
        bool _enableFileBackup;
        bool _saveBinaryFiles;
        bool _calculatePersonalitySize;
       
        string _exitProgMode;
        string _defaultConnectionType;

        List<string> _exitProgModeList;
        List<string> _defaultConnectionTypeList;

        bool _enableWIFI;
        bool _isRangenew;
        bool _isRangeold;
        string _SSID;
        int _useMimicRadio;
        VirtualRadios _selectedRadiotype;
        bool _isEnableWIFIEditable;
        bool _enableCOMDiscovery;
        bool _playSoundWhenDone;

        /// <summary>
        /// Gates publishing in the UseNPSPAC, UseMimicRadio, IsRangeNew and IsRangeOld setters; it
        /// defaults to false, so values assigned before it is set are only notified to bindings and
        /// are not broadcast.
        /// </summary>
        public bool IsPostBack;

        public GeneralOptionsViewModel()
        {
            try
            {
                // Both references come from static fields; the publishing setters check the
                // aggregator for null before using it.
                _eventAggregator = RPM2_Utilities.EventAggregator._eventAggregator;
                _windowManager = RPM2_Utilities.EventAggregator._windowManager;
                _isEnableWIFIEditable = true;

                // This subscription must be balanced by Dispose, which calls ReleaseRadioEvents to
                // remove it.
                ConnectionManager.GetConnectionManager().RadioOperationCompleted += RadioOperationCompleted;
            }
            catch (Exception ex)
            {
                // Failures are logged and shown in a message box instead of being rethrown, so the
                // object is still created but may not be subscribed.
                object[] objArrayFunctionName = { "GeneralOptionsViewModel()", "throw Exception" };
                Logger.Error(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptionsViewModel", objArrayFunctionName);
                object[] objArrayFunctionNameTexit = { "GeneralOptionsViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptionsViewModel", objArrayFunctionNameTexit);
                RPMMessageBox.Show(ex.Message);              
            }
        }

        /// <summary>
        /// Detaches the completion handler; errors are logged rather than thrown, so Dispose always
        /// returns normally.
        /// </summary>
        private void ReleaseRadioEvents()
        {
            try
            {
                object[] objArrayFunctionName = { "~GeneralOptionsViewModel()" };
                Logger.TraceEnterMethod(Logger.ScreenType.SHELL_ACTIONS, "GeneralOptionsViewModel", objArrayFunctionName);
                
                ConnectionManager.GetConnectionManager().RadioOperationCompleted -= RadioOperationCompleted;

                object[] objArrayFunctionNamej = { "~GeneralOptionsViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.SHELL_ACTIONS, "GeneralOptionsViewModel", objArrayFunctionNamej);
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, String.Empty);
            }
        }

        /// <summary>
        /// Returns the shared window manager captured in the constructor.
        /// </summary>
        public IDockAwareWindowManagers GetGeneralOptionWindow()
        {
            return _windowManager;
        }

        public void RadioOperationCompleted(RadioOperation operation, RadioConnType radioType, string radioName)
        {
            try
            {
                // With WiFi disabled the editable flag is left as it is; otherwise it is first
                // reset to true, then turned off after a Discover or AutoDetect if any radio still
                // in progress uses a WiFi connection. Example: a Discover finishes while a WiFi
                // radio is still listed in RadiosInProgress, so the flag ends up false; any other
                // operation leaves it true.
                if (IsWIFIEnabled)
                {
                    IsEnableWIFIEditable = true;

                    if (operation == RadioOperation.Discover || operation == RadioOperation.AutoDetect)
                    {
                        // Stops at the first WiFi entry, since one such entry is enough to lock
                        // the setting.
                        foreach (var connection in ConnectionManager.GetConnectionManager().RadiosInProgress)
                        {
                            if (connection.Value == RadioConnType.WIFI)
                            {
                                IsEnableWIFIEditable = false;
                                break;
                            }
                        }
                    }
                }                                
            }
            catch (Exception ex)
            {
                object[] objArrayFunctionName = { "RadioOperationCompleted(RPM2_RadioOperations::RadioOperation operation, RPM2_Utilities::RadioType radioType, String^ radioName/*, ActionResult result*/)", "throw Exception" };
                 Logger.Error(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptionsViewModel", objArrayFunctionName);
                 object[] objArrayFunctionNameTexit = { "RadioOperationCompleted(RPM2_RadioOperations::RadioOperation operation, RPM2_Utilities::RadioType radioType, String^ radioName/*, ActionResult result*/)" };
                 Logger.TraceExitMethod(Logger.ScreenType.GENERAL_OPTIONS, "GeneralOptionsViewModel", objArrayFunctionNameTexit);
                 RPMMessageBox.Show(ex.Message);              
            }
        }

        /// <summary>
        /// Adds nothing beyond the base activation.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
        }

        #region "Public Properties"
        public bool ShowDeleteConfirmation
        {
            get
            {
                return _showDeleteConfirmation;
            }

            set
            {
                _showDeleteConfirmation = value;
                NotifyOfPropertyChange(() => ShowDeleteConfirmation);               
            }
        }

        public string SelectedSSID
        {
            get
            {
                return _SSID;
            }

            set
            {
                _SSID = value;
                NotifyOfPropertyChange(() => SelectedSSID);
            }
        }

        /// <summary>
        /// Backed by _useNSAPC. Turning it on forces IsRangeNew to true, which clears IsRangeOld;
        /// turning it off leaves both range flags unchanged. With IsPostBack set, turning it on can
        /// publish twice, once from the IsRangeNew setter and once here.
        /// </summary>
        public bool UseNPSPAC
        {
            get
            {
                return _useNSAPC;
            }

            set
            {
                _useNSAPC = value;

                if (value)
                {
                    IsRangeNew = true; // Default
                }

                NotifyOfPropertyChange(() => UseNPSPAC);

                if (_eventAggregator != null && IsPostBack)
                    _eventAggregator.Publish(this);         
            }
        }

        /// <summary>
        /// Stored as an int and published like the other gated settings whenever it is assigned.
        /// </summary>
        public int UseMimicRadio
        {
            get
            {
                return _useMimicRadio;
            }

            set
            {
                _useMimicRadio = value;
                NotifyOfPropertyChange(() => UseMimicRadio);

                if (_eventAggregator != null && IsPostBack)
                    _eventAggregator.Publish(this);
            }
        }

        public bool IsRangeNew
        {
            get
            {
                return _isRangenew;
            }

            set
            {
                // Setting true clears the other flag through its field, so no IsRangeOld
                // notification is raised here. Setting false clears nothing, so both flags can end
                // up false, but the setters never leave both true.
                if (value == true)
                {
                    _isRangeold = false;
                }
                _isRangenew = value;
                NotifyOfPropertyChange(() => IsRangeNew);

                if (_eventAggregator != null && IsPostBack)
                    _eventAggregator.Publish(this);
            }

        }
        public bool IsRangeOld
        {
            get
            {
                return _isRangeold;
            }

            set
            {
                // Mirrors IsRangeNew: true clears _isRangenew directly without notifying, and
                // false leaves it alone.
                if (value == true)
                {
                    _isRangenew = false;
                }

                _isRangeold = value;               
                NotifyOfPropertyChange(() => IsRangeOld);

                if (_eventAggregator != null && IsPostBack)
                    _eventAggregator.Publish(this);
            }

        }

        public bool IsEnableWIFIEditable
        {
            get
            {
                return _isEnableWIFIEditable;
            }

            set
            {
                _isEnableWIFIEditable = value;
                NotifyOfPropertyChange(() => IsEnableWIFIEditable);
            }
        }

        public bool EnableSC5Files
        {
            get
            {
                return _enableSC5Files;
            }

            set
            {
                _enableSC5Files = value;                
                NotifyOfPropertyChange(() => EnableSC5Files);               
            }
        }

        public bool TrackDirSession
        {
            get
            {
                return _trackDirSession;
            }

            set
            {
                _trackDirSession = value;
                NotifyOfPropertyChange(() => TrackDirSession);               
            }
        }

        public bool CalculatePersonalitySize
        {
            get
            {
                return _calculatePersonalitySize;
            }

            set
            {
                // Only a real change notifies and publishes, and unlike the gated setters this one
                // publishes whether or not IsPostBack is set.
                if (_calculatePersonalitySize != value)
                {
                    _calculatePersonalitySize = value;

                    NotifyOfPropertyChange(() => CalculatePersonalitySize);                   

                    if (_eventAggregator != null)
                        _eventAggregator.Publish(new CalculatePersonalitySizeEA(_calculatePersonalitySize));
                }
            }
        }

        public bool EnableFileBackup
        {
            get
            {
                return _enableFileBackup;
            }

            set
            {
                _enableFileBackup = value;                
                NotifyOfPropertyChange(() => EnableFileBackup);
                
            }
        }

        public bool SaveBinaryFiles
        {
            get
            {
                return _saveBinaryFiles;
            }

            set
            {
                _saveBinaryFiles = value;
                NotifyOfPropertyChange(() => SaveBinaryFiles);                
            }
        }

        public string ExitProgMode
        {
            get
            {
                return _exitProgMode;
            }

            set
            {
                _exitProgMode = value;                
                NotifyOfPropertyChange(() => ExitProgMode);
            }
        }

        public string DefaultConnectionType
        {
            get
            {
                return _defaultConnectionType;
            }

            set
            {
                _defaultConnectionType = value;                
                NotifyOfPropertyChange(() => DefaultConnectionType);
            }
        }

        /// <summary>
        /// Each read builds a new list of translated labels in the fixed order COM, USB, WiFi and
        /// overwrites the field, so the strings follow the current translation.
        /// </summary>
        public List<string> DefaultConnectionTypeList
        {
            get
            {
                _defaultConnectionTypeList = new List<string>();
                _defaultConnectionTypeList.Add(Translate.Translate("DefaultConnectionTypeListCom").ToString());
                _defaultConnectionTypeList.Add(Translate.Translate("DefaultConnectionTypeListUsb").ToString());
                _defaultConnectionTypeList.Add(Translate.Translate("DefaultConnectionTypeListWiFi").ToString());

                return _defaultConnectionTypeList;
            }
        }

        /// <summary>
        /// Rebuilt on each read with two translated entries in a fixed order.
        /// </summary>
        public List<string> ExitProgModeList
        {
            get
            {
                _exitProgModeList = new List<string>();
                _exitProgModeList.Add(Translate.Translate("AfterReadandWrite").ToString());
                _exitProgModeList.Add(Translate.Translate("OnlyAfterWrite").ToString());

                return _exitProgModeList;
            }
        }

        public bool IsWIFIEnabled
        {
            get
            {
                return _enableWIFI;
            }

            set
            {
                _enableWIFI = value;

                NotifyOfPropertyChange(() => IsWIFIEnabled);
            }
        }

        /// <summary>
        /// Lists the values of the VirtualRadios enum, building a new list on each read.
        /// </summary>
        public List<VirtualRadios> Radiotypes
        {
            get
            {
                return CommonFunctionalities.EnumToList<VirtualRadios>();
            }
        }

        public VirtualRadios SelectedRadiotype
        {
            get
            {
                return _selectedRadiotype;
            }

            set
            {
                _selectedRadiotype = value;
                NotifyOfPropertyChange(() => SelectedRadiotype);
            }
        }

        /// <summary>
        /// Kept out of YAML serialization because the text is looked up from the translator on
        /// every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowExitProgrammingmodeToolTip
        {
            get
            {
                return Translate.Translate("ExitPrgmXLRadioInfo").ToString();
            }
        }

        public bool EnableCOMDiscovery
        {
            get 
            { 
                return _enableCOMDiscovery; 
            }

            set
            {
                _enableCOMDiscovery = value;
                NotifyOfPropertyChange(() => EnableCOMDiscovery);
            }
        }

        public bool PlaySoundWhenDone
        {
            get
            {
                return _playSoundWhenDone;
            }

            set
            {
                _playSoundWhenDone = value;
                // Passes the value to the connection manager before notifying; the setter has no
                // equality check, so every assignment makes this call.
                ConnectionManager.GetConnectionManager().SetReadSound(value);//when read 
                NotifyOfPropertyChange(() => PlaySoundWhenDone);
            }
        }
        #endregion

        /// <summary>
        /// Only managed cleanup is done, so when disposing is false this method does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseRadioEvents();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization because everything that needs releasing has already been
            // handled by Dispose(true).
            GC.SuppressFinalize(this);
        }
    }
}
