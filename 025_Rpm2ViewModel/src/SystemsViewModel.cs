/*
 * Keeps the view-side list of radio systems for a personality in step with the personality model.
 * It creates, duplicates and deletes systems of each kind, files each one into a master list and
 * one per-kind list, and renumbers their order. CreateSystem and the duplicate worker both end in
 * AddSystem, and DeleteSystems ends in DeleteSystem. Those two methods keep the master list, the
 * per-kind lists, the scan lock-out values, the no-system check and the order numbers consistent.
 * Duplication runs on a worker thread, marshals each AddSystem onto the UI dispatcher, and hands
 * its reports to AsyncDuplicateEnd on the UI context. A security-key change raises IsHidden on
 * every system, and hidden systems are refused for navigation, duplication and deletion.
 */
using Caliburn.Micro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Yaml.Serialization;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Microsoft.VisualBasic;

namespace RPM2_ViewModel
{
    // View for SystemsTreeView for parnet node
    [Export(typeof(SystemsViewModel))]
    [DefaultMember("Item")]
    public partial class SystemsViewModel : ErrorModelBase, IHandle<ViewScreenType>
    {
        #region Variables
        /// <summary>
        /// Public flag initialised false. The constructor clears the same-named flag on the current
        /// personality view model, not this one.
        /// </summary>
        public bool IsPreferredSystemTabChanged = false;

        /// <summary>
        /// True only while Handle(AddedRadioBandSplitDefinitionsViewModel) runs. ResetOrder copies
        /// it onto each system just before setting Order and clears it again, so each system
        /// carries this value while its Order is assigned.
        /// </summary>
        public bool _validtionFlag;

        /// <summary>
        /// Serialized by assignment when the view model is written out as YAML.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public PropVsRadioCollection _propertyVsRadioColl;

        /// <summary>
        /// Backing value for IsDeleteConfirmEnabledInPreference. DeleteConfirmationDialogHandle
        /// reads the shared CommonFunctionalities.ShowDeleteConfirmation setting instead.
        /// </summary>
        private bool m_IsDeleteConfirmEnabledInPreference = false;
        /// <summary>
        /// Written by the supported-radio setters, while the matching getters read the personality
        /// synopsis view model.
        /// </summary>
        private bool _isBeOnSupported, _isEDACSSupported, _isMCPTTSupported;
        /// <summary>
        /// Master list plus one list per system kind, all created empty in the constructor.
        /// AddSystem and DeleteSystem keep each system in the master list and in at most one kind
        /// list. _selectedSystems holds the current selection used by delete, duplicate and the
        /// scan dialog.
        /// </summary>
        private ObservableCollection<object> _systemsList, _selectedSystems, _convSystemsList, _beOnSystemsList, _mCPTTSystemsList, _trunkSystemsList, _EDACSSystemsList, _EDACSIPSystemsList, _p25ConvSystemsList, _p25TrunkSystemsList, _trunkSystemsExtList;
        /// <summary>
        /// This field and _type99DecodeviewModel are taken from the current personality view model
        /// at construction, and stay null when none exists.
        /// </summary>
        private BaseSetsViewModel _baseSetsViewModel;
        private Type99DecodeViewModel _type99DecodeviewModel;
        /// <summary>
        /// Set by HyperLinkClick for the duration of its navigation publishes and cleared again at
        /// its end.
        /// </summary>
        private BaseSystem _selectedSytem;

        /// <summary>
        /// Set by Handle(ViewScreenType): true for the small grid, false for the full systems menu.
        /// </summary>
        private bool _showLimittedGridView;
        /// <summary>
        /// Used by Morecomboclick to show the scan-selection dialog.
        /// </summary>
        private readonly IDockAwareWindowManagers _windowManager;
        /// <summary>
        /// Computed from the active radio ID in the constructor and again on each band-split
        /// change.
        /// </summary>
        private bool _controlVisibilityOfTxPowerLevel;
        private bool _isOpenSkySupported;
        private ObservableCollection<object> _openSkySystemsList;
        /// <summary>
        /// True while AsyncDuplicateSets is adding copies, so AddSystem skips its per-add
        /// ResetOrder. It is cleared when that loop ends, and again by AsyncDuplicateEnd if the
        /// worker faults.
        /// </summary>
        private bool _isDuplicating;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Wires into the current personality view model when one exists. It shares that view
        /// model's event aggregator, subscribes for ViewScreenType messages, and picks up the
        /// Type99 decode and base-sets view models. Every kind list starts empty and fills only
        /// through AddSystem. If any step throws, the base is disposed before the exception is
        /// rethrown.
        /// </summary>
        public SystemsViewModel(PersonalityModel model, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
            try
            {
                // With no current personality view model, the aggregator and the two shared view
                // models are not taken from it here, and no subscription is made.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    _eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    _type99DecodeviewModel = PersonalityDistributor._currentPersViewModel.Type99Decode;
                    _eventAggregator.Subscribe(this);
                    _baseSetsViewModel = PersonalityDistributor._currentPersViewModel.baseSetViewModel;
                    // Resets the tab-changed flag on the shared personality view model, not this
                    // instance's field of the same name.
                    PersonalityDistributor._currentPersViewModel.IsPreferredSystemTabChanged = false;
                }

                _windowManager = windowManager;

                // The Tx power level control is shown only for the six radio IDs listed. Unlike
                // the same check in the band-split handler, this one reads the synopsis and its
                // active band split directly, so both must already exist when the constructor
                // runs.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 125 ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273)
                {
                    _controlVisibilityOfTxPowerLevel = true;
                }
                else
                {
                    _controlVisibilityOfTxPowerLevel = false;
                }

                _systemsList = new ObservableCollection<object>();
                _convSystemsList = new ObservableCollection<object>();
                _beOnSystemsList = new ObservableCollection<object>();
                _mCPTTSystemsList = new ObservableCollection<object>();
                _EDACSSystemsList = new ObservableCollection<object>();
                _EDACSIPSystemsList = new ObservableCollection<object>();
                _trunkSystemsList = new ObservableCollection<object>();
                _p25ConvSystemsList = new ObservableCollection<object>();
                _p25TrunkSystemsList = new ObservableCollection<object>();
                _trunkSystemsExtList = new ObservableCollection<object>();
                _selectedSystems = new ObservableCollection<object>();
                _openSkySystemsList = new ObservableCollection<object>();

                // Subscribed for the life of the instance, so a security-key change re-raises
                // IsHidden on every system.
                AACUtility.Instance.SecurityKeysChanged += new EventHandler(SecurityKeysChanged);
                this.UnSubscribeGetActivePageEvent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Built by the reader of a saved personality: takes the current personality and its window
        /// manager, and registers itself as that personality's systems view, as ZonesGridViewModel() does.
        /// </summary>
        public SystemsViewModel()
            : this(PersonalityDistributor._currentPersModel, PersonalityDistributor._currentPersViewModel.perSynop.WindowManager)
        {
            // Registers this instance as the personality's main systems view, which
            // SetIsSecurityKeysChanged checks first.
            PersonalityDistributor._currentPersViewModel.sytemsMainView = this;
        }
        #endregion Constructor

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        /// <summary>
        /// Holds _validtionFlag true for the whole handling. It re-evaluates Tx power level
        /// visibility for the new band split through the notifying property, then prunes view
        /// systems whose model no longer belongs to the personality.
        /// </summary>
        public override void Handle(AddedRadioBandSplitDefinitionsViewModel message)
        {
            _validtionFlag = true;
            base.Handle(message);

            // Guarded because a band-split change can arrive before a synopsis or active band
            // split exists. When either is null, the visibility keeps its previous value.
            if (CurrentPersonalityModel.PersonalitySynopsisModel != null &&
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null)
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 125 ||
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 131 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 151 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 153 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 272 ||
                     CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 273)
                {
                    ControlVisibilityOfTxPowerLevel = true;
                }
                else
                {
                    ControlVisibilityOfTxPowerLevel = false;
                }
            }


            // Pruning runs only when the view list is non-empty and its size differs from the
            // model's system list; equal counts skip it even if the contents differ. Example: view
            // [A, B, C] and the model lacks B. At i=0, A is kept as order 1. At i=1, B is removed
            // and i steps back to 0; the loop then moves to 1, where C now sits, and C gets order
            // 2.
            if (this._systemsList.Count != 0 && this.CurrentPersonalityModel.SystemsList.Count != this._systemsList.Count)
            {
                for (int i = 0; i < this._systemsList.Count; ++i)
                {
                    BaseSystem obj = (BaseSystem)this._systemsList[i];
                    if (!this.CurrentPersonalityModel.SystemsList.Contains(obj.CurrentSystemModel))
                    {
                        this._systemsList.Remove(obj);
                        // Stepping back keeps the next item, which slid into this index, from
                        // being skipped.
                        --i;
                    }
                    else
                    {
                        obj.Order = i + 1;
                    }
                }
            }
            _validtionFlag = false;
        }

        /// <summary>
        /// MenuSystems selects the full grid and SmallGridView the limited one. Any other screen
        /// type leaves the setting unchanged.
        /// </summary>
        public virtual void Handle(ViewScreenType message)
        {
            if (message == ViewScreenType.MenuSystems)
            {
                ShowLimittedGridView = false;
            }
            else if (message == ViewScreenType.SmallGridView)
            {
                ShowLimittedGridView = true;
            }
        }

        /// <summary>
        /// Points the error panel at the personality as a whole, with this view model as the error
        /// object and no child object or child GUID.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            // Set the errorpanel fields back to default
            this._errorPanelFields.Element = "Personality";
            this._errorPanelFields.Name = "N/A";
            this._errorPanelFields.Guid = this.Guid;
            this._errorPanelFields.ChildGuid = "";
            this._errorPanelFields.ErrObject = this;
            this._errorPanelFields.ErrChildObject = null;
        }

        public void SetSelectedItem(object item)
        {
        }

        /// <summary>
        /// Runs the model's check that flags a personality without any system.
        /// </summary>
        public void ValidateNoSystem()
        {
            // AddSystem and DeleteSystem call this after every change to the master list.
            this.CurrentPersonalityModel.SystemsModel.ValidateSystem();
        }

        #region Functions
        /// <summary>
        /// Maps a type key to a model kind, adds the model to the personality, wraps it in the
        /// matching system view model, and files it through AddSystem. Keys other than the eight
        /// listed return null without touching the model. The code passed to the model is the key
        /// itself for BEON, CONV, OPENSKY and MCPTT, and a four-letter code for the EDACS, EDACS IP
        /// and P25 kinds. Any exception is logged with its stack trace and rethrown.
        /// </summary>
        public object CreateSystem(object systemType)
        {
            string otype;
            try
            {
                // A non-string argument makes this cast throw; the catch logs and rethrows it.
                otype = (string)systemType;
                if (otype == "BEON")
                {
                    // Each new model gets the shared voice-annunciation instance before its view
                    // model is built.
                    SystemModel systemModel = this.CurrentPersonalityModel.AddSystem<BeOnSystemModel>(otype);
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    BeOnSystem x = new BeOnSystem(systemModel);
                    // Order starts as count plus one from GenerateOrder, but AddSystem renumbers
                    // every system afterwards through ResetOrder unless a duplication is running.
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "CONV")
                {
                    SystemModel systemModel = this.CurrentPersonalityModel.AddSystem<ConvSystemModel>(otype);
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    ConvSystem x = new ConvSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "EDACSSYS")
                {
                    TrunkSystemModel systemModel = this.CurrentPersonalityModel.AddSystem<EDACSSystemModel>("EDSY");
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EDACSSystem x = new EDACSSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "EDACSIPSYS")
                {
                    TrunkSystemModel systemModel = this.CurrentPersonalityModel.AddSystem<EDACSIPSystemModel>("EDIP");
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    EDACSIPSystem x = new EDACSIPSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "P25CONV")
                {
                    SystemModel systemModel = this.CurrentPersonalityModel.AddSystem<P25ConvSystemModel>("P25C");
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    P25ConvSystem x = new P25ConvSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "P25TRUNK")
                {
                    TrunkSystemModel systemModel = this.CurrentPersonalityModel.AddSystem<P25TrunkSystemModel>("P25T");
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    P25TrunkSystem x = new P25TrunkSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else if (otype == "OPENSKY")
                {
                    // OpenSky takes its own path. The voice-annunciation utility is not set, and
                    // the name is generated here from the OPSY base. The type is also set
                    // explicitly before the system is filed.
                    OpenSkySystem openSkySystem = new OpenSkySystem(this.CurrentPersonalityModel.AddSystem<OpenSkySystemModel>(otype));
                    openSkySystem.Name = this.GenerateUniqueSystemName("OPSY");
                    openSkySystem.Type = SystemType.OPENSKYSYS;
                    openSkySystem.Order = this.GenerateOrder();
                    this.AddSystem(openSkySystem);
                    return openSkySystem;
                }
                else if (otype == "MCPTT")
                {
                    SystemModel systemModel = this.CurrentPersonalityModel.AddSystem<MCPTTSystemModel>(otype);
                    systemModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
                    MCPTTSystem x = new MCPTTSystem(systemModel);
                    x.Order = this.GenerateOrder();
                    this.AddSystem(x);
                    return x;
                }
                else
                {
                    // Unknown keys create nothing and return null.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[3]
                {
          "CreateSystem()",
          ex.Message,
          ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Model-level system events are unsubscribed while the system is created and subscribed
        /// again afterwards. When the new system is the only one in the master list, SystemsView is
        /// published; with any other count nothing is published. If creation throws, the
        /// resubscribe is skipped and a fixed message is logged before rethrowing.
        /// </summary>
        public void CreateSystems(object systemType)
        {
            try
            {
                this.CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                this.CreateSystem(systemType);
                this.CurrentPersonalityModel.SystemsModel.SubscribeEvents();
                if (this._systemsList.Count != 1)
                    return;
                this._eventAggregator.Publish(ViewModelEnum.SystemsView);

            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[2]
                {
          "CreateSystem(Object^ otype)",
          "throw Exception"
                });
                throw;
            }
        }

        /// <summary>
        /// Deletes the selected systems after three gates: a licence check, a refusal when the
        /// selection includes an OpenSky system, and the optional delete confirmation. Hidden
        /// systems are kept, as are referenced P25 trunk systems whose delete-duplicate is not
        /// allowed; each group is listed in one message after the progress bar stops. Every other
        /// selected system goes through DeleteSystem. When the master list is empty at the end,
        /// DeleteSystems is published.
        /// </summary>
        public void DeleteSystems()
        {
            try
            {
                // Without the licence nothing is deleted and only the message is shown.
                if (!AACUtility.Instance.CheckForLicense())
                {
                    RPMMessageBox.Show(Translate.Translate("AACSysDel").ToString(), "AAC Delete", MessageBoxButton.OK);
                    return;
                }

                if (IsOpenSkySysDelete(_selectedSystems))
                {
                    RPMMessageBox.Show(Translate.Translate("OpenSkyDelErrMsg").ToString(), "", MessageBoxButton.OK);
                    return;
                }

                if (this.DeleteConfirmationDialogHandle())
                {
                    // Both builders stay null until a first entry needs reporting, so a null
                    // builder later means no message box.
                    StringBuilder stringBuilder2 = null;
                    StringBuilder stringBuilder1 = null;

                    ProgressBar.ShowProgressBar("Deleting Selected System(s)");

                    foreach (object system in _selectedSystems)
                    {
                        BaseSystem system1 = (BaseSystem)system;

                        // Hidden systems are not deleted; their names are collected for the
                        // report.
                        if (system1.IsHidden)
                        {
                            if (stringBuilder1 == null)
                            {
                                stringBuilder1 = new StringBuilder();
                            }

                            stringBuilder1.AppendLine(system1.Name);
                        }
                        else if (system1.Type == SystemType.P25TRKSYS && !new P25TrunkSystem(system1.CurrentSystemModel).IsDeleteDuplicateAllowed && IsSystemReferenced(system1.CurrentSystemModel))
                        {
                            // A P25 trunk system lands here only when its delete-duplicate is not
                            // allowed and IsSystemReferenced finds its model on a zone knob or a
                            // custom scan channel. It is kept and described by name and by the
                            // WACN and system ID of its network and home network.
                            P25TrunkSystem p25Sys = new P25TrunkSystem(system1.CurrentSystemModel);

                            if (stringBuilder2 == null)
                            {
                                stringBuilder2 = new StringBuilder();
                            }

                            string name = p25Sys.Name;
                            string wanVid = p25Sys.P25Wan.WacnHex;
                            string wanSysId = p25Sys.P25Wan.SystemIdHex;
                            string hmWanVid = p25Sys.HomeIdP25Wan.WacnHex;
                            string hmWanSysId = p25Sys.HomeIdP25Wan.SystemIdHex;

                            // create message and append it to the string builder
                            stringBuilder2.AppendLine(string.Format("\nSystem Name - {0}, Wide Area Network ( WACN - {1} , SystemID - {2} ), Home Wide Area Network ( WACN - {3} , SystemID - {4})", name, wanVid, wanSysId, hmWanVid, hmWanSysId));
                        }
                        else
                        {
                            // Before a P25 trunk system is deleted, each of its preferred system
                            // table entries is removed from the personality model, out of that
                            // system's own preferred table list.
                            if (system1.Type == SystemType.P25TRKSYS && ((P25TrunkSystem)system).PTable != null && ((P25TrunkSystem)system).PTable.Count > 0)
                            {
                                foreach (PreferredSysTable pTableData in ((P25TrunkSystem)system).PTable)
                                {
                                    this.CurrentPersonalityModel.RemoveChildElement<PreferredSysTableModel>(pTableData.CurrentPreferredSysTableModel, ((P25TrunkSystem)system).CurrentP25TrunkSystemModel.PreferredSysTableList);

                                }
                            }

                            this.DeleteSystem(system);
                        }
                    }

                    // Stopped before the report message boxes appear.
                    ProgressBar.StopProgressbar();

                    if (stringBuilder1 != null)
                    {
                        // The translated heading goes in front of the collected names, which are
                        // one per line.
                        stringBuilder1.Insert(0, Translate.Translate("SecSysDelete").ToString() + "\n");
                        RPMMessageBox.Show(stringBuilder1.ToString(), "Delete System", MessageBoxButton.OK);
                    }

                    if (stringBuilder2 != null)
                    {
                        stringBuilder2.Insert(0, Translate.Translate("AACSysDelete").ToString() + "\n");
                        RPMMessageBox.Show(stringBuilder2.ToString(), "AAC Delete", MessageBoxButton.OK);
                    }
                }

                if (this._systemsList.Count != 0)
                {
                    return;
                }

                this._eventAggregator.Publish(ViewModelEnum.DeleteSystems);
            }
            catch
            {
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[2]
                {
          "DeleteSystems()",
          "throw Exception"
                });

                throw;
            }
        }

        /// <summary>
        /// Returns true without asking when the shared delete-confirmation setting is off.
        /// Otherwise it shows the translated confirmation through the synopsis view model and
        /// returns true only for Yes.
        /// </summary>
        public bool DeleteConfirmationDialogHandle()
        {
            string delConfMsgStr = Translate.Translate("AreYouSureRefDelMsg").ToString();
            bool returnVal = false;
            if (RPM2_Utilities.CommonFunctionalities.ShowDeleteConfirmation == true)
            {
                // Requires that the personality's synopsis model be the synopsis view model; the
                // cast through object fails otherwise.
                if ((MessageBoxResult.Yes == ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).DeleteConfirmShow(delConfMsgStr)))
                {
                    returnVal = true;
                }
                else
                {
                    returnVal = false;
                }
            }
            else
            {
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Starts duplicating the selection when it is non-empty and fits the system limit. The
        /// limit check needs the personality to be below MaxSystemCount and the current count plus
        /// the selection to not exceed it. With a limit of 10, 8 systems with 2 selected pass
        /// (8+2=10), while 3 selected (11) show the limit message instead.
        /// </summary>
        public void DuplicateSystems()
        {
            ObservableCollection<object> selectedSystems = this._selectedSystems;
            if (selectedSystems == null || selectedSystems.Count <= 0)
                return;

            if ((CurrentPersonalityModel.SystemsList.Count < CommonFunctionalities.MaxSystemCount) && (CurrentPersonalityModel.SystemsList.Count + _selectedSystems.Count <= CommonFunctionalities.MaxSystemCount))
            {
                CancellationToken none = CancellationToken.None;
                // Duplication runs on a worker thread. The continuation runs whether that work
                // completed or faulted, and it runs on the captured UI context so it can stop the
                // progress bar and show message boxes.
                Task.Factory.StartNew<List<StringBuilder>>(new Func<List<StringBuilder>>(this.AsyncDuplicateSets)).ContinueWith(new Action<Task<List<StringBuilder>>>(this.AsyncDuplicateEnd), none, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                // Shown after the task is queued. AsyncDuplicateEnd stops it on the UI context,
                // whether the work succeeded or faulted.
                ProgressBar.ShowProgressBarInUIThread("Duplicating Selected System(s)");
            }
            else
            {
                RPMMessageBox.Show(Translate.Translate("TryToEcdSysLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
            }

        }

        /// <summary>
        /// Files a system view model into the master list and, by its Type, into one kind list,
        /// then refreshes what depends on them. It hooks the name-uniqueness check, publishes a
        /// conventional-emergency-options event, recomputes scan data lock-out for a P25 trunk
        /// system, reruns the no-system check and raises HasSystems. Renumbering is skipped while
        /// _isDuplicating is set, so a bulk duplicate renumbers once at its end.
        /// </summary>
        public void AddSystem(object obj)
        {
            this._systemsList.Add(obj);
            BaseSystem baseSystem = (BaseSystem)obj;
            // Every system's name is checked against the whole master list by
            // viewModel_IsNameUnique.
            baseSystem.IsNameUnique += new EventHandler<ValidStringEventArgs>(this.viewModel_IsNameUnique);
            if (baseSystem.Type == SystemType.CONVENTIONAL)
                this._convSystemsList.Add(obj);
            if (baseSystem.Type == SystemType.BEONSYS)
                this._beOnSystemsList.Add(obj);
            // CONVENTIONAL and BEONSYS are tested on their own and the rest form one chain. Since
            // a system has one Type, it still joins at most one kind list.
            if (baseSystem.Type == SystemType.MCPTTSYS)
                this._mCPTTSystemsList.Add(obj);
            else if (baseSystem.Type == SystemType.TRUNKED)
                this._EDACSSystemsList.Add(obj);
            else if (baseSystem.Type == SystemType.EASYS)
                this._EDACSIPSystemsList.Add(obj);
            else if (baseSystem.Type == SystemType.P25CONVSYS)
                this._p25ConvSystemsList.Add(obj);
            else if (baseSystem.Type == SystemType.P25TRKSYS)
                this._p25TrunkSystemsList.Add((P25TrunkSystem)obj);
            else if (baseSystem.Type == SystemType.OPENSKYSYS)
                this._openSkySystemsList.Add(obj);
            this._eventAggregator.Publish(new EventConvEmerOptions(true));
            // Only a P25 trunk addition recomputes the scan model's Tx and Rx data lock-out values
            // here; on delete, the EDACS and EDACS IP kinds do as well.
            if (baseSystem.Type == SystemType.P25TRKSYS && this.CurrentPersonalityModel != null)
            {
                ScanModel scanModel = this.CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.RPM2_Model_ScanModel);
                if (scanModel != null)
                {
                    scanModel.TxDataLockOutSec();
                    scanModel.RxDataLockOutSec();
                }
            }
            this.ValidateNoSystem();
            // When a binding re-reads HasSystems, it in turn raises SystemsCollectionCount and
            // IsSystemsCountReached, and SystemsCollectionCount raises every per-kind count.
            this.RaisePropertyChanged("HasSystems");
            if (!_isDuplicating)
                this.ResetOrder();
        }

        /// <summary>
        /// Removes one system everywhere this view model references it. Its name is first dropped
        /// from the scanned-systems list of every EDACS, EDACS IP and P25 trunk system. The system
        /// then leaves the master and kind lists and the personality model, is deactivated, and is
        /// disposed when it implements IDisposable. Model system events are unsubscribed for the
        /// whole removal and subscribed again as the last step. Failures are logged with their
        /// stack trace and rethrown.
        /// </summary>
        public void DeleteSystem(object obj)
        {
            try
            {
                this.CurrentPersonalityModel.SystemsModel.UnSubscribeEvents();
                IEnumerator<object> enumerator = this._systemsList.GetEnumerator();
                try
                {
                    // Scanned lists refer to systems by name, so this cleanup runs before the
                    // system leaves the lists. The loop includes the deleted system itself when it
                    // is of a trunk kind.
                    while (enumerator.MoveNext())
                    {
                        BaseSystem current = (BaseSystem)enumerator.Current;
                        if (current.Type == SystemType.TRUNKED || current.Type == SystemType.P25TRKSYS || current.Type == SystemType.EASYS)
                        {
                            TrunkSystemModel systemModel = (TrunkSystemModel)current.CurrentSystemModel;
                            // Only lists that already hold the name are changed.
                            if (systemModel.SystemsScanned.Contains(((BaseSystem)obj).Name))
                                systemModel.SystemsScanned.Remove(((BaseSystem)obj).Name);
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
                this._systemsList.Remove(obj);
                BaseSystem baseSystem = (BaseSystem)obj;
                if (baseSystem.Type == SystemType.CONVENTIONAL)
                {
                    this._convSystemsList.Remove(obj);
                }
                else if (baseSystem.Type == SystemType.BEONSYS)
                    this._beOnSystemsList.Remove(obj);
                else if (baseSystem.Type == SystemType.MCPTTSYS)
                    this._mCPTTSystemsList.Remove(obj);
                else if (baseSystem.Type == SystemType.TRUNKED)
                    this._EDACSSystemsList.Remove(obj);
                else if (baseSystem.Type == SystemType.EASYS)
                    this._EDACSIPSystemsList.Remove(obj);
                else if (baseSystem.Type == SystemType.OPENSKYSYS)
                    this._openSkySystemsList.Remove(obj);
                else if (baseSystem.Type == SystemType.P25CONVSYS)
                {
                    // A P25 conventional system also withdraws its set's frequencies from the
                    // shared unique-frequency collection before it leaves its kind list.
                    P25ConvSystem p25ConvSystem = obj as P25ConvSystem;
                    if (p25ConvSystem != null)
                        p25ConvSystem.RemoveSetInfoFromUniqueFreqColl(p25ConvSystem.P25ConvSet);
                    this._p25ConvSystemsList.Remove(obj);
                }
                else if (baseSystem.Type == SystemType.P25TRKSYS)
                    this._p25TrunkSystemsList.Remove(obj);
                this.CurrentPersonalityModel.RemoveSystem<SystemModel>(baseSystem.CurrentSystemModel);
                baseSystem.ViewModelDeactivate();
                this.ValidateNoSystem();
                this._eventAggregator.Publish(new EventConvEmerOptions(true));
                // Any trunk kind leaving changes the scan data lock-out values, so they are
                // recomputed when a scan model exists.
                if (baseSystem.Type == SystemType.TRUNKED || baseSystem.Type == SystemType.EASYS || baseSystem.Type == SystemType.P25TRKSYS)
                {
                    if (this.CurrentPersonalityModel != null)
                    {
                        ScanModel scanModel = this.CurrentPersonalityModel.GetOption<ScanModel>(ViewModelEnum.RPM2_Model_ScanModel);
                        if (scanModel != null)
                        {
                            scanModel.TxDataLockOutSec();
                            scanModel.RxDataLockOutSec();
                        }
                    }
                }
                this.RaisePropertyChanged("HasSystems");
                // Renumbers the remaining systems from 1 to n: with systems ordered 1, 2 and 3 and
                // the second deleted, the third becomes 2.
                this.ResetOrder();
                (obj as IDisposable)?.Dispose();
                this.CurrentPersonalityModel.SystemsModel.SubscribeEvents();
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[3]
                {
          "DeleteSystem()",
          ex.Message,
          ex.StackTrace
                });
                throw;
            }
        }

        /// <summary>
        /// Opens the scan-selection dialog over the full and selected lists, with no taskbar entry,
        /// only when the dialog loads a system list. If systems were added to a scan list, the
        /// Modify personality status is published.
        /// </summary>
        public void Morecomboclick(object message)
        {
            SystemScanViewModel wind = new SystemScanViewModel(this._systemsList, this._selectedSystems);

            Dictionary<string, object> settings = new Dictionary<string, object>();
            settings.Add("ShowInTaskbar", false);
            if (wind.LoadSystemList() == true)
            {
                this._windowManager.ShowDialog(wind, null, settings);
            }
            if (wind.IsSystemsScannedAdded)
            {
                this._eventAggregator.Publish(RPM2_Utilities.PersonalityStatus.Modify);
            }
        }

        /// <summary>
        /// Numbers the master list from 1 to n in its current order. Each system receives this view
        /// model's _validtionFlag just before its Order is set and has it cleared just after, so a
        /// band-split revalidation is carried only during that assignment.
        /// </summary>
        public void ResetOrder()
        {
            int order = 1;
            IEnumerator<object> enumerator = this._systemsList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    BaseSystem current = (BaseSystem)enumerator.Current;
                    current._validtionFlag = this._validtionFlag;
                    current.Order = order;
                    ++order;
                    current._validtionFlag = false;
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }

        /// <summary>
        /// Reorder handler that rebuilds the personality's system list in the view's current order
        /// and numbers each system from 1 to n. Errors are logged to the shell log and not
        /// rethrown, which can leave the model list partly rebuilt.
        /// </summary>
        public void ResetOrderForAllList(object sender, ReOrderEventArgs eventArgs)
        {
            try
            {
                int order = 1;
                // Clearing first means the model list matches the view list afterward, including
                // dropping any model the view does not hold.
                CurrentPersonalityModel.SystemsList.Clear();
                IEnumerator<object> enumerator = this._systemsList.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        BaseSystem current = (BaseSystem)enumerator.Current;
                        CurrentPersonalityModel.SystemsList.Add(current.CurrentSystemModel);
                        int i = order;
                        ++order;
                        current.Order = i;
                    }
                }
                finally
                {
                    if (enumerator != null)
                        enumerator.Dispose();
                }
            }
            catch (Exception ex)
            {
                RPMShellViewModel.Log(RPMLogType.Error, this.GetType().FullName, ex, "");
            }
        }

        /// <summary>
        /// Builds a name from baseName that is unique among the personality's system models,
        /// copying the models into a collection for CommonFunctionalities.GetUniqueName. The length
        /// allowance passed is 8 minus the base length: for "OPSY" that is 4.
        /// </summary>
        public string GenerateUniqueSystemName(string baseName)
        {
            ObservableCollection<object> observableCollection = new ObservableCollection<object>();
            IEnumerator<DataElementModel> enumerator = this.CurrentPersonalityModel.SystemsList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    object current = enumerator.Current;
                    observableCollection.Add(current);
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
            return CommonFunctionalities.GetUniqueName(observableCollection, baseName, 8 - baseName.Length);
        }

        /// <summary>
        /// Opens the editor for a clicked system, refusing hidden systems with a translated
        /// message. Otherwise the system becomes SelectedSystem and its name becomes the synopsis
        /// level-four name. For each kind, a view enum is published with IsEventAttached set around
        /// it, followed by a kind-specific event. SelectedSystem is cleared again at the end. An
        /// OpenSky system matches no branch, so only the selection and name are updated.
        /// </summary>
        public void HyperLinkClick(object clicked)
        {
            try
            {
                // An argument that is not a BaseSystem leaves baseSystem null; the next line then
                // throws, and the catch logs and rethrows.
                BaseSystem baseSystem = clicked as BaseSystem;
                // From here on, clicked holds the system model, which the hyperlink events carry.
                clicked = baseSystem.CurrentSystemModel;
                if (baseSystem.IsHidden)
                {
                    RPMMessageBox.Show(Translate.Translate("HiddenSysLaunch").ToString());

                    return;
                }

                this.SelectedSystem = baseSystem;
                ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).Level4Name = SelectedSystem.CurrentSystemModel.Name;
                if (baseSystem.Type == SystemType.CONVENTIONAL)
                {
                    // IsEventAttached is true only while the view enum is published, and false
                    // again before the hyperlink event goes out.
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.ConvSetsView);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    this._eventAggregator.Publish(new ConSysHyperlinkEA(clicked));
                }
                else if (baseSystem.Type == SystemType.TRUNKED)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.EdacsDefFvp);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    this._eventAggregator.Publish(new EDACSSysHyperlinkEA(clicked));
                }
                else if (baseSystem.Type == SystemType.EASYS)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.EdacsIpPsGroupView);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    this._eventAggregator.Publish(new EDACSIPSysHyperlinkEA(clicked));
                }
                else if (baseSystem.Type == SystemType.P25CONVSYS)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.P25ConvSetsView);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    this._eventAggregator.Publish(new P25ConSysHyperlinkEA(clicked));
                }
                else if (baseSystem.Type == SystemType.P25TRKSYS)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.P25TrunkDefTgidView);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    this._eventAggregator.Publish(new P25TrunkSysHyperlinkEA(clicked));
                }
                else if (baseSystem.Type == SystemType.BEONSYS)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.BeOnDefIp);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    // BeOn and MCPTT publish a new system view model built from the model rather
                    // than a hyperlink event.
                    BeOnSystemModel csm = clicked as BeOnSystemModel;
                    BeOnSystem bSys = new BeOnSystem(csm);

                    _eventAggregator.Publish(bSys);
                }
                else if (baseSystem.Type == SystemType.MCPTTSYS)
                {
                    this.CurrentPersonalityModel.IsEventAttached = true;
                    this._eventAggregator.Publish(ViewModelEnum.MCPTTDefIpView);
                    this.CurrentPersonalityModel.IsEventAttached = false;
                    MCPTTSystemModel csm = clicked as MCPTTSystemModel;
                    MCPTTSystem mSys = new MCPTTSystem(csm);

                    _eventAggregator.Publish(mSys);
                }
                SelectedSystem = null;
            }
            catch
            {
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[2]
                {
          "HyperLinkClick(Object^ clicked)",
          "throw Exception"
                });
                throw;
            }
        }

        /// <summary>
        /// Hooked onto every system in AddSystem. It starts valid and turns invalid at the first
        /// other system, compared by reference, that has the same name under culture-invariant,
        /// case-sensitive comparison. For example, "CONV1" against an existing "CONV1" is invalid,
        /// while against "conv1" it is valid. The sender itself is skipped, so a system does not
        /// clash with its own name.
        /// </summary>
        public void viewModel_IsNameUnique(object sender, ValidStringEventArgs e)
        {
            e.Valid = true;
            for (int index = 0; index < this._systemsList.Count; ++index)
            {
                BaseSystem obj = (BaseSystem)this._systemsList[index];
                if (!ReferenceEquals(obj, sender) && string.Compare(e.Name, obj.Name, StringComparison.InvariantCulture) == 0)
                {
                    e.Valid = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Reports whether a system model is used anywhere: first on any zone knob of the
        /// personality, then on any channel of any custom scan held by the current personality view
        /// model. Returns true at the first match and false when neither source has one. Matching
        /// calls Equals on each knob's and channel's selected system, so each must have one set.
        /// </summary>
        public bool IsSystemReferenced(object sysObj)
        {
            if (this.CurrentPersonalityModel != null)
            {
                IEnumerator<DataElementModel> enumerator = this.CurrentPersonalityModel.ZonesList.GetEnumerator();
                try
                {
                    // check if MF zone Conv knobs contains the system
                    while (enumerator.MoveNext())
                    {
                        foreach (ZoneKnobModel zoneKnobModel in ((ZoneModel)enumerator.Current).KnobList)
                        {
                            if (zoneKnobModel.SelectedSystem.Equals(sysObj))
                                return true;
                        }
                    }
                }
                finally
                {
                    if (enumerator != null)
                        enumerator.Dispose();
                }
            }

            // This part reads the shared personality view model directly and runs even when
            // CurrentPersonalityModel is null.
            var customScanObj = PersonalityDistributor._currentPersViewModel.customScan;
            if (customScanObj != null)
            {
                IEnumerator<object> zoneEnumerator = customScanObj.CustomScanList.GetEnumerator();
                try
                {
                    // check if Custom scan zone Conv knobs contains the system
                    while (zoneEnumerator.MoveNext())
                    {
                        IEnumerator<object> cScanEnumerator = ((CustomScan)zoneEnumerator.Current).CScanCollections.GetEnumerator();
                        try
                        {
                            while (cScanEnumerator.MoveNext())
                            {
                                if (((CustomScanChannel)cScanEnumerator.Current).SelectedSystem.Equals(sysObj))
                                    return true;
                            }
                        }
                        finally
                        {
                            if (cScanEnumerator != null)
                                cScanEnumerator.Dispose();
                        }
                    }
                }
                finally
                {
                    if (zoneEnumerator != null)
                        zoneEnumerator.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Next order number from the model's count: with three system models it returns 4.
        /// </summary>
        public int GenerateOrder()
        {
            return this.CurrentPersonalityModel.SystemsList.Count + 1;
        }

        #endregion Functions

        #region Properties
        /// <summary>
        /// Master list of system view models; the attribute marks it for the personality model
        /// comparer.
        /// </summary>
        [CompareNodeItemData("", "")]
        public ObservableCollection<object> SystemsList
        {
            get
            {
                return this._systemsList;
            }
        }

        public ObservableCollection<object> BeOnSystemsList
        {
            get
            {
                return this._beOnSystemsList;
            }
        }

        public ObservableCollection<object> MCPTTSystemsList
        {
            get
            {
                return this._mCPTTSystemsList;
            }
        }

        public ObservableCollection<object> ConvSystemsList
        {
            get
            {
                return this._convSystemsList;
            }
        }

        public ObservableCollection<object> EDACSSystemsList
        {
            get
            {
                return this._EDACSSystemsList;
            }
        }

        public ObservableCollection<object> EDACSIPSystemsList
        {
            get
            {
                return this._EDACSIPSystemsList;
            }
        }

        public ObservableCollection<object> TrunkSystemsList
        {
            get
            {
                return this._trunkSystemsList;
            }
        }

        public ObservableCollection<object> P25ConvSystemsList
        {
            get
            {
                return this._p25ConvSystemsList;
            }
        }

        public ObservableCollection<object> P25TrunkSystemsList
        {
            get
            {
                return this._p25TrunkSystemsList;
            }
        }

        public ObservableCollection<object> TrunkSystemsExtList
        {
            get
            {
                return this._trunkSystemsExtList;
            }
        }

        public ObservableCollection<object> OpenSkySystemsList
        {
            get
            {
                return _openSkySystemsList;
            }
        }

        /// <summary>
        /// The setter swaps the selection collection without raising a change notice.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public ObservableCollection<object> SelectedSystems
        {
            get
            {
                return this._selectedSystems;
            }
            set
            {
                this._selectedSystems = value;
            }
        }

        /// <summary>
        /// Returns false once the model holds MaxSystemCount systems or more, and true otherwise,
        /// including when the list is null. With a limit of 10, 9 systems give true and 10 give
        /// false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool IsSystemsCountReached
        {
            get
            {
                if (CurrentPersonalityModel.SystemsList != null && CurrentPersonalityModel.SystemsList.Count >= CommonFunctionalities.MaxSystemCount)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True when the master list has any system. Each read also raises SystemsCollectionCount
        /// and IsSystemsCountReached, so re-reading HasSystems after AddSystem or DeleteSystem
        /// refreshes those labels too.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool HasSystems
        {
            get
            {
                if (this._systemsList.Count > 0)
                {
                    this.NotifyOfPropertyChange("SystemsCollectionCount");
                    this.NotifyOfPropertyChange("IsSystemsCountReached");
                    return true;
                }
                this.NotifyOfPropertyChange("SystemsCollectionCount");
                this.NotifyOfPropertyChange("IsSystemsCountReached");
                return false;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool ShowLimittedGridView
        {
            get
            {
                return this._showLimittedGridView;
            }
            set
            {
                this._showLimittedGridView = value;
                this.NotifyOfPropertyChange("ShowLimittedGridView");
            }
        }

        /// <summary>
        /// Total label for the model's system list, formatted as "(n)" or empty when there are
        /// none: five models give "(5)". Each read raises change notices for every per-kind count
        /// and for IsSystemsCountReached, continuing the chain from HasSystems.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string SystemsCollectionCount
        {
            get
            {
                this.NotifyOfPropertyChange("ConvSystemsCollectionCount");
                this.NotifyOfPropertyChange("BeOnSystemsListCount");
                this.NotifyOfPropertyChange("EDACSSystemsCollectionCount");
                this.NotifyOfPropertyChange("EDACSIPSystemsCollectionCount");
                this.NotifyOfPropertyChange("TrunkSystemsListCount");
                this.NotifyOfPropertyChange("TrunkSystemsExtListCount");
                this.NotifyOfPropertyChange("P25TrunkSystemsListCount");
                this.NotifyOfPropertyChange("P25ConvSystemsListCount");
                this.NotifyOfPropertyChange("IsSystemsCountReached");
                this.NotifyOfPropertyChange("OpenSkySystemsListCount");
                if (this.CurrentPersonalityModel.SystemsList != null && this.CurrentPersonalityModel.SystemsList.Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.SystemsList.Count) + ")";
                return "";
            }
        }

        /// <summary>
        /// Per-kind labels query the model for that kind's systems and format a positive count as
        /// "(n)". Zero or a null list gives an empty string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ConvSystemsCollectionCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<ConvSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<ConvSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<ConvSystemModel>().Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string BeOnSystemsListCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<BeOnSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<BeOnSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<BeOnSystemModel>().Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string EDACSSystemsCollectionCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>().Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string EDACSIPSystemsCollectionCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>().Count) + ")";
                return "";
            }
        }

        /// <summary>
        /// Unlike the other kind labels, this one counts the view's own trunk list rather than
        /// querying the model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string TrunkSystemsListCount
        {
            get
            {
                ObservableCollection<object> trunkSystemsList = this._trunkSystemsList;
                if (trunkSystemsList != null && trunkSystemsList.Count > 0)
                    return "(" + Convert.ToString(this._trunkSystemsList.Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string P25ConvSystemsListCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>().Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string P25TrunkSystemsListCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>() != null && this.CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count > 0)
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<P25TrunkSystemModel>().Count) + ")";
                return "";
            }
        }

        /// <summary>
        /// Counts the view's own extended trunk list rather than querying the model.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string TrunkSystemsExtListCount
        {
            get
            {
                ObservableCollection<object> trunkSystemsExtList = this._trunkSystemsExtList;
                if (trunkSystemsExtList != null && trunkSystemsExtList.Count > 0)
                    return "(" + Convert.ToString(this._trunkSystemsExtList.Count) + ")";
                return "";
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public BaseSystem SelectedSystem
        {
            get
            {
                return this._selectedSytem;
            }
            set
            {
                this._selectedSytem = value;
            }
        }

        /// <summary>
        /// Setting it raises a change notice; the constructor writes the backing field directly,
        /// without one.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public bool ControlVisibilityOfTxPowerLevel
        {
            get
            {
                return this._controlVisibilityOfTxPowerLevel;
            }
            set
            {
                this._controlVisibilityOfTxPowerLevel = value;
                this.NotifyOfPropertyChange("ControlVisibilityOfTxPowerLevel");
            }
        }
        /// <summary>
        /// Only stored here; DeleteConfirmationDialogHandle does not read it.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsDeleteConfirmEnabledInPreference
        {
            get
            {

                return m_IsDeleteConfirmEnabledInPreference;
            }
            set
            {
                m_IsDeleteConfirmEnabledInPreference = value;
            }
        }

        /// <summary>
        /// Each get reads support from the synopsis view model. The setter stores into
        /// _isBeOnSupported and raises a notice, but the next get still reflects the synopsis. The
        /// DefaultValue attribute is metadata and does not set the value.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsBeONSupported
        {
            get
            {

                return ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).IsBeOnSupportedRadio;
            }
            set
            {
                _isBeOnSupported = value;
                this.NotifyOfPropertyChange("IsBeONSupported");
            }
        }
        /// <summary>
        /// Same pattern as IsBeONSupported, reading MCPTT support from the synopsis view model.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsMCPTTSupported
        {
            get
            {

                return ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).IsMCPTTSupportedRadio;
            }
            set
            {
                _isMCPTTSupported = value;
                this.NotifyOfPropertyChange("IsMCPTTSupported");
            }
        }


        /// <summary>
        /// Same pattern, reading EDACS support from the synopsis view model.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool IsEDACSSupported
        {
            get
            {
                return ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).IsEdacsSupportedRadio;
            }
            set
            {
                _isEDACSSupported = value;
                this.NotifyOfPropertyChange("IsEDACSSupported");
            }
        }

        /// <summary>
        /// Same pattern, reading OpenSky support from the synopsis view model.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsOpenSkySupported
        {
            get
            {
                return ((PersonalitySynopsisViewModel)(object)CurrentPersonalityModel.PersonalitySynopsisModel).IsOpenskySupportedRadio;
            }
            set
            {
                _isOpenSkySupported = value;
                this.NotifyOfPropertyChange("IsOpenSkySupported");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string OpenSkySystemsListCount
        {
            get
            {
                if (this.CurrentPersonalityModel.GetSystems<OpenSkySystemModel>() != null && this.CurrentPersonalityModel.GetSystems<OpenSkySystemModel>().Count > 0)
                {
                    return "(" + Convert.ToString(this.CurrentPersonalityModel.GetSystems<OpenSkySystemModel>().Count) + ")";
                }

                return "";
            }
        }

        /// <summary>
        /// Tooltip text comes from the translator on every read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assign)]
        public string ShowOpenSkyToolTip
        {
            get
            {
                return Translate.Translate("OpenskyErrMsg").ToString();
            }
        }
        #endregion Properties

        /// <summary>
        /// Worker-thread body of DuplicateSystems. It takes a snapshot of the selection, so the
        /// enumeration is unaffected if the selection changes meanwhile. For each system it
        /// duplicates the model, points the copy at the personality event aggregator and
        /// voice-annunciation utility, wraps it, and files it through AddSystem on the UI
        /// dispatcher. Hidden systems are not copied and are listed by name. It returns exactly two
        /// builders, either of which is null when it has nothing to report.
        /// </summary>
        public List<StringBuilder> AsyncDuplicateSets()
        {
            StringBuilder p25AACStringBuilder = null;
            StringBuilder siteStringBuilder = null;

            // Set before the first add so AddSystem skips its per-add ResetOrder. The single
            // ResetOrder after the loop then numbers all systems, old and new, at once.
            _isDuplicating = true;
            foreach (object obj in this._selectedSystems.ToList())
            {
                BaseSystem sys = (BaseSystem)obj;
                if (sys.IsHidden)
                {
                    if (siteStringBuilder == null)
                    {
                        siteStringBuilder = new StringBuilder();
                    }

                    siteStringBuilder.AppendLine(((BaseSystem)obj).Name);
                }
                else if (sys.Type == SystemType.CONVENTIONAL)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<ConvSystemModel>(sys.CurrentSystemModel, "CONV", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    ConvSystem csys = new ConvSystem(csm);
                    csys.Order = GenerateOrder();

                    // AddSystem changes bound ObservableCollections, so it runs on the UI
                    // dispatcher. Invoke blocks until the add finishes, so copies are filed in
                    // selection order.
                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, csys);
                }
                else if (sys.Type == SystemType.BEONSYS)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<BeOnSystemModel>(sys.CurrentSystemModel, "BEON", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    BeOnSystem csys = new BeOnSystem(csm);
                    csys.Type = SystemType.BEONSYS;
                    csys.Order = GenerateOrder();

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, csys);
                }
                else if (sys.Type == SystemType.MCPTTSYS)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<MCPTTSystemModel>(sys.CurrentSystemModel, "MCPTT", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    MCPTTSystem csys = new MCPTTSystem(csm);
                    csys.Type = SystemType.MCPTTSYS;
                    csys.Order = GenerateOrder();

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, csys);
                }
                else if (sys.Type == SystemType.P25CONVSYS)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<P25ConvSystemModel>(sys.CurrentSystemModel, "P25C", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    P25ConvSystem csys = new P25ConvSystem(csm);
                    csys.Order = GenerateOrder();

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, csys);
                }
                else if (sys.Type == SystemType.P25TRKSYS)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<P25TrunkSystemModel>(sys.CurrentSystemModel, "P25T", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    P25TrunkSystem p25TSys = new P25TrunkSystem(csm);
                    p25TSys.Order = GenerateOrder();

                    // A P25 trunk copy is filed only when its delete-duplicate is allowed.
                    // Otherwise the source system is reported, and the duplicated model is not
                    // added to the view lists.
                    if (p25TSys.IsDeleteDuplicateAllowed)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, p25TSys);
                    }
                    else
                    {
                        if (p25AACStringBuilder == null)
                        {
                            p25AACStringBuilder = new StringBuilder();
                        }

                        // The report line depends on which networks are set: the wide area network
                        // (with the home network when one is set), only the home network, or only
                        // the system name.
                        if (((P25TrunkSystem)obj).SelectedWAN != null)
                        {
                            // The reported values come from the source system in the selection,
                            // not from the copy.
                            p25AACStringBuilder.AppendLine(string.Format("\nSystem Name - {0}, Wide Area Network ( WACN - {1} , SystemID - {2} )", ((P25TrunkSystem)obj).Name, ((P25TrunkSystem)obj).SelectedWAN.WacnHexBase, ((P25TrunkSystem)obj).SelectedWAN.SystemIDHexBase) + (((P25TrunkSystem)obj).SelectedHomeWAN != null ? string.Format(", Home Wide Area Network ( WACN - {0} , SystemID - {1})", ((P25TrunkSystem)obj).SelectedHomeWAN.WacnHexBase, ((P25TrunkSystem)obj).SelectedHomeWAN.SystemIDHexBase) : ""));
                        }
                        else if (((P25TrunkSystem)obj).SelectedHomeWAN != null)
                        {
                            p25AACStringBuilder.AppendLine(string.Format("\nSystem Name - {0}, Home Wide Area Network ( WACN - {1} , SystemID - {2})", ((P25TrunkSystem)obj).Name, ((P25TrunkSystem)obj).SelectedHomeWAN.WacnHexBase, ((P25TrunkSystem)obj).SelectedHomeWAN.SystemIDHexBase));
                        }
                        else
                        {
                            p25AACStringBuilder.AppendLine(string.Format("\nSystem Name - {0}", ((P25TrunkSystem)obj).Name));
                        }
                    }
                }
                else if (sys.Type == SystemType.TRUNKED)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<EDACSSystemModel>(sys.CurrentSystemModel, "EDSY", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    EDACSSystem edacsSys = new EDACSSystem(csm);
                    edacsSys.Order = GenerateOrder();

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, edacsSys);
                }
                else if (sys.Type == SystemType.EASYS)
                {
                    SystemModel csm = this.CurrentPersonalityModel.DuplicateSystem<EDACSIPSystemModel>(sys.CurrentSystemModel, "EDIP", ImportViewModel.ImportInitiated);
                    csm.SystemEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
                    csm.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;

                    EDACSIPSystem edacsSys = new EDACSIPSystem(csm);
                    edacsSys.Order = GenerateOrder();

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, edacsSys);
                }
                else if (sys.Type == SystemType.OPENSKYSYS)
                {
                    // OpenSky copies skip the event aggregator and voice-annunciation assignments
                    // that the other kinds receive.
                    OpenSkySystem openSkySys = new OpenSkySystem(this.CurrentPersonalityModel.DuplicateSystem<OpenSkySystemModel>(sys.CurrentSystemModel, "OPSY", ImportViewModel.ImportInitiated));
                    openSkySys.Order = GenerateOrder();
                    openSkySys.Type = openSkySys.Type;

                    System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, this.AddSystem, openSkySys);
                }
            }
            // Cleared only when the loop completes; a throw inside the loop leaves the flag set
            // until AsyncDuplicateEnd resets it.
            _isDuplicating = false;
            ResetOrder();

            // The order matters: AsyncDuplicateEnd reads index 0 as the hidden-system report and
            // index 1 as the P25 report.
            List<StringBuilder> lstStrBldr = new List<StringBuilder>();
            lstStrBldr.Add(siteStringBuilder);
            lstStrBldr.Add(p25AACStringBuilder);
            return lstStrBldr;
        }

        /// <summary>
        /// Continuation that runs on the UI context and stops the progress bar first. On a fault,
        /// it logs the innermost exception, clears _isDuplicating because the worker did not reach
        /// that step, and shows no report. Otherwise, each non-null report gets its translated
        /// heading prepended and is shown in its own message box, hidden systems first.
        /// </summary>
        public void AsyncDuplicateEnd(Task<List<StringBuilder>> value)
        {
            ProgressBar.StopProgressBarInUIThread();
            if (value.IsFaulted)
            {
                Exception baseException = value.Exception.GetBaseException();
                Logger.Error(Logger.ScreenType.PersonalityEdit, "SystemsViewModel", new object[3]
                {
          "AsyncDuplicateSets()",
          baseException.Message,
          baseException.StackTrace
                });
                _isDuplicating = false;
                return;
            }

            if (value.Result[0] != null)
            {
                value.Result[0].Insert(0, Translate.Translate("SecSysDuplicate").ToString() + "\n");
                RPMMessageBox.Show(value.Result[0].ToString(), "Duplicate System", MessageBoxButton.OK);
            }

            if (value.Result[1] != null)
            {
                value.Result[1].Insert(0, Translate.Translate("AACSysDuplicate").ToString() + "\n");
                RPMMessageBox.Show(value.Result[1].ToString(), "AAC Duplicate", MessageBoxButton.OK);
            }
        }

        #region Items Deactivate

        /// <summary>
        /// After the base deactivation, every system is deactivated on a background task that is
        /// not awaited, so this method returns before the systems finish.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
            Task.Factory.StartNew<string>(new Func<string>(this.AsyncDeactivate));
        }

        /// <summary>
        /// Each master-list entry is cast to ErrorModelBase; an entry of another type would make
        /// the call throw inside the task.
        /// </summary>
        public string AsyncDeactivate()
        {
            foreach (object system in this.SystemsList)
            {
                (system as ErrorModelBase).ViewModelDeactivate();
            }
            return null;
        }
        #endregion Items Deactivate

        #region Security Key Event
        /// <summary>
        /// Raised by AACUtility when security keys change. Re-raising IsHidden on each system makes
        /// bound views re-read whether that system is hidden.
        /// </summary>
        private void SecurityKeysChanged(object sender, EventArgs e)
        {
            IEnumerator<object> enumerator = this._systemsList.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ((BaseSystem)enumerator.Current).NotifyOfPropertyChange("IsHidden");
                }
            }
            finally
            {
                enumerator.Dispose();
            }

        }

        /// <summary>
        /// Handles reasing the system for SCK
        /// </summary>
        private void RunESKForSets()
        {
            // Works in two passes. Each set of each conventional, P25 conventional and P25 trunk
            // system is first made visible, while the sets of hidden systems are only collected;
            // hiding happens after the loop. A set shared by a visible and a hidden system
            // therefore ends hidden, since no later reset to visible can undo a hide already
            // applied.
            List<BaseSetViewModel> setsHideList = new List<BaseSetViewModel>();

            if (SystemsList != null && SystemsList.Count > 0)
            {
                foreach (BaseSystem sys in SystemsList)
                {
                    if (sys.Type == SystemType.CONVENTIONAL)
                    {
                        ConvSystem convSys = sys as ConvSystem;

                        if (convSys.ConvSet != null)
                        {
                            convSys.ConvSet.IsHidden = false;

                            // Contains keeps a set shared by several hidden systems from being
                            // listed twice.
                            if (sys.IsHidden && !setsHideList.Contains(convSys.ConvSet))
                                setsHideList.Add(convSys.ConvSet);
                        }
                    }
                    else if (sys.Type == SystemType.P25CONVSYS)
                    {
                        P25ConvSystem p25ConvSys = sys as P25ConvSystem;

                        if (p25ConvSys.P25ConvSet != null)
                        {
                            P25ConvSetViewModel p25convSet = (P25ConvSetViewModel)p25ConvSys.P25ConvSet;
                            p25convSet.IsHidden = false;

                            if (sys.IsHidden && !setsHideList.Contains(p25convSet))
                                setsHideList.Add(p25convSet);
                        }
                    }
                    else if (sys.Type == SystemType.P25TRKSYS)
                    {
                        // A P25 trunk system contributes up to five sets: trunk, group, phone
                        // call, individual call and IDEN.
                        P25TrunkSystem p25trkSys = sys as P25TrunkSystem;

                        if (p25trkSys.TrunkSet != null)
                        {
                            TrunkSetViewModel trksetModel = (TrunkSetViewModel)p25trkSys.TrunkSet;
                            trksetModel.IsHidden = false;
                            if (sys.IsHidden && !setsHideList.Contains(trksetModel))
                                setsHideList.Add(trksetModel);
                        }
                        if (p25trkSys.GroupSet != null)
                        {
                            p25trkSys.GroupSet.IsHidden = false;

                            if (sys.IsHidden && !setsHideList.Contains(p25trkSys.GroupSet))
                                setsHideList.Add(p25trkSys.GroupSet);
                        }

                        if (p25trkSys.PCallSet != null)
                        {
                            PhoneCallSet p25trkPcalSet = (PhoneCallSet)p25trkSys.PCallSet;
                            p25trkPcalSet.IsHidden = false;

                            if (sys.IsHidden && !setsHideList.Contains(p25trkPcalSet))
                                setsHideList.Add(p25trkPcalSet);
                        }

                        if (p25trkSys.ICallSet != null)
                        {
                            IndividualCallSet p25trkIcalSet = (IndividualCallSet)p25trkSys.ICallSet;
                            p25trkIcalSet.IsHidden = false;

                            if (sys.IsHidden && !setsHideList.Contains(p25trkIcalSet))
                                setsHideList.Add(p25trkIcalSet);
                        }

                        if (p25trkSys.IDenSet != null)
                        {
                            IdenSetViewModel p25iDenSet = (IdenSetViewModel)p25trkSys.IDenSet;
                            p25iDenSet.IsHidden = false;

                            if (sys.IsHidden && !setsHideList.Contains(p25iDenSet))
                                setsHideList.Add(p25iDenSet);
                        }
                    }
                }

                foreach (BaseSetViewModel set in setsHideList)
                    set.IsHidden = true;
            }
        }

        /// <summary>
        /// Flips IsSecurityKeysChanged on the first active view found, checking in a fixed order
        /// from the main systems view to the individual-call grid. Later views are not touched even
        /// if active. Nothing changes when no view is active or there is no current personality
        /// view model. Because the value is flipped, every key change gives a different value.
        /// </summary>
        private void SetIsSecurityKeysChanged()
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                SystemsViewModel sysView = PersonalityDistributor._currentPersViewModel.sytemsMainView;
                if (sysView != null && sysView.IsActive)
                {
                    if (PersonalityDistributor._currentPersViewModel.sytemsMainView.IsSecurityKeysChanged)
                    {
                        PersonalityDistributor._currentPersViewModel.sytemsMainView.IsSecurityKeysChanged = false;
                    }
                    else
                    {
                        PersonalityDistributor._currentPersViewModel.sytemsMainView.IsSecurityKeysChanged = true;
                    }
                }
                else
                {
                    ConvSystemsViewModel conSysView = PersonalityDistributor._currentPersViewModel.convSystemsView;

                    if (conSysView != null && conSysView.IsActive)
                    {
                        if (PersonalityDistributor._currentPersViewModel.convSystemsView.IsSecurityKeysChanged)
                        {
                            PersonalityDistributor._currentPersViewModel.convSystemsView.IsSecurityKeysChanged = false;
                        }
                        else
                        {
                            PersonalityDistributor._currentPersViewModel.convSystemsView.IsSecurityKeysChanged = true;
                        }
                    }
                    else
                    {
                        P25ConvSystemsGridViewModel p25ConvSystemsView = PersonalityDistributor._currentPersViewModel.p25ConvSystemsGridViewModel;

                        if (p25ConvSystemsView != null && p25ConvSystemsView.IsActive)
                        {
                            if (PersonalityDistributor._currentPersViewModel.p25ConvSystemsGridViewModel.IsSecurityKeysChanged)
                            {
                                PersonalityDistributor._currentPersViewModel.p25ConvSystemsGridViewModel.IsSecurityKeysChanged = false;
                            }
                            else
                            {
                                PersonalityDistributor._currentPersViewModel.p25ConvSystemsGridViewModel.IsSecurityKeysChanged = true;
                            }
                        }
                        else
                        {
                            P25TrunkSystemsGridViewModel p25trunkSystemView = PersonalityDistributor._currentPersViewModel.p25TrunkSystemsGridViewModel;

                            if (p25trunkSystemView != null && p25trunkSystemView.IsActive)
                            {
                                if (PersonalityDistributor._currentPersViewModel.p25TrunkSystemsGridViewModel.IsSecurityKeysChanged)
                                {
                                    PersonalityDistributor._currentPersViewModel.p25TrunkSystemsGridViewModel.IsSecurityKeysChanged = false;
                                }
                                else
                                {
                                    PersonalityDistributor._currentPersViewModel.p25TrunkSystemsGridViewModel.IsSecurityKeysChanged = true;
                                }
                            }
                            else
                            {
                                BaseSetsViewModel baseSetView = PersonalityDistributor._currentPersViewModel.baseSetViewModel;

                                if (baseSetView != null && baseSetView.IsActive)
                                {
                                    if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsSecurityKeysChanged)
                                    {
                                        PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsSecurityKeysChanged = false;
                                    }
                                    else
                                    {
                                        PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsSecurityKeysChanged = true;
                                    }
                                }
                                else
                                {
                                    TrunkSetsGridViewModel tSetsView = PersonalityDistributor._currentPersViewModel.tFSetsGridView;

                                    if (tSetsView != null && tSetsView.IsActive)
                                    {
                                        if (PersonalityDistributor._currentPersViewModel.tFSetsGridView.IsSecurityKeysChanged)
                                        {
                                            PersonalityDistributor._currentPersViewModel.tFSetsGridView.IsSecurityKeysChanged = false;
                                        }
                                        else
                                        {
                                            PersonalityDistributor._currentPersViewModel.tFSetsGridView.IsSecurityKeysChanged = true;
                                        }
                                    }
                                    else
                                    {
                                        ConventionalSetsGridViewModel cfsIndexView = PersonalityDistributor._currentPersViewModel.cfsIndexGridView;

                                        if (cfsIndexView != null && cfsIndexView.IsActive)
                                        {
                                            if (PersonalityDistributor._currentPersViewModel.cfsIndexGridView.IsSecurityKeysChanged)
                                            {
                                                PersonalityDistributor._currentPersViewModel.cfsIndexGridView.IsSecurityKeysChanged = false;
                                            }
                                            else
                                            {
                                                PersonalityDistributor._currentPersViewModel.cfsIndexGridView.IsSecurityKeysChanged = true;
                                            }
                                        }
                                        else
                                        {
                                            P25ConvSetsGridViewModel p25cfsIndexView = PersonalityDistributor._currentPersViewModel.p25CfsIndexGridView;

                                            if (p25cfsIndexView != null && p25cfsIndexView.IsActive)
                                            {
                                                if (PersonalityDistributor._currentPersViewModel.p25CfsIndexGridView.IsSecurityKeysChanged)
                                                {
                                                    PersonalityDistributor._currentPersViewModel.p25CfsIndexGridView.IsSecurityKeysChanged = false;
                                                }
                                                else
                                                {
                                                    PersonalityDistributor._currentPersViewModel.p25CfsIndexGridView.IsSecurityKeysChanged = true;
                                                }
                                            }
                                            else
                                            {
                                                P25GroupSetGridViewModel p25GrpSetsView = PersonalityDistributor._currentPersViewModel.p25GroupSetGridViewModel;

                                                if (p25GrpSetsView != null && p25GrpSetsView.IsActive)
                                                {
                                                    if (PersonalityDistributor._currentPersViewModel.p25GroupSetGridViewModel.IsSecurityKeysChanged)
                                                    {
                                                        PersonalityDistributor._currentPersViewModel.p25GroupSetGridViewModel.IsSecurityKeysChanged = false;
                                                    }
                                                    else
                                                    {
                                                        PersonalityDistributor._currentPersViewModel.p25GroupSetGridViewModel.IsSecurityKeysChanged = true;
                                                    }
                                                }
                                                else
                                                {
                                                    DefaultChannelIDENSetGridViewModel defIDENSetView = PersonalityDistributor._currentPersViewModel.DefaultChannelIDENSetGridViewModel;

                                                    if (defIDENSetView != null && defIDENSetView.IsActive)
                                                    {
                                                        if (PersonalityDistributor._currentPersViewModel.DefaultChannelIDENSetGridViewModel.IsSecurityKeysChanged)
                                                        {
                                                            PersonalityDistributor._currentPersViewModel.DefaultChannelIDENSetGridViewModel.IsSecurityKeysChanged = false;
                                                        }
                                                        else
                                                        {
                                                            PersonalityDistributor._currentPersViewModel.DefaultChannelIDENSetGridViewModel.IsSecurityKeysChanged = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        PhoneCallSetGridViewModel tFSIndexView = PersonalityDistributor._currentPersViewModel.pPCSIndexGridView;

                                                        if (tFSIndexView != null && tFSIndexView.IsActive)
                                                        {
                                                            if (PersonalityDistributor._currentPersViewModel.pPCSIndexGridView.IsSecurityKeysChanged)
                                                            {
                                                                PersonalityDistributor._currentPersViewModel.pPCSIndexGridView.IsSecurityKeysChanged = false;
                                                            }
                                                            else
                                                            {
                                                                PersonalityDistributor._currentPersViewModel.pPCSIndexGridView.IsSecurityKeysChanged = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            IndividualCallSetGridViewModel ICSetsView = PersonalityDistributor._currentPersViewModel.individualCallSetGridViewModel;

                                                            if (ICSetsView != null && ICSetsView.IsActive)
                                                            {
                                                                if (PersonalityDistributor._currentPersViewModel.individualCallSetGridViewModel.IsSecurityKeysChanged)
                                                                {
                                                                    PersonalityDistributor._currentPersViewModel.individualCallSetGridViewModel.IsSecurityKeysChanged = false;
                                                                }
                                                                else
                                                                {
                                                                    PersonalityDistributor._currentPersViewModel.individualCallSetGridViewModel.IsSecurityKeysChanged = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Security Key Event

        #region Private methods
        /// <summary>
        /// Same collect-then-hide rule as RunESKForSets, applied to a list of sets. Each set is
        /// made visible and, when the owning system is hidden, added once to ListToHidden; this
        /// method does not hide them itself.
        /// </summary>
        private void AddSetToHiddenList(bool bIsSystemHidden, List<BaseSetViewModel> ListToHidden, List<object> SetListToHide)
        {
            if (SetListToHide != null)
            {
                foreach (var setObject in SetListToHide)
                {
                    // Every entry must be a BaseSetViewModel or this cast throws.
                    BaseSetViewModel baseSetViewModel = (BaseSetViewModel)setObject;

                    baseSetViewModel.IsHidden = false;
                    if (bIsSystemHidden)
                    {
                        if (!ListToHidden.Contains(baseSetViewModel))
                        {
                            ListToHidden.Add(baseSetViewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves a system within its kind list to index sysCountOfTargetType, shifting the others.
        /// A null system, MCPTT, OpenSky and any other unlisted type are left alone. The system
        /// must already be in that list and the index must be within it, or Move throws
        /// ArgumentOutOfRangeException; with three conventional systems, targets 0 to 2 are valid.
        /// </summary>
        private void MoveSystemInIndividualSystemList(BaseSystem movedSystem, int sysCountOfTargetType)
        {
            if (movedSystem != null)
            {
                switch (movedSystem.Type)
                {
                    case SystemType.TRUNKED:
                        {
                            int index = _EDACSSystemsList.IndexOf(movedSystem);
                            _EDACSSystemsList.Move(index, sysCountOfTargetType);
                            break;
                        }
                    case SystemType.CONVENTIONAL:
                        {
                            int index = _convSystemsList.IndexOf(movedSystem);
                            _convSystemsList.Move(index, sysCountOfTargetType);
                            break;
                        }
                    case SystemType.BEONSYS:
                        {
                            int index = _beOnSystemsList.IndexOf(movedSystem);
                            _beOnSystemsList.Move(index, sysCountOfTargetType);
                            break;
                        }
                    case SystemType.P25CONVSYS:
                        {
                            int index = _p25ConvSystemsList.IndexOf(movedSystem);
                            _p25ConvSystemsList.Move(index, sysCountOfTargetType);
                            break;
                        }
                    case SystemType.EASYS:
                        {
                            int index = _EDACSIPSystemsList.IndexOf(movedSystem);
                            _EDACSIPSystemsList.Move(index, sysCountOfTargetType);

                            break;
                        }
                    case SystemType.P25TRKSYS:
                        {
                            int index = _p25TrunkSystemsList.IndexOf(movedSystem);
                            _p25TrunkSystemsList.Move(index, sysCountOfTargetType);

                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }
        #endregion Private methods
    }
}
