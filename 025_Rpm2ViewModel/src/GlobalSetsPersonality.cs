/*
 * Keeps one shared, lazily created instance that mirrors the global-set files in the default
 * global set directory as twelve observable lists of lightweight view models, one list per file
 * extension. The private constructor creates the lists, fills them once through LoadGlobalSets,
 * then builds an event aggregator and a file watcher on that directory and subscribes itself, so
 * each FileWatcherEventAgg message triggers a full reload. A reload clears every list and rebuilds
 * each entry from a file name alone. HasGlobaleset answers name lookups for set types that have a
 * matching list.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows;
using Caliburn.Micro;
using RPM2_ViewModel;
using RPM2_Utilities;
using RPM2_Model;
using System.Runtime.InteropServices;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Global set personality is singleton class when <see cref="FileWatcherEventAgg"/> event is raised
    /// load all available files form the <see cref="CommonFunctionalities.DefaultGlobalSetDir"/>.
    /// The GlobalSetPersonality has its own list of each of all types of global sets available.
    /// </summary>
    /// <example>
    /// Demostrates usage of <see cref="GlobalSetsPersonality"/> Class. singleton class available via <see cref="GlobalSetsPersonality.Instance"/>
    /// to gain access to all available global sets
    /// <code>
    /// ObservableCollection&lt;object&gt; _availableList
    /// = RPM2_ViewModel.GlobalSetsPersonality.Instance.GlobalWanListForDisplay;
    /// </code>
    /// </example>
    public class GlobalSetsPersonality : IHandle<FileWatcherEventAgg>, IGlobalSetsPersonality
    {
        #region Fields
        /// <summary>
        /// Created on first read of CurrentPersonalityModel; LoadGlobalSets hands it to
        /// PersonalityDistributor._currentPersModel before each set view model is built.
        /// </summary>
        private PersonalityModel _model;
        /// <summary>
        /// Set once by the Instance getter and never reset in this class, so every caller shares
        /// the same lists.
        /// </summary>
        private static GlobalSetsPersonality instance = null;
        /// <summary>
        /// Each list is created once in the constructor and afterwards only cleared and refilled,
        /// never replaced, so a view bound to the property keeps the same collection across
        /// reloads.
        /// </summary>
        private ObservableCollection<Object> _globalConvFreqSetsListForDisplay;
        private ObservableCollection<Object> _globalP25ConvSetsForDisplay;
        private ObservableCollection<Object> _globalIdenSetsForDisplay;
        private ObservableCollection<Object> _globalTrunkSetsForDisplay;
        private ObservableCollection<Object> _globalP25GroupSetsForDisplay;
        private ObservableCollection<Object> _globalEdacsIpGroupSetsForDisplay;
        private ObservableCollection<Object> _globalIndividualCallSetsForDisplay;
        private ObservableCollection<Object> _globalPhoneCallSetsForDisplay;
            private ObservableCollection<Object> _globalEDACSGroupSetsForDisplay;
        private ObservableCollection<Object> _globalSiteListForDisplay;
        private ObservableCollection<Object> _globalWanListForDisplay;
        private ObservableCollection<Object> _globalUserAliasForDisplay;
        /// <summary>
        /// Held in a field so the watcher object stays referenced for as long as this instance
        /// lives.
        /// </summary>
        private RPM2FileWatcher _rPM2FileWatcher;
        /// <summary>
        /// The same aggregator object is passed to the watcher, which is how messages the watcher
        /// publishes reach Handle.
        /// </summary>
        private IRPMEventAggregator _eventAggregator;
		#endregion Fields
        #region Properties
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static GlobalSetsPersonality Instance
        {
            get
            {
                // The first access runs the constructor, which reads the directory and starts the
                // watcher, so that first call does file system work.
                if (instance == null)
                {
                    instance = new GlobalSetsPersonality();
                }
                return instance;
            }
        }
        /// <summary>
        /// Built on first access; the same model is then returned on every later call.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PersonalityModel CurrentPersonalityModel
        {
            get
            {
                if (_model == null)
                {
                    _model = new PersonalityModel();
                }

                return _model;
            }

        }

        #endregion Properties
        #region Public Methods
        /// <summary>
        /// The message contents are ignored: any notification rebuilds every list, not just the one
        /// for the changed file.
        /// </summary>
        public virtual void Handle(FileWatcherEventAgg message)
        {
            LoadGlobalSets();

        }
        /// <summary>
        /// Filled from .cvx files. HasGlobaleset searches it for SetType.CONV.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalConvFreqSetsListForDisplay
        {
            get
            {
                return _globalConvFreqSetsListForDisplay;
            }

        }
        /// <summary>
        /// Filled from .pcx files as P25CONV entries; HasGlobaleset searches it for
        /// SetType.P25CONV.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalP25ConvSetsForDisplay
        {
            get
            {
                return this._globalP25ConvSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .dcx files as IDEN entries; HasGlobaleset searches it for SetType.IDEN.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalIdenSetsForDisplay
        {
            get
            {
                return this._globalIdenSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .trx files as TRUNK entries; HasGlobaleset searches it for SetType.TRUNK.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalTrunkSetsForDisplay
        {
            get
            {
                return this._globalTrunkSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .pgx files as P25GROUP entries; HasGlobaleset searches it for
        /// SetType.P25GROUP.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalP25GroupSetsForDisplay
        {
            get
            {
                return this._globalP25GroupSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .eigx files as EAGROUP entries; HasGlobaleset searches it for
        /// SetType.EAGROUP.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalEdacsIpGroupSetsForDisplay
        {
            get
            {
                return this._globalEdacsIpGroupSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .egx files as EGROUP entries; HasGlobaleset searches it for SetType.EGROUP.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalEDACSGroupSetsForDisplay
        {
            get
            {
                return this._globalEDACSGroupSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .icx files as ICALL entries; HasGlobaleset searches it for SetType.ICALL.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalIndividualCallSetsForDisplay
        {
            get
            {
                return _globalIndividualCallSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .phx files as PHONE entries; HasGlobaleset searches it for SetType.PHONE.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalPhoneCallSetsForDisplay
        {
            get
            {
                return _globalPhoneCallSetsForDisplay;
            }

        }
        /// <summary>
        /// Filled from .slx files with SiteList entries; HasGlobaleset has no case that reads this
        /// list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalSiteListForDisplay
        {
            get
            {
                return _globalSiteListForDisplay;
            }

        }
        /// <summary>
        /// Filled from .wanx files with P25NetworksViewModel entries; HasGlobaleset has no case
        /// that reads this list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalWanListForDisplay
        {
            get
            {
                return _globalWanListForDisplay;
            }

        }
        /// <summary>
        /// Filled from .ulx files with AliasList entries; HasGlobaleset has no case that reads this
        /// list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public virtual ObservableCollection<Object> GlobalUserAliasForDisplay
        {
            get
            {
                return _globalUserAliasForDisplay;
            }

        }
        #endregion Public Methods
        /// <summary>
        /// Returns a bool marshalled as one byte for unmanaged callers. It scans the list that
        /// belongs to the type from start to end and compares Name with ordinary string equality,
        /// which is case-sensitive. Names are upper-cased at load, so a file Fleet.trx gives FLEET:
        /// HasGlobaleset("FLEET", SetType.TRUNK) is true, while "Fleet" is false.
        /// </summary>
        [return: MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool HasGlobaleset(string name, SetType type)
        {
            switch(type)
            {
                case SetType.TRUNK:
                    foreach (var item in _globalTrunkSetsForDisplay)
                    {
                        // The cast holds because LoadGlobalSets adds only BaseSetViewModel objects
                        // to the lists searched here.
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.CONV:
                    foreach (var item in _globalConvFreqSetsListForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.EGROUP:
                    foreach (var item in _globalEDACSGroupSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.PHONE:
                    foreach (var item in _globalPhoneCallSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.ICALL:
                    foreach (var item in _globalIndividualCallSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                // EDHSSelect, RadioSetting, AliasConfig and TrunkSystem have no global list in
                // this class, so they fall through to false.
                case SetType.EDHSSelect:
                    break;
                case SetType.RadioSetting:
                    break;
                case SetType.AliasConfig:
                    break;
                case SetType.P25CONV:
                    foreach (var item in _globalP25ConvSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.P25GROUP:
                    foreach (var item in _globalP25GroupSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.EAGROUP:
                    foreach (var item in _globalEdacsIpGroupSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
                case SetType.TrunkSystem:
                    break;
                case SetType.IDEN:
                    foreach (var item in _globalIdenSetsForDisplay)
                    {
                        if (((BaseSetViewModel)item).Name == name)
                        {
                            return true;
                        }
                    }
                    break;
            }
            // Reached when nothing matches, when the type has no list, or when the chosen list is
            // empty.
            return false;
        }
        #region Private Methods
        /// <summary>
        /// Private, so the only way to get an instance is through Instance.
        /// </summary>
        private GlobalSetsPersonality()
        {
            // All lists must exist before LoadGlobalSets runs, because it calls Clear on each of
            // them.
            _globalConvFreqSetsListForDisplay = new ObservableCollection<Object>();
            _globalP25ConvSetsForDisplay = new ObservableCollection<Object>();
            _globalIdenSetsForDisplay = new ObservableCollection<Object>();
            _globalTrunkSetsForDisplay = new ObservableCollection<Object>();
            _globalP25GroupSetsForDisplay = new ObservableCollection<Object>();
            _globalEdacsIpGroupSetsForDisplay = new ObservableCollection<Object>();
            _globalEDACSGroupSetsForDisplay = new ObservableCollection<Object>();
            _globalIndividualCallSetsForDisplay = new ObservableCollection<Object>();
            _globalPhoneCallSetsForDisplay = new ObservableCollection<Object>();
            _globalSiteListForDisplay = new ObservableCollection<Object>();
            _globalWanListForDisplay = new ObservableCollection<Object>();
            _globalUserAliasForDisplay = new ObservableCollection<Object>();

            // Fills the lists once from the directory as it stands now; later changes arrive only
            // through Handle.
            LoadGlobalSets();

            // A new aggregator local to this instance, shared only with the watcher below.
            var s = new RPMEventAggregator();
            _eventAggregator = s;
            _rPM2FileWatcher = new RPM2FileWatcher(CommonFunctionalities.DefaultGlobalSetDir, "", s);
            // Registers this object as an IHandle<FileWatcherEventAgg>, so the watcher's messages
            // reach Handle.
            _eventAggregator.Subscribe(this);
        }

		private void LoadGlobalSets()
		{
			// Twelve extensions, one per list. Each is later compared upper-cased with a leading
			// dot, so a file named a.Cvx still matches the .CVX branch.
			var extensions = new[]
						{
							"cvx",
							"trx",
							"icx",
							"pcx",
							"dcx",
							"pgx",
							"phx",
							"eigx",
							"egx",
							"slx",
							"wanx",
							"ulx"
						};
			// Only the names returned here are used; the loop builds every entry from the name and
			// extension.
			var files = CommonFunctionalities.GetGlobalSetFileNames(CommonFunctionalities.DefaultGlobalSetDir, extensions);

			// Every list is cleared before rebuilding, so files that were deleted disappear and
			// entries for files that still exist are not added twice; bound views see the clear
			// and then each add.
			_globalConvFreqSetsListForDisplay.Clear();
			_globalP25ConvSetsForDisplay.Clear();
			_globalIdenSetsForDisplay.Clear();
			_globalTrunkSetsForDisplay.Clear();
			_globalP25GroupSetsForDisplay.Clear();
			_globalEDACSGroupSetsForDisplay.Clear();
				_globalEdacsIpGroupSetsForDisplay.Clear();
			_globalIndividualCallSetsForDisplay.Clear();
			_globalPhoneCallSetsForDisplay.Clear();
			_globalSiteListForDisplay.Clear();
			_globalWanListForDisplay.Clear();
			_globalUserAliasForDisplay.Clear();

			foreach (var file in files)
			{
				// GetExtension includes the dot and looks only at the last one, e.g. net.a.wanx
				// gives .WANX with name NET.A.
				var ext = Path.GetExtension(Path.GetFileName(file)).ToUpper();
				var nameWithoutExt = Path.GetFileNameWithoutExtension(Path.GetFileName(file)).ToUpper();
				// Assigned on every pass with the same model, so each set built below sees the
				// current model in PersonalityDistributor._currentPersModel.
				PersonalityDistributor._currentPersModel = this.CurrentPersonalityModel;
                // A file whose extension matches none of these branches is skipped without an
                // entry.
                if (ext == ".CVX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					// Name, Type and Scope are set while _validationflag is true, and it is set
					// back to false before the entry is added; the same bracketing is used in
					// every branch, so new assignments belong inside it.
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.CONV;
					// Every entry loaded from the global directory gets Scope set to true.
					conv.Scope = true;
					conv._validationflag = false;
					_globalConvFreqSetsListForDisplay.Add(conv);
				}
				else if (ext == ".ICX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.ICALL;
					conv.Scope = true;
					conv._validationflag = false;
					_globalIndividualCallSetsForDisplay.Add(conv);
				}
				else if (ext == ".DCX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.IDEN;
					conv.Scope = true;
					conv._validationflag = false;
					_globalIdenSetsForDisplay.Add(conv);
				}
				else if (ext == ".PCX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.P25CONV;
					conv.Scope = true;
					conv._validationflag = false;
					_globalP25ConvSetsForDisplay.Add(conv);
				}
				else if (ext == ".PGX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.P25GROUP;
					conv.Scope = true;
					conv._validationflag = false;
					_globalP25GroupSetsForDisplay.Add(conv);
				}
				else if (ext == ".EGX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.EGROUP;
					conv.Scope = true;
					conv._validationflag = false;
					_globalEDACSGroupSetsForDisplay.Add(conv);
				}
				else if (ext == ".EIGX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.EAGROUP;
					conv.Scope = true;
					conv._validationflag = false;
					_globalEdacsIpGroupSetsForDisplay.Add(conv);
				}
				else if (ext == ".PHX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.PHONE;
					conv.Scope = true;
					conv._validationflag = false;
					_globalPhoneCallSetsForDisplay.Add(conv);
				}
				else if (ext == ".TRX")
				{
					BaseSetViewModel conv = new BaseSetViewModel();
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Type = SetType.TRUNK;
					conv.Scope = true;
					conv._validationflag = false;
					_globalTrunkSetsForDisplay.Add(conv);
				}
				else if (ext == ".SLX")
				{
					// In Favorite scope Set, any set which is not local and does not exist in persoanlity is
					// Favorite so SiteList(true)/* true means its a Favorite set*/
					SiteList conv = new SiteList(true);
					// Unlike the BaseSetViewModel branches, no Type is assigned here; the SiteList
					// constructor receives true instead.
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Scope = true;
					conv._validationflag = false;
					_globalSiteListForDisplay.Add(conv);
				}
				else if (ext == ".WANX")
				{
					// In Favorite scope Set, any set which is not local and does not exist in persoanlity is
					// Favorite so P25NetworksViewModel(true)/* true means its a Favorite set*/
					P25NetworksViewModel conv = new P25NetworksViewModel(true);
					// As with site lists, no Type is assigned; the constructor argument true is
					// used instead.
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Scope = true;
					conv._validationflag = false;
					_globalWanListForDisplay.Add(conv);
				}
				else if (ext == ".ULX")
				{
					// In Favorite scope Set, any set which is not local and does not exist in persoanlity is
					// Favorite so AliasList(true)/* true means its a Favorite set*/
					AliasList conv = new AliasList(true);
					// Same pattern for alias lists: constructor argument true, Scope set to true,
					// no Type.
					conv._validationflag = true;
					conv.Name = nameWithoutExt;
					conv.Scope = true;
					conv._validationflag = false;
					_globalUserAliasForDisplay.Add(conv);
				}
			}
		}
        #endregion Private Methods
    }
}
