/*
 * Backs a view of the personality's radio sets, holding one collection per set kind, the matching
 * selection collections, and flags that pick which trunk-set page is visible. The main constructor
 * builds every collection first, then runs HandleViews, fills the Add/Copy/Delete functionality
 * lists and hooks the set-collection and security-key events. The parameterless constructor pulls
 * the current personality and window manager from PersonalityDistributor and registers the new
 * instance there. HandleViews turns the trunk-set count into page flags and notifies bindings, and
 * Delegatemethod caches the result of the synopsis OK-radios handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using RPM2_Model;
using Caliburn.Micro;
using System.Windows;
using RPM2_Utilities;
using System.Windows.Controls;
using RPM2_ViewModel;
using System.Collections.Concurrent;
using System.Yaml.Serialization;
using System.Windows.Threading;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region "Member Variables"
        /// <summary>
        /// Public field marked Never for YAML, so it is left out when the view model is saved.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public PropVsRadioCollection _propertyVsRadioColl = null;
        private ObservableCollection<Object> modelColl = new ObservableCollection<Object>();

        private ObservableCollection<Object> _setsCollection;

        private ObservableCollection<Object> _individualCallSets;

        private ObservableCollection<Object> _selectedSets;

        private ObservableCollection<Object> _TrunkSets;

        private ObservableCollection<ConvSetViewModel> _convFreqSetsList;

        private ObservableCollection<Object> _p25ConvSets;

        private ObservableCollection<Object> _idenSets;

        private ObservableCollection<Object> _selectedTrunkSets;

        private ObservableCollection<Object> _selectedPhoneCallSets;

        private ObservableCollection<Object> _selectedP25GroupSets;

        private ObservableCollection<Object> _selectedConvSets;

        private ObservableCollection<Object> _selectedP25ConvSets;

        private ObservableCollection<Object> _selectedIdenSets;

        private ObservableCollection<Object> _selectedEdacsGroupSets;

        private ObservableCollection<Object> _selectedEdacsIpGroupSets;

        private ObservableCollection<EdacsIpGroupSet> _edacsIpGroupSets;

        private ObservableCollection<Object> _selectedIndividualCallSets;

        private BaseSetViewModel _renamingSet;

        private TrunkSetViewModel _selectedTrunkSet;

        private ConvSetViewModel _selectedConvSet;

        private P25ConvSetViewModel _selectedP25ConvSet;

        private EDACSGroupSet _selectedEdacsGroupSet;

        private EdacsIpGroupSet _selectedEdacsIpGroupSet;

        private ObservableCollection<P25GroupSet> _p25GroupSets;

        private ObservableCollection<EDACSGroupSet> _eDACSGroupSets;

        private List<ViewModelFunctionalityEnum> tfsFunctionality;

        private List<ViewModelFunctionalityEnum> basesetFunctionality;
        public bool IsUseGlobalOperation;
        private ObservableCollection<Object> _pPhoneCallSets;
        private ObservableCollection<Object> _pSiteListOption;
        private bool _isToShowLoadingProgessBar;

        private bool _showNoTrunkPage;

        private bool _showTrunkSetGridPage;

        private bool _showTrunkDetailedPage;

        private bool _showDetailedGrid;

        private int _count;

        private int _setsCount;

        private bool _selection_only_make_global;

        private bool _selection_only_make_local;

        private bool _selection_mixed_global_local;

        /// <summary>
        /// Kept out of YAML serialization, like trunksetcount below.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public StringBuilder errMsgInvalidName;

        [YamlSerialize(YamlSerializeMethod.Never)]
        public int trunksetcount;
        #endregion

        #region "Properties"

        private BaseSetViewModel _selectedSet;

        private bool _isGlobalPage = false;

        private string _duplicatedSetNamesMsg;

        private bool _isMakeGlobalOperation = false;

        private bool _isTrunkSetMakeGlobal = false;

        private bool _isP25GrpSetMakeGlobal = false;

        /// <summary>
        /// Starts true and keeps that value until Delegatemethod stores the handler's result.
        /// </summary>
        private bool _returnedValueofDelegateMethod = true;

        private ProgressBarViewModel _updateProgBar;


        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public BaseSetsViewModel(PersonalityModel model, IDockAwareWindowManagers windowManager)
            : base(model, windowManager)
        {
            // Every collection must exist before HandleViews runs, because it reads
            // _TrunkSets.Count and a null collection would throw there.
            _setsCollection = new ObservableCollection<Object>();
            _TrunkSets = new ObservableCollection<Object>();
            _individualCallSets = new ObservableCollection<Object>();
            _selectedTrunkSets = new ObservableCollection<Object>();
            _convFreqSetsList = new ObservableCollection<ConvSetViewModel>();
            _selectedConvSets = new ObservableCollection<Object>();
            _selectedP25ConvSets = new ObservableCollection<Object>();
            _selectedSets = new ObservableCollection<Object>();
            _p25ConvSets = new ObservableCollection<Object>();
            _p25GroupSets = new ObservableCollection<P25GroupSet>();
            _eDACSGroupSets = new ObservableCollection<EDACSGroupSet>();
            _idenSets = new ObservableCollection<Object>();
            _selectedIdenSets = new ObservableCollection<Object>();
            _pPhoneCallSets = new ObservableCollection<Object>();
            _edacsIpGroupSets = new ObservableCollection<EdacsIpGroupSet>();
            // Flag defaults are set again here even though the field initializers give the same
            // false or true values.
            _returnedValueofDelegateMethod = true;
            _isGlobalPage = false;
            _isMakeGlobalOperation = false;
            _isToShowLoadingProgessBar = true;

            // With _TrunkSets just created and empty, this first call always selects the no-trunk
            // page.
            HandleViews();
            // Both lists get the same three operations: Add, Copy and Delete.
            TFSFunctionality = new List<ViewModelFunctionalityEnum>();
            TFSFunctionality.Add(ViewModelFunctionalityEnum.Add);
            TFSFunctionality.Add(ViewModelFunctionalityEnum.Copy);
            TFSFunctionality.Add(ViewModelFunctionalityEnum.Delete);

            BaseSetFunctionality = new List<ViewModelFunctionalityEnum>();
            BaseSetFunctionality.Add(ViewModelFunctionalityEnum.Add);
            BaseSetFunctionality.Add(ViewModelFunctionalityEnum.Copy);
            BaseSetFunctionality.Add(ViewModelFunctionalityEnum.Delete);
            // Wired only after _setsCollection is created, so every later add, remove or reset on
            // it raises SetsCollection_Changed.
            _setsCollection.CollectionChanged += SetsCollection_Changed;

            // The AACUtility singleton keeps a reference to this instance for as long as the
            // handler stays attached.
            AACUtility.Instance.SecurityKeysChanged += SecurityKeysChanged;
            UnSubscribeGetActivePageEvent();
        }

        /// <summary>
        /// Built by the reader of a saved personality: takes the current personality and its window
        /// manager, and registers itself as that personality's sets view, as SystemsViewModel() does.
        /// </summary>
        public BaseSetsViewModel()
            : this(PersonalityDistributor._currentPersModel, PersonalityDistributor._currentPersViewModel.perSynop.WindowManager)
        {
            // Runs after the chained constructor has finished, so the personality view model
            // receives a fully built instance.
            PersonalityDistributor._currentPersViewModel.baseSetViewModel = this;
        }
        #endregion


        /// <summary>
        /// Asks the current personality synopsis view model to handle its OK-radios click and
        /// records whether it returned true.
        /// </summary>
        public void Delegatemethod()
        {
            PersonalitySynopsisViewModel p = PersonalityDistributor.CurrentPersonalitySynopsisVM;
            _returnedValueofDelegateMethod = p.OkRadiosButtonClick();
        }

        /// <summary>
        /// Selects exactly one trunk page from the trunk-set count. For example, a count of 3 shows
        /// the grid page and a count of 0 shows the no-trunk page. The detailed page is cleared in
        /// both branches.
        /// </summary>
        public void HandleViews()
        {
            // The backing fields are set directly, so no property setter logic runs and the
            // notifications below have to be raised by hand.
            if (_TrunkSets.Count > 0)
            {
                _showTrunkSetGridPage = true;
                _showNoTrunkPage = false;
                _showTrunkDetailedPage = false;
            }
            else
            {
                _showNoTrunkPage = true;
                _showTrunkSetGridPage = false;
                _showTrunkDetailedPage = false;
            }
            // All three notifications are raised on each call, so bound views refresh no matter
            // which flags changed.
            NotifyOfPropertyChange(() => this.ShowNoTrunkPage);
            NotifyOfPropertyChange(() => this.ShowTrunkSetGridPage);
            NotifyOfPropertyChange(() => this.ShowTrunkDetailedPage);
        }
    }
}
