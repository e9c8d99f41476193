/*
 * Edits one set of P25 talk groups. A P25GroupSetModel, reached through CurrentP25GroupSetModel,
 * holds the data, and _p25Groups holds P25Group wrappers in the same order as its
 * ListOfChannelOrGroup. Add, insert, duplicate, remove and move change both lists together, then
 * ResetOrder renumbers each wrapper's four-digit Order. Each special role (emergency home,
 * priority 1 and 2, priority talk, dynamic, multi group) appears as a wrapper property, as a
 * model-backed ...Data property and as a display string; _validationflag lets re-validation passes
 * write the ...Data properties without the IsGlobalSetModified check. Aggregator messages re-apply
 * roles, relink trunk data on .trx changes, count multi-group subgroups and copy man-down state.
 */
#pragma warning disable CS0108
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Yaml.Serialization;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
namespace RPM2_ViewModel
{
	//
	/// <summary>
	/// P25 Group Set ViewModel class
	/// </summary>
	//
	[DefaultMember("Item")]
	public partial class P25GroupSet : BaseSetViewModel, IHandle<NameHolder>, IHandle<P25Group>, IHandle<P25GrpSetEvent>, IHandle<P25GroupSetEventAggregator>, IHandle<P25GroupsetConvHome>, ImportExport, IHandle<MandownStatusEventAggregator>, IHandle<FileWatcherEventAgg>
	{
		#pragma warning disable CS0108, CS0114
		//
		/// <summary>
		/// The static minimum system ID
		/// </summary>
		//
		private static ushort SYSID_MIN = 1;
		//
		/// <summary>
		/// The static maximum system ID
		/// </summary>
		//
		private static ushort SYSID_MAX = 4095;

		//
		/// <summary>
		/// Maximum groups for Diiamond user interface radios
		/// </summary>
		//
		public static new int Groups1024 = 1024;

		//
		/// <summary>
		/// Maximum Groups for all new type radios
		/// </summary>
		//
		public static new int Groups1250 = 1250;

		/// <summary>
		/// Wrapper list shown in the views. Index i here must describe the same group as index i of
		/// CurrentP25GroupSetModel.ListOfChannelOrGroup, because MoveUpGroup, MoveDownGroup and
		/// InsertGroup apply the same index moves to both lists.
		/// </summary>
		private ObservableCollection<object> _p25Groups;

		private ObservableCollection<object> _p25GroupsPriority1;

		/// <summary>
		/// Copied by the duplicate constructor; the AnnounceGroupID property itself reads and
		/// writes the model value.
		/// </summary>
		private int _announceGroupID;

		/// <summary>
		/// Cache that the SystemId getter overwrites from the model's SystemIDHexBase on every
		/// read, so a value written through the SystemId setter lasts only until the next get.
		/// </summary>
		private string _systemId;

		/// <summary>
		/// Passed to the SystemIdHex setter by RunBusinessRule; that setter ignores null and empty
		/// text, so only a non-empty value here reaches SystemIDHexBase.
		/// </summary>
		private string _systemIdHex;

		/// <summary>
		/// Bare hexadecimal system ID without the "0x" prefix or "/decimal" suffix, as last stored
		/// by the SystemIDHexBase setter; the SystemIdHex getter returns it.
		/// </summary>
		private string _systemIdHexBase;

		/// <summary>
		/// Current row; assign it through SelectedP25Group so the move, delete, create and
		/// duplicate button states follow the selection.
		/// </summary>
		private P25Group _selectedP25Group;

		/// <summary>
		/// Multi-selection from the view. RemoveGroups and DuplicateGroups act on every entry,
		/// InsertGroup in grid view inserts at the lowest selected index, and CompleteImport fills
		/// it for a while with imported groups.
		/// </summary>
		private ObservableCollection<object> _selectedP25Groups;

		/// <summary>
		/// View-side emergency home group; the model holds its own reference in
		/// CurrentP25GroupSetModel.SelectedEmergencyHomeGroup, which the setter may clear while
		/// this field keeps the wrapper.
		/// </summary>
		private P25Group _selectedEmergencyHomeGroup;

		/// <summary>
		/// View-side priority 1 group; besides its own property setter, the
		/// SelectedPriority1GroupName setter also assigns it by matching the Order part of the name
		/// string.
		/// </summary>
		private P25Group _selectedPriority1Group;

		/// <summary>
		/// View-side priority 2 group; the SelectedPriority2GroupName setter also assigns it by
		/// matching the Order part of the name string.
		/// </summary>
		private P25Group _selectedPriority2Group;

		/// <summary>
		/// View-side priority talk group; the model reference is cleared when the wrapper is not in
		/// this set or has no name, while this field keeps it.
		/// </summary>
		private P25Group _selectedPriorityTalkGroup;

		/// <summary>
		/// View-side dynamic group; same rule as the priority talk group for when the model
		/// reference is dropped.
		/// </summary>
		private P25Group _selectedDynamicGroup;

		/// <summary>
		/// View-side multi group; changing it through SelectedMultiGroup re-runs
		/// ControlIsEnableSubGroupOfMG for every group.
		/// </summary>
		private P25Group _selectedMultiGroup;

		private int _subGroupCount;

		/// <summary>
		/// Cache for ItemsCount; its getter replaces it with the model list count on each read.
		/// </summary>
		private string _itemsCount;

		/// <summary>
		/// Error state last published. CheckInComplete and RaiseErrorsChangedChild compare it with
		/// whether _errors has entries and publish this set on the aggregator only when the two
		/// differ.
		/// </summary>
		private bool _inComplete;

		private bool _isEditable;

		/// <summary>
		/// Copied by the duplicate constructor; the IsConvEmerHomeSys property works on the model
		/// value.
		/// </summary>
		private bool _IsConvEmerHomeSys;

		/// <summary>
		/// Set true only while RunBusinessRule re-assigns SystemIDHexBase.
		/// </summary>
		private bool _isOpenPersonality;

		/// <summary>
		/// True only while ResetOrder runs after a remove or a move; ResetOrder then rebuilds the
		/// priority 1 name string and re-applies the priority 2 data, since both embed Order
		/// numbers that renumbering changes.
		/// </summary>
		private bool isfromRemove;

		/// <summary>
		/// Backing flags for the Enable...Button properties; ValidateGroupOptionButtons writes them
		/// from the selected row's position and the group limit.
		/// </summary>
		private bool _isEnableMoveUpBtn;

		private bool _isEnableMoveDownBtn;

		private bool _isEnableCreateNewBtn;

		private bool _isEnableDuplicateBtn;

		private bool _isEnableDeleteBtn;

		/// <summary>
		/// Refreshed from the model by the getter; holds "Selected" or an "Order  Name" string with
		/// two spaces, which the setter splits to find the wrapper.
		/// </summary>
		private string _selectedPriority1GroupName;

		/// <summary>
		/// Written by the setter, but the getter rebuilds it from SelectedPriority2GroupData on
		/// every read.
		/// </summary>
		private string _selectedPriority2GroupName;

		/// <summary>
		/// Model edited by this view model; nearly every property reads or writes through it.
		/// </summary>
		private P25GroupSetModel _currentP25GroupSetModel;

		/// <summary>
		/// Exposed as is through AssociatedTrunkSystemList; only the default constructor creates
		/// it.
		/// </summary>
		private List<Object> _associatedTrunkSystemList;
		//
		// P25GroupSet default constructor
		//
		public P25GroupSet()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "P25GroupSet()");

			// Obtains a P25GroupSetModel from the personality model under the "P25G" key and uses
			// it as both CurrentSetModel and CurrentElement, so the error state InComplete reads
			// comes from this model.
			P25GroupSetModel p25GroupSetModel = (P25GroupSetModel)CurrentPersonalityModel.AddSet<P25GroupSetModel>("P25G", false);
			_currentP25GroupSetModel = p25GroupSetModel;
			CurrentSetModel = p25GroupSetModel;
			_currentP25GroupSetModel.CurrentPersonalityModel = null;
			CurrentElement = CurrentP25GroupSetModel;

			// Collections start empty rather than null, so Count, Contains and IndexOf calls
			// elsewhere in the class work on a set with no groups.
			_p25Groups = new ObservableCollection<Object>();
			_p25GroupsPriority1 = new ObservableCollection<Object>();
			_selectedP25Groups = new ObservableCollection<Object>();
			_associatedTrunkSystemList = new List<Object>();

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "P25GroupSet()");
		}

		//
		/// <summary>
		/// P25GroupSet constructor with a instance of SetModel class
		/// </summary>
		/// <param name="set">Instance of P25GrpSetModel</param>
		//
		public P25GroupSet(SetModel set)
			: base(set)
		{
			// Unlike the default constructor, this one enables Create New and editing at once and
			// does not create the trunk system list.
			EnableCreateNewButton = true;
			_isEditable = true;
			Type = SetType.P25GROUP;
			_systemIdHexBase = "";
			_p25Groups = new ObservableCollection<Object>();
			_p25GroupsPriority1 = new ObservableCollection<Object>();
			_selectedP25Groups = new ObservableCollection<Object>();

			// The as-cast gives null when the SetModel is not a P25GroupSetModel, and every later
			// read through CurrentP25GroupSetModel then throws NullReferenceException.
			_currentP25GroupSetModel = set as P25GroupSetModel;
		}

		//
		/// <summary>
		/// P25GroupSet Duplicate constructor
		/// </summary>
		/// <param name="copyset">Instance of P25GrpSet</param>
		/// <param name="name">Name of the Set</param>
		//
		public P25GroupSet(P25GroupSet copyset, String name)
			: base(copyset, name)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "P25GroupSet(const P25GroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)");

			// Runs first so the error panel template carries this set's Name and Guid.
			SetDefaultErrorFields();
			// Points the name holder at the copy, so the group wrappers built below receive a
			// holder that refers to this set.
			_nameHolder.@object = this;
			// The copy uses the event aggregator of the current personality view model;
			// SubscribeEvents at the end registers it there.
			_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
			DerivedSetName = "P25 Group";
			// Scalar state is copied field by field; the role selections are remapped below rather
			// than copied, so they point at the copy's own wrappers.
			_announceGroupID = copyset._announceGroupID;
			_systemId = copyset._systemId;
			_systemIdHex = copyset._systemIdHex;
			_systemIdHexBase = copyset._systemIdHexBase;
			_subGroupCount = copyset._subGroupCount;
			_itemsCount = copyset._itemsCount;
			_inComplete = copyset._inComplete;
			_isEditable = copyset._isEditable;
			_IsConvEmerHomeSys = copyset._IsConvEmerHomeSys;
			_p25Groups = new ObservableCollection<Object>();
			// Copies are made in source order, so the copy at index i comes from the source group
			// at index i; the selection remapping below depends on that.
			foreach (object mo in copyset._p25Groups)
			{
				// Every group is copied against this set's name holder; the copy shares the source
				// group's model, so edits to the copy reach the source set.
				P25Group p = new P25Group((P25Group)mo, _nameHolder);
				_p25Groups.Add(p);
			}
			_selectedP25Groups = new ObservableCollection<Object>();
			_selectedPriority1GroupName = copyset._selectedPriority1GroupName;
			_selectedPriority2GroupName = copyset._selectedPriority2GroupName;
			// Each selection is carried over by position: a source selection at index 3 of
			// copyset._p25Groups becomes _p25Groups[3]. The selected group must be in the source
			// list, since IndexOf gives -1 otherwise and the indexer then throws
			// ArgumentOutOfRangeException.
			if (copyset._selectedP25Group != null)
			{
				_selectedP25Group = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedP25Group)];
			}
			if (copyset._selectedEmergencyHomeGroup != null)
			{
				_selectedEmergencyHomeGroup = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedEmergencyHomeGroup)];
			}
			if (copyset._selectedPriority1Group != null)
			{
				_selectedPriority1Group = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedPriority1Group)];
			}
			if (copyset._selectedPriority2Group != null)
			{
				_selectedPriority2Group = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedPriority2Group)];
			}
			if (copyset._selectedPriorityTalkGroup != null)
			{
				_selectedPriorityTalkGroup = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedPriorityTalkGroup)];
			}
			if (copyset._selectedDynamicGroup != null)
			{
				_selectedDynamicGroup = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedDynamicGroup)];
			}
			if (copyset._selectedMultiGroup != null)
			{
				_selectedMultiGroup = (P25Group)_p25Groups[copyset._p25Groups.IndexOf(copyset._selectedMultiGroup)];
			}

			_itemsCount = copyset._itemsCount;
			// Copies the error entries recorded under the source set's guid to this set, then
			// renames them with this set's Name.
			CopyErrorFromParent(copyset._guid, this);
			UpdateNameInErrorPanel(Name);

			// Must run after _p25Groups is rebuilt, because the collection-changed handler is
			// attached to that exact collection instance.
			SubscribeEvents();
			IsSetDuplicate = false;

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "P25GroupSet(const P25GroupSet^ copyset,String^ name): BaseSetViewModel(copyset,name)");
		}

		//
		/// <summary>
		/// Releases the event subscriptions and child groups of the set
		/// </summary>
		//
		private void ReleaseGroupSet()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "~P25GroupSet()");

			// Aggregator handling and the collection handler are detached before any wrapper is
			// disposed.
			UnSubscribeEvents();
			foreach (Object o in _p25Groups)
			{
				// Only wrappers that implement IDisposable are disposed; the collection itself
				// keeps its items.
				IDisposable item = o as IDisposable;
				if (item != null)
				{
					item.Dispose();
				}
			}

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "~P25GroupSet()");
		}
		
		//
		/// <summary>
		/// Property to specify radio is of Diamond Type
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsSupportedRadioType
		{
			get
			{	
				// Outside the global set page the answer depends on the active radio ID: true for
				// XL-type radios and for each Radios enum ID compared below, false for any other.
				if (BaseSet != null && !((BaseSetsViewModel)BaseSet).IsGlobalPage)
				{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio) ||
				    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P) ||	
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15M) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PE) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P) ||
				CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25PE) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PNX320NX750) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75);
				}
					// Without a BaseSet, or on the global set page, every radio counts as
					// supported.
					return true;
			}
		}
		
		//
		/// <summary>
		/// Property to specify radio is of Diamond Type
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsConvHomeRadioSupport
		{
			get
			{
				// Same radio test as IsSupportedRadioType.
				if (BaseSet != null && !((BaseSetsViewModel)BaseSet).IsGlobalPage)
				{
				return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio) ||
				    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15M) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PE) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P) ||
				CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25PE) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PNX320NX750) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75);
				}
				// Unlike IsSupportedRadioType, the global set page and a missing BaseSet give
				// false here.
				return false;
			}
		}
		
		//
		/// <summary>
		/// Property to indicate Move Up Button Enable/Disable
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool EnableMoveUpButton
		{
			get
			{				
				return _isEnableMoveUpBtn;
			}
			set
			{
				// Written by ValidateGroupOptionButtons; the notification fires on every write,
				// whether or not the value changed.
				_isEnableMoveUpBtn = value;
				NotifyOfPropertyChange("EnableMoveUpButton");
			}		
		}
		
		//
		/// <summary>
		/// Property to indicate Move Down Button Enable/Disable
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool EnableMoveDownButton
		{
			get
			{				
				return _isEnableMoveDownBtn;
			}
			set
			{
				_isEnableMoveDownBtn = value;
				NotifyOfPropertyChange("EnableMoveDownButton");
			}		
		}
		
		//
		/// <summary>
		/// Property to indicate Create New Button Enable/Disable
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool EnableCreateNewButton
		{
			get
			{				
				return _isEnableCreateNewBtn;
			}
			set
			{
				// Also set true by the SetModel constructor before any row is selected.
				_isEnableCreateNewBtn = value;
				NotifyOfPropertyChange("EnableCreateNewButton");
			}		
		}
		
		//
		/// <summary>
		/// Property to indicate Duplicate Button Enable/Disable
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool EnableDuplicateButton
		{
			get
			{				
				return _isEnableDuplicateBtn;
			}
			set
			{
				_isEnableDuplicateBtn = value;
				NotifyOfPropertyChange("EnableDuplicateButton");
			}		
		}
		
		//
		/// <summary>
		/// Property to indicate Delete Button Enable/Disable
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool EnableDeleteButton
		{
			get
			{				
				return _isEnableDeleteBtn;
			}
			set
			{
				_isEnableDeleteBtn = value;
				NotifyOfPropertyChange("EnableDeleteButton");
			}		
		}

		//
		/// <summary>
		/// Event on change of P25GroupSetEvent.
		/// </summary>
		/// <param name="modEvent">P25GroupSetEvent instance.</param>
		//
		public virtual void Handle(NameHolder message)
		{
		    // Takes the published holder only when NameHolder.Equals matches the current one;
		    // messages for other holders leave this set unchanged.
		    if (_nameHolder.Equals(message))
		    {
		        _nameHolder = message;
		    }
		}

		public virtual void Handle(P25GrpSetEvent modEvent)
	    {
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "Handle(P25GrpSetEvent^ modEvent)");
			// With _validationflag set, each ...Data setter skips the IsGlobalSetModified check,
			// so writing null and then the old value always reaches the model and raises both
			// notifications. RemoveGroup publishes this event after dropping a group.
			_validationflag = true;
			var P25GrpPriority1GroupData = SelectedPriority1GroupData;
			// Example: a stored priority 1 group G is set to null and then back to G; the model
			// ends as it was, but every binding re-reads the value.
			SelectedPriority1GroupData = null;
	        SelectedPriority1GroupData = P25GrpPriority1GroupData;
			var P25GrpPriority2GroupData = SelectedPriority2GroupData;
			SelectedPriority2GroupData = null;
	        SelectedPriority2GroupData = P25GrpPriority2GroupData;
			var P25GrpEmergencyHomeGroupData = SelectedEmergencyHomeGroupData;
			SelectedEmergencyHomeGroupData = null;
	        SelectedEmergencyHomeGroupData = P25GrpEmergencyHomeGroupData;
			var P25GrpDynamicGroupData = SelectedDynamicGroupData;
			SelectedDynamicGroupData = null;
	        SelectedDynamicGroupData = P25GrpDynamicGroupData;
			var P25GrpPriorityTalkGroupData = SelectedPriorityTalkGroupData;
			SelectedPriorityTalkGroupData = null;
	        SelectedPriorityTalkGroupData = P25GrpPriorityTalkGroupData;
			var P25GrpMultiGroupData = SelectedMultiGroupData;
			SelectedMultiGroupData = null;
	        SelectedMultiGroupData = P25GrpMultiGroupData;
			// Cleared before the explicit notifications, so later user edits again go through
			// IsGlobalSetModified.
			_validationflag = false;
	        NotifyOfPropertyChange("SelectedPriority1GroupData");
	        NotifyOfPropertyChange("SelectedPriority2GroupData");
	        NotifyOfPropertyChange("SelectedEmergencyHomeGroupData");
	        NotifyOfPropertyChange("SelectedDynamicGroupData");
	        NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
	        NotifyOfPropertyChange("SelectedMultiGroupData");
	        // The model list and both name lists are re-announced so a removed group drops out of
	        // the role pickers.
	        NotifyOfPropertyChange("P25GroupModelList");
	        NotifyOfPropertyChange("P25GroupsNames");
	        NotifyOfPropertyChange("P25Priority2GroupsNames");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "Handle(P25GrpSetEvent^ modEvent)");
	    }

		/// <summary>
		/// Event on change of P25Group.
		/// </summary>
		/// <param name="message">P25Group instance.</param>
        [YamlSerialize(YamlSerializeMethod.Never)]
		public virtual void Handle(P25Group message)
	    {
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "Handle(P25Group^ message)");

	        // Only wrappers of this set update the count; the ItemsCount getter recounts the model
	        // list anyway, so the setter's main effect is the change notification.
	        if (_p25Groups.Contains(message))
	        {
	            ItemsCount = Convert.ToString(_p25Groups.Count);
	        }

			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "Handle(P25Group^ message)");
		}
	
		//
		/// <summary>
		/// Event on change of  TrunkSetWatcher
		/// </summary>
		/// <param name="message">TrunkSet Instance.</param>
		//
		public virtual void Handle(FileWatcherEventAgg message)
		{			
			string file = string.Empty;
			// Only .trx file events are handled, and only once a model is attached. The trunk set
			// name is the file name up to its first dot: "North.trx" gives "North", and "A.B.trx"
			// gives "A".
			if(message.WatcherChangeType != null && Path.GetExtension(message.FullPath) == ".trx" && _currentP25GroupSetModel != null)
			{
                string eventType = message.WatcherChangeType.ToString();
                string[] fileSplit = message.FileName.Split('.');
                if (fileSplit.Length > 0)
                    file = fileSplit[0];

                // Deletion: every group model naming the deleted trunk set gets its trunked
                // frequency set and channel cleared, and IsEdited is raised so the set counts as
                // changed.
                if (eventType == "Deleted") //File Deleted
                {
					
					string changeType = message.WatcherChangeType.ToString();
                    if (_currentP25GroupSetModel.ListOfChannelOrGroup.Count > 0)
                    {
                        foreach (P25GroupModel p25GroupModel in _currentP25GroupSetModel.ListOfChannelOrGroup)
                        {
                            if (p25GroupModel.TrunkSetName == file)
                            {
                                // The wrapper exists only to run P25Group's setters on this model
                                // and is disposed right after.
                                P25Group p25GroupObj = new P25Group(p25GroupModel);
                                p25GroupObj.TrunkedFrequencySet = null;
                                p25GroupObj.TrunkedFrequencyChannel = null;
                                IsEdited = true;
                                p25GroupObj.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // Creation, change or rename: each matching group model resolves its trunked
                    // set and channel again from its stored reference IDs.
                    bool isEdited = false;
                    foreach (P25GroupModel p25GroupModel in _currentP25GroupSetModel.ListOfChannelOrGroup)
                    {
                        if (p25GroupModel.TrunkSetName == file)
                        {
                            p25GroupModel.AssignTrunkedFrequencySetOnRefID();
                            p25GroupModel.AssignTrunkedFrequencyChannelOnRefID();
                            isEdited = true;
                        }
                    }

                    // Only a content change seen on the global set page marks the set edited;
                    // other change types just relink.
                    if (IsGlobalSetPage && eventType == "Changed" && isEdited)
                        IsEdited = true;
                }
			}			
		}

		//
		/// <summary>
		/// Event on change of P25GroupsetConvHome.
		/// </summary>
		/// <param name="set">P25GroupsetConvHome instance.</param>
		//	
		public virtual void Handle(P25GroupsetConvHome set)
	    {
			// The flag makes ValidateConvEmerHomeChannel use NotifyOfPropertyChange instead of
			// RaisePropertyChanged for IsConvEmerHomeSys, and is reset right after.
			_validationflag = true;
	        ValidateConvEmerHomeChannel();
			_validationflag = false;
	    }

		//
		/// <summary>
		/// Event on Sub Group of MG validation
		/// </summary>
		/// <param name="P25GroupSetEvtAgg">P25GroupSetEventAggregator instance.</param>
		//
		public virtual void Handle(P25GroupSetEventAggregator P25GroupSetEvtAgg)
		{
			// The answer goes back in the same message: IsSubGroupOfMGCountReached sets
			// args.Valid, which is copied into IsSubGroupOfMG for the publisher to read. With 31
			// groups marked as subgroups Valid stays true; with 32 it turns false.
			ValidateSubGroupOfMGEventArgs args = new ValidateSubGroupOfMGEventArgs(P25GroupSetEvtAgg.IsSubGroupOfMG);
			IsSubGroupOfMGCountReached(this, args);
			P25GroupSetEvtAgg.IsSubGroupOfMG = args.Valid;			
		}

		//
		/// <summary>
		/// Event on change of C8000 Mandown status.
		/// </summary>
		/// <param name="isclicked">MandownStatusEventAggregator instance.</param>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public virtual void Handle(MandownStatusEventAggregator isclicked)
		{
			// Copies the clicked state onto every group model of this set; children that are not
			// P25GroupModel are skipped by the as-cast.
			foreach (ChildDataElementModel obj in _currentP25GroupSetModel.ListOfChannelOrGroup)
			{
				P25GroupModel p25GrpMdl = obj as P25GroupModel;
				if (p25GrpMdl != null)
				{
					p25GrpMdl.EnableMandown = isclicked.IsClicked;
				}
			}
		}

		//
		/// <summary>
		/// Set the Default Error Panel Fields
		/// </summary>
		//
		public virtual void SetDefaultErrorFields()
		{
            Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "SetDefaultErrorFields()");
            // Resets the error panel template to set level: child fields, field, detail and
            // control name are emptied, so errors raised later start from the set itself.
            _errorPanelFields.Element = "P25 Group";
            _errorPanelFields.Name = Name;
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ErrObject = this;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
            _errorPanelFields.Field = "";
            _errorPanelFields.Detail = "";
            _errorPanelFields.ControlName = "";

            // RadioTypeForGS is recorded only on the global set page; elsewhere the radio type
            // stays empty.
            if (BaseSet != null && ((BaseSetsViewModel)BaseSet).IsGlobalPage)
                _errorPanelFields.RadioType = RadioTypeForGS;
            else
                _errorPanelFields.RadioType = "";

            Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "SetDefaultErrorFields()");
		}
		
		
		//
		/// <summary>
		/// Assemble the Column Header string for Set Name, Type
		/// In Scan List Grid and pass the aggregate data back to Global Set Page
		/// </summary>
		/// <param name="pSetData">List of strings of Set Header and Panel Data</param>
		/// <returns>true or false</returns>
		//
		public override bool AddSetData(List<string> pSetData)
		{
			// Returns false and adds nothing for a null list; otherwise appends 11 strings in
			// fixed order: name, translated set label, emergency home, priority 1, priority 2,
			// dynamic, priority talk, multi group, system ID, announce group ID and the
			// conventional emergency/home flag.
			bool bReturn = false;
			if (pSetData != null)
			{
				pSetData.Add(Name);
				pSetData.Add(Translate.Translate("P25GrpSet").ToString());
				// Empty or blank role names become a single space, so every row keeps all 11
				// columns.
				if (SelectedEmergencyHomeGroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedEmergencyHomeGroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedEmergencyHomeGroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedEmergencyHomeGroupData).Name);
				}
				else
				{
					pSetData.Add(" ");

				}
				// The "Selected" choice for priority 1 has no group behind it, so the word itself
				// is exported.
				if (SelectedPriority1GroupName != null && !string.IsNullOrWhiteSpace(SelectedPriority1GroupName)
					&& SelectedPriority1GroupName == "Selected")
				{
					pSetData.Add(SelectedPriority1GroupName);
				}
				else if (SelectedPriority1GroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedPriority1GroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedPriority1GroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedPriority1GroupData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}

				if (SelectedPriority2GroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedPriority2GroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedPriority2GroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedPriority2GroupData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}

				if (SelectedDynamicGroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedDynamicGroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedDynamicGroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedDynamicGroupData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}
				if (SelectedPriorityTalkGroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedPriorityTalkGroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedPriorityTalkGroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedPriorityTalkGroupData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}

				if (SelectedMultiGroupData != null
				    && !string.IsNullOrEmpty(((ChildDataElementModel)SelectedMultiGroupData).Name) 
				    && !string.IsNullOrWhiteSpace(((ChildDataElementModel)SelectedMultiGroupData).Name))
				{
					pSetData.Add(((ChildDataElementModel)SelectedMultiGroupData).Name);
				}
				else
				{
					pSetData.Add(" ");
				}
				
				// SystemId is the bare hex from the model, so "1a3" is written as "0x1A3".
				pSetData.Add(string.Format("0x{0}",SystemId.ToUpper()));
				pSetData.Add(AnnounceGroupID.ToString());
				pSetData.Add(IsConvEmerHomeSys.ToString());
				bReturn = true;
			}			
			return bReturn;
		}
		
		//
		/// <summary>
		/// Assemble the Column Header string for P25Group Set
		/// </summary>
		/// <param name="pChannelSetData">List of strings to be given to C++ code ( SetDataListControlWrapper )</param>
		/// <returns></returns>
		//
		public override bool AddChannelSetData(List<string> pChannelSetData)
		{
			bool bReturn = false;
			if (pChannelSetData != null)
			{
				// The name followed by ten empty strings gives 11 entries, the same width as the
				// row AddSetData writes.
				pChannelSetData.Add(Name);
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				pChannelSetData.Add("");
				bReturn = true;
			}			
			return bReturn;
		}

		//
		/// <summary>
		/// Fill the GridHeader strip from the ViewModel data
		/// </summary>
		/// <param name="pChannelHeader">List of strings to be given to C++ code ( WaveridGridWrapper )</param>
		/// <returns></returns>
		//
		public override bool AddChannelGridHeader(List<string> pChannelHeader)
		{
			bool bReturn = false;
			if (pChannelHeader != null)
			{
				// These 25 headers must stay in the same order as the 25 cells AddChannelData
				// writes for each group; adding a column means changing both methods.
				pChannelHeader.Add(Translate.Translate("Gnam").ToString());
				pChannelHeader.Add(Translate.Translate("GrpId").ToString());
				pChannelHeader.Add(Translate.Translate("VoiceAnnunciation").ToString());
				pChannelHeader.Add(Translate.Translate("IntelligentLightinggroup").ToString());
				pChannelHeader.Add(Translate.Translate("ConvFallbackbyChannel").ToString());
				pChannelHeader.Add(Translate.Translate("TrnkFreqSet").ToString());
				pChannelHeader.Add(Translate.Translate("TrnkFreqChannel").ToString());
				pChannelHeader.Add(Translate.Translate("UGrpId0").ToString());
				pChannelHeader.Add(Translate.Translate("LngName").ToString());
				pChannelHeader.Add(Translate.Translate("Encrp").ToString());
				pChannelHeader.Add(Translate.Translate("EncrpTyp").ToString());
				pChannelHeader.Add(Translate.Translate("KeyNo").ToString());
				pChannelHeader.Add(Translate.Translate("SKeyNo").ToString());
				pChannelHeader.Add(Translate.Translate("EncryptCall").ToString());
				pChannelHeader.Add(Translate.Translate("trans").ToString());
				pChannelHeader.Add(Translate.Translate("receive").ToString());
				pChannelHeader.Add(Translate.Translate("cals").ToString());
				pChannelHeader.Add(Translate.Translate("ScanOptions").ToString());
				pChannelHeader.Add(Translate.Translate("AleTon").ToString());
				pChannelHeader.Add(Translate.Translate("Backlig").ToString());
				pChannelHeader.Add(Translate.Translate("ScnLstMem").ToString());
				pChannelHeader.Add(Translate.Translate("SubGrpMG").ToString());
				pChannelHeader.Add(Translate.Translate("ChannelStrapping").ToString());
				pChannelHeader.Add(Translate.Translate("EnableMan").ToString());
				pChannelHeader.Add(Translate.Translate("ChannelIndex").ToString());				
				bReturn = true;
			}			
			return bReturn;
		}

		//
		/// <summary>
		/// Fill the GridHeader strip from the ViewModel data
		/// </summary>
		/// <param name="pChannel">View Model object</param>
		/// <param name="pChannelData">List of strings to be given to C++ code ( WaveridGridWrapper )</param>
		/// <returns>true or false</returns>
		//
		public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
		{
			bool bReturn = false;
            // The direct cast throws InvalidCastException for any other view model type; only a
            // null pChannel or a null list makes the method return false.
            P25Group p25GroupObj = (P25Group)pChannel;
            if (p25GroupObj != null && pChannelData != null)
            {
                pChannelData.Add(p25GroupObj.ChannelName);
                pChannelData.Add(p25GroupObj.GroupId);
                // A missing voice announcement becomes an empty string, while a missing long name
                // below becomes a single space.
                if (p25GroupObj.SelectedVA != null && !string.IsNullOrEmpty(p25GroupObj.SelectedVA.Name))
                {
                    pChannelData.Add(p25GroupObj.SelectedVA.Name);
                }
                else
                {
                    pChannelData.Add("");
                }
                pChannelData.Add(p25GroupObj.SelectedIntelligentLighting);
                // Each boolean option from here on is written as the literal text "TRUE" or
                // "FALSE".
                if (p25GroupObj.IsConventionalFallBackByChannel == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                pChannelData.Add(p25GroupObj.TrunkedFrequencySetName);
                pChannelData.Add(p25GroupObj.TrunkedFrequencyChannelName);
                if (p25GroupObj.UseGroupIdZero == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (!string.IsNullOrEmpty(p25GroupObj.LongName))
                {
                    pChannelData.Add(p25GroupObj.LongName);
                }
                else
                {
                    pChannelData.Add(" ");
                }

                if (p25GroupObj.IsEncrypted == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                // SelectedEncryptionType must be set here, since its Name is read without a check.
                pChannelData.Add(p25GroupObj.SelectedEncryptionType.Name);
                pChannelData.Add(p25GroupObj.KeyNumber.ToString());
                if (p25GroupObj.IsSuppressKeyNumber == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (p25GroupObj.IsEncryptCallParameters == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (p25GroupObj.Transmit == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (p25GroupObj.Receive == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if (p25GroupObj.Calls == true)
                {
                    pChannelData.Add("TRUE");
                }
                else
                {
                    pChannelData.Add("FALSE");
                }
                if(p25GroupObj.Scan == true)
                {
	                pChannelData.Add("TRUE");	
                }
                else
                {	
					pChannelData.Add("FALSE");
                }
                if(p25GroupObj.AlertTonesP25Grp == true)
                {
					pChannelData.Add("TRUE");
                }
                else
                {	
					pChannelData.Add("FALSE");
                }
                if(p25GroupObj.BacklightP25Grp == true)
                {
					pChannelData.Add("TRUE");
                }
                else
                {	
					pChannelData.Add("FALSE");
                }
                if (p25GroupObj.ScanListMember == true)
                {
	                pChannelData.Add("TRUE");	
                }
                else
                {	
					pChannelData.Add("FALSE");
                }			
                if(p25GroupObj.SubGroupOfMG == true)
                {
	                pChannelData.Add("TRUE");	
                }
                else
                {		
					pChannelData.Add("FALSE");
                }
				// Channel strapping is exported as the enum value's description text rather than
				// its name.
				pChannelData.Add(CommonFunctionalities.GetDescriptionFromEnumValue(p25GroupObj.SelectedChannelStrapping));
				pChannelData.Add(p25GroupObj.EnableMandown ? "TRUE" : "FALSE");
                // The last cell is the group's four-digit Order, for example "0007".
                pChannelData.Add(Convert.ToString(p25GroupObj.Order));
                bReturn = true;
            }
			return bReturn;
		}

		//
		/// <summary>
		/// Get the P25Group Collection
		/// </summary>
		/// <returns>P25GroupModel Collection</returns>
		//
		public override ObservableCollection<Object> GetChannelsList()
		{
			// Rebuilds the wrappers from the model on each call, so wrappers handed out earlier
			// are no longer in P25Groups; the clear and each add raise CollectionChanged.
			P25Groups.Clear();
            foreach (P25GroupModel p25 in CurrentP25GroupSetModel.ListOfChannelOrGroup)
            {
                P25Groups.Add(new P25Group(p25));
            }

		return P25Groups;
		}

		//
		/// <summary>
		/// Get the Selected P25Group channels
		/// </summary>
		/// <returns>Selected P25Group Collection</returns>
		//
		public override ObservableCollection<Object> GetSelectedChannelsList()
		{
			// Returns the live selection collection, so whatever a caller adds to it becomes the
			// input of RemoveGroups or DuplicateGroups.
			return SelectedP25Groups;
		}

		//
		/// <summary>
		/// Using for Grid View
		/// </summary>
		//
		public virtual System.Object AddData()
		{
			// The count is taken first because AddGroup may add nothing, when IsGlobalSetModified
			// refuses or the group limit is reached.
			int countBefore = P25Groups.Count;
			AddGroup();
			int grpCount = P25Groups.Count;
			ItemsCount = grpCount.ToString();
			// Returns the group just added, or null when the add was refused.
			return P25Groups.Count == countBefore ? null : P25Groups[P25Groups.Count - 1];
		}

		//
		/// <summary>
		/// Complete the Import Process
		/// </summary>
		//
		public virtual void CompleteImport(Object data)
		{
			// data must be a PersonalityViewModel; the groups of the first P25 group set of that
			// imported personality are staged in SelectedP25Groups and copied into this set by
			// DuplicateGroups(true).
			foreach (Object p25obj in ((PersonalityViewModel)(data)).p25GroupSetGridViewModel.P25GroupSets[0].P25Groups)
			{
				SelectedP25Groups.Add((P25Group)(p25obj));
			}
			// Copying reads the imported wrappers' models, so the source set is disposed only
			// after this call.
			DuplicateGroups(true);
			int grpCount = P25Groups.Count;
			ItemsCount = grpCount.ToString();
			if(((PersonalityViewModel)(data)).p25GroupSetGridViewModel.P25GroupSets[0]!=null)
	        ((PersonalityViewModel)(data)).p25GroupSetGridViewModel.P25GroupSets[0].Dispose();
			// Clearing the staged selection leaves no imported wrapper as input for a later delete
			// or duplicate.
			SelectedP25Groups.Clear();
		}
	
		//
		/// <summary>
		/// Run the business rule. this is calling from global set page to run all the 
        /// group business rules at once.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public void RunGlobalSetBussinessRules()
		{
		    // Lets the global set page trigger the private RunBusinessRule pass.
		    RunBusinessRule();
		}
	#region Methods

		//
		/// <summary>
		/// Adds a new group. Create a new group
		/// </summary>
		//
		public void AddGroup()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "AddGroup()");

			// Every edit waits on IsGlobalSetModified(); when it returns false nothing is added
			// and no message is shown.
			if (IsGlobalSetModified())
			{
				// At the limit (1024 or 1250 depending on the radio) the limit text is set instead
				// of adding a group.
				if(_p25Groups.Count < MaxGroups)
				{
					// AddChannel creates the model entry in this set; InsertGroup treats the entry
					// it creates as the last one of ListOfChannelOrGroup.
					P25GroupModel p25 = CurrentPersonalityModel.AddChannel<P25GroupModel>(CurrentP25GroupSetModel);
					p25.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
					P25Group tempP25Group = new P25Group(p25);
					tempP25Group.BaseSet = BaseSet;
					tempP25Group.ChannelName = string.Empty;
				    // The duplicate-ID check is attached per wrapper, so wrappers created by add,
				    // insert or duplicate report clashing group IDs to this set.
				    tempP25Group.IsGroupIdPresent += IsGroupIdPresent;
					// The new group is numbered one past the current count: with 7 groups it gets
					// "0008". For an empty set both branches give "0001".
					if (_p25Groups.Count > 0)
						tempP25Group.Order = (_p25Groups.Count + 1).ToString("0000");
					else
						tempP25Group.Order = "0001";
					_p25Groups.Add(tempP25Group);
					Logger.Info(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "AddGroup()", "P25Group option", tempP25Group.Order, "is added");
					NotifyOfPropertyChange("IsGroupsCountReached");
					// Selecting the new group runs ValidateGroupOptionButtons, which sets the
					// button states for the last row.
					SelectedP25Group = tempP25Group;
					// The new group needs its subgroup and scan enabling set from the current
					// multi group.
					ControlIsEnableSubGroupOfMG();
				} else
				{
					IsItemsCountExceeded = true;
					// The number in the message matches MaxGroups: 1024 where
					// IsGroupCntSupportedRadio holds, otherwise 1250.
					int allowedGroups = !IsGroupCntSupportedRadio ? 1250 : 1024;
					ItemsCountExceededMsg = string.Format(Translate.Translate("GroupsLimit").ToString(),allowedGroups);
				}
 				
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "AddGroup()");
			}
		}

		//
		/// <summary>
		/// Removes an existing group(s) from overall list.
		/// </summary>
		//
		public void RemoveGroup()
		{
			if (CommonFunctionalities.PersTimeLoggingEnable)
				  Logger.Log(RPMLogType.PersTimeLog, "P25Group delete start time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroup()");

			if (IsGlobalSetModified())
			{
				// Removes only SelectedP25Group; removing a multi-selection is done by
				// RemoveGroups.
				if (SelectedP25Group != null && _p25Groups.Count > 0)
				{
					// The index is taken before removal so the next selection can land on the row
					// that moves into the freed slot.
					int selectIndex = _p25Groups.IndexOf(SelectedP25Group);
					// The model entry goes first, then the wrapper, so both lists stay the same
					// length.
					CurrentPersonalityModel.RemoveChannel<P25GroupModel>(CurrentP25GroupSetModel, SelectedP25Group.CurrentP25GroupModel);
                    P25Group selectedObj = SelectedP25Group;
                    _p25Groups.Remove(selectedObj);
					Logger.Info(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroup()", "P25 group option ", selectedObj.Order, "is removed");
					// Publishing lets each listening set re-apply its role selections through
					// Handle(P25GrpSetEvent) now that a group is gone; the wrapper is disposed
					// only afterwards.
					_eventAggregator.Publish(new P25GrpSetEvent(selectedObj));
					selectedObj?.Dispose();
					
					// Clamps the index for the shorter list: -1 becomes 0, and an index equal to
					// the new count moves back one. Removing row 4 of 5 leaves 4 rows, so 4
					// becomes 3.
					selectIndex = selectIndex < 0 ? 0 : (selectIndex == _p25Groups.Count ? selectIndex -= 1 : selectIndex);
					if (P25Groups.Count > 0)
					{
						if (P25Groups.Count > selectIndex)
						{
							SelectedP25Group = P25Groups[selectIndex] as P25Group;
						}
						else
						{
							SelectedP25Group = P25Groups[P25Groups.Count - 1] as P25Group;
						}
					}
					NotifyOfPropertyChange("IsGroupsCountReached");
					// The final choice keeps the index when it is above 0 and still in range,
					// falls back to the first row otherwise, and clears the selection when the set
					// is empty. Removing row 2 of 5 selects the group that moved to row 2.
					if (_p25Groups.Count > selectIndex && selectIndex > 0)
						SelectedP25Group = _p25Groups[selectIndex] as P25Group;
					else if ( _p25Groups.Count > 0 )
						SelectedP25Group = _p25Groups[0] as P25Group;
					else
						SelectedP25Group = null;
					NotifyOfPropertyChange("P25GroupsNames");
					NotifyOfPropertyChange("P25Priority2GroupsNames");
                    SetExceededGroupError();
					RaisePropertyChanged("IsGroupCountReached");
					// With isfromRemove set, ResetOrder renumbers the remaining groups and
					// rebuilds the priority names that contain those numbers.
					isfromRemove = true;
					ResetOrder();
					isfromRemove = false;
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
              		Logger.Log(RPMLogType.PersTimeLog, "P25Group delete end time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroup()");
			}
		}

		//
		/// <summary>
		/// Removes an existing group(s) from overall list.
		/// </summary>
		//
		public void RemoveGroups()
		{
			if (CommonFunctionalities.PersTimeLoggingEnable)
          		Logger.Log(RPMLogType.PersTimeLog, "P25Groups delete start time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroups()");
			if (IsGlobalSetModified())
			{
				// Each selected group is removed from the model and from the wrapper list in turn,
				// under a progress bar.
				if (SelectedP25Groups != null && SelectedP25Groups.Count > 0)
				{
					int selectIndex;
                 	ProgressBar.ShowProgressBar("Deleting Selected Group(s)");
					foreach (P25Group deleteObj in SelectedP25Groups)
					{
						CurrentPersonalityModel.RemoveChannel<P25GroupModel>(CurrentP25GroupSetModel, deleteObj.CurrentP25GroupModel);
	                    // The index is read from the current selection before each removal, and
	                    // after it the selection moves to that index, or to the last row when the
	                    // list has become shorter.
	                    selectIndex = _p25Groups.IndexOf(SelectedP25Group);
	                    _p25Groups.Remove(deleteObj);
						Logger.Info(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroups()", "P25Group option", deleteObj.Order, "is removed");
						var p25GrpObj = deleteObj;
						p25GrpObj?.Dispose();
						
						selectIndex = selectIndex < 0 ? 0 : selectIndex;
						if (P25Groups.Count > 0)
						{
							if (P25Groups.Count > selectIndex && P25Groups.Count>0)
							{
								SelectedP25Group = P25Groups[selectIndex] as P25Group;
							}
							else
							{
								SelectedP25Group = P25Groups[P25Groups.Count - 1] as P25Group;
							}
						}
					}
					ProgressBar.StopProgressbar();
					NotifyOfPropertyChange("IsGroupsCountReached");
					NotifyOfPropertyChange("P25GroupsNames");
					NotifyOfPropertyChange("P25Priority2GroupsNames");
                    SetExceededGroupError();
					// A single ResetOrder after the loop renumbers all survivors: removing rows 2
					// and 3 of 6 leaves orders "0001" to "0004".
					isfromRemove = true;
					ResetOrder();
					isfromRemove = false;
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
              		Logger.Log(RPMLogType.PersTimeLog, "P25Groups delete end time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RemoveGroups()");
			}
		}
		//
		/// <summary>
		/// Duplicate an existing group(s).
		/// </summary>
		//
		public void DuplicateGroup()
		{
			if (CommonFunctionalities.PersTimeLoggingEnable)
          		Logger.Log(RPMLogType.PersTimeLog, "P25Group duplicate start time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroup()");

			if (IsGlobalSetModified())
			{
				if (SelectedP25Group != null && _p25Groups.Count > 0)
				{
					// The two tests agree: a set holding MaxGroups - 1 groups may take one more
					// copy, reaching the limit exactly.
					if (_p25Groups.Count < MaxGroups && (_p25Groups.Count + 1) <= MaxGroups)
					{
						// The personality model makes the model copy, with ImportInitiated passed
						// along.
						P25GroupModel p25 = CurrentPersonalityModel.DuplicateChannel<P25GroupModel>(CurrentP25GroupSetModel, SelectedP25Group.CurrentP25GroupModel, ImportViewModel.ImportInitiated) as P25GroupModel;
	                    // The copy gets the personality's event aggregator and the shared voice
	                    // announcement utility before a wrapper is built on it.
	                    p25.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
	                    p25.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
	                    P25Group dupP25Group = new P25Group(p25);
						dupP25Group.BaseSet = BaseSet;
	                    dupP25Group.IsGroupIdPresent += IsGroupIdPresent;
	                    // The copy is appended with the next number, for example "0011" in a set
	                    // of 10; ResetOrder is not called here.
	                    dupP25Group.Order = _p25Groups.Count > 0 ? (_p25Groups.Count + 1).ToString("0000") : "0001";
                            _p25Groups.Add(dupP25Group);
						Logger.Debug(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroup()", "P25 group option", dupP25Group.Order, "is created by duplicate");
						RaisePropertyChanged("IsGroupsCountReached");
						NotifyOfPropertyChange("P25GroupsNames");
						NotifyOfPropertyChange("P25Priority2GroupsNames");
						NotifyOfPropertyChange("P25GroupModelList");
						ControlIsEnableSubGroupOfMG();
						// The duplicate becomes the selection, which refreshes the button states.
						SelectedP25Group = _p25Groups[_p25Groups.Count - 1] as P25Group;
					}
					else
					{
						RPMMessageBox.Show(Translate.Translate("TryToEcdGroupLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
						Logger.Debug(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroup()", "Exceed the limit: MaxGroups");
						Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroup()");
						// Returning here skips the end-time log and the trace exit below.
						return;
					}
				}
				if (CommonFunctionalities.PersTimeLoggingEnable)
					Logger.Log(RPMLogType.PersTimeLog, "P25Group duplicate end time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroup()");
			}

		}

		//
		/// <summary>
		/// Duplicates an existing group(s).
		/// </summary>
		//
		public void DuplicateGroups(bool bImportOperation)
		{
			if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
          		Logger.Log(RPMLogType.PersTimeLog, "P25Groups duplicate start time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");

			if (IsGlobalSetModified())
			{
				if (SelectedP25Groups != null && SelectedP25Groups.Count > 0)
				{
					// The whole batch is refused when it would not fit: with MaxGroups 1250, 1240
					// groups and 12 selected, 1252 exceeds 1250 and nothing is copied.
					if (_p25Groups.Count >= MaxGroups || (_p25Groups.Count + SelectedP25Groups.Count) > MaxGroups)
					{
                        // The refusal text depends on the radio: one text where
                        // IsGroupCntSupportedRadio holds, one for XL-type radios and the two IDs
                        // compared below, and a general one for any other radio.
                        if (IsGroupCntSupportedRadio)
                        {
                            RPMMessageBox.Show(Translate.Translate("TryToEcdGrpLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
							Logger.TraceExitMethod(Logger.ScreenType.General, "P25GroupSet", "ResetOrder()");
                            return;
                        }
                        if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
						  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PNX320NX750)
						  || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75))
                        {
                            RPMMessageBox.Show(Translate.Translate("TryToEcdGroupforXGRadios").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
							Logger.TraceExitMethod(Logger.ScreenType.General, "P25GroupSet", "ResetOrder()");
                            return;
                        }
                        RPMMessageBox.Show(Translate.Translate("TryToEcdGroupLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");
                        return;
                    }
					
					try
					{
						// bImportOperation only changes the progress bar text; CompleteImport
						// passes true.
						if (bImportOperation)
							ProgressBar.ShowProgressBar("Importing Group(s)");
						else
							ProgressBar.ShowProgressBar("Duplicating Selected Group(s)");
						foreach (Object obj in SelectedP25Groups)
						{
							P25Group p25GrpObj = (P25Group)obj;
							// Copies follow the order of SelectedP25Groups and each is numbered
							// one past the current count, so three copies into a set of 5 get
							// "0006", "0007" and "0008".
							ChildDataElementModel chidEleObj = CurrentPersonalityModel.DuplicateChannel<P25GroupModel>(CurrentP25GroupSetModel, p25GrpObj.CurrentP25GroupModel, ImportViewModel.ImportInitiated);
							P25GroupModel childModel = chidEleObj as P25GroupModel;
							childModel.SetEventAggregator = CurrentPersonalityModel.PersonalityEventAggregator;
							childModel.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
							P25Group dupP25Group = new P25Group(childModel);
							dupP25Group.IsGroupIdPresent += IsGroupIdPresent;
							if (_p25Groups.Count > 0)
								dupP25Group.Order = (_p25Groups.Count + 1).ToString("0000");
							else
								dupP25Group.Order = "0001";
                            _p25Groups.Add(dupP25Group);
							NotifyOfPropertyChange("IsGroupsCountReached");
							Logger.Info(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()", "P25 groups option", dupP25Group.Order, " is created by duplicate");						
						}						
						ProgressBar.StopProgressbar();
					}
					catch (Exception)
					{
						// A failure is logged and rethrown to the caller; copies already added
						// stay in the set.
						Logger.Error(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()", "throw Exception");
						Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");
						throw;
					}
					// Runs once after all copies, so each copy gets its subgroup enabling from the
					// current multi group.
					ControlIsEnableSubGroupOfMG();
				}
				// The name lists are re-announced even when nothing was selected.
				NotifyOfPropertyChange("P25GroupsNames");
				NotifyOfPropertyChange("P25Priority2GroupsNames");
				if (CommonFunctionalities.PersTimeLoggingEnable && !ImportViewModel.ImportInitiated)
          		Logger.Log(RPMLogType.PersTimeLog, "P25Group duplicate end time : ", DateTime.Now.ToString("HH:mm:ss.fff",CultureInfo.InvariantCulture));
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");
			}
		}

		//
		/// <summary>
		/// Duplicates an existing group(s).
		/// </summary>
		//
		public void DuplicateGroups()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");
			// Entry point for user duplication; the import path calls the bool overload directly
			// with true.
			DuplicateGroups(false);
			NotifyOfPropertyChange("P25GroupsNames");
			NotifyOfPropertyChange("P25Priority2GroupsNames");
			NotifyOfPropertyChange("IsGroupsCountReached");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DuplicateGroups()");
		}

		//
		/// <summary>
		/// Moves selected existing group higher by one position or level.
		/// </summary>
		//
		public void MoveUpGroup()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "MoveUpGroup()");
			if (IsGlobalSetModified())
			{
				if (SelectedP25Group != null)
				{
					// A selection not found in the list gives -1 and fails the i > 0 test, so
					// nothing moves.
					int i = _p25Groups.IndexOf(SelectedP25Group);
                  
					if (i > 0)
					{
						int IndexTomove = i - 1;
						_p25Groups.Move(i, IndexTomove);
						// The same move on the model list keeps both lists aligned index for
						// index.
						CurrentP25GroupSetModel.ListOfChannelOrGroup.Move(i, IndexTomove);
						// Renumbering swaps the two Order values, e.g. the group at index 3 goes
						// from "0004" to "0003", and isfromRemove makes ResetOrder rebuild the
						// priority names that contain them.
						isfromRemove = true;
						ResetOrder();
                        isfromRemove = false;
						// The selection is the same object at a new position, so the up and down
						// buttons are recomputed.
						ValidateGroupOptionButtons();
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "MoveUpGroup()");
			}
		}

		//
		/// <summary>
		/// Moves selected existing group lower by one position or level.
		/// </summary>
		//
		public void MoveDownGroup()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "MoveDownGroup()");
			if (IsGlobalSetModified())
			{
				if (SelectedP25Group != null)
				{
					int i = _p25Groups.IndexOf(SelectedP25Group);
					// The last row cannot move down; any other row swaps, in both lists, with the
					// row after it.
					if (i < _p25Groups.Count - 1)
					{
						int IndexTomove = i + 1;
						_p25Groups.Move(i, IndexTomove);
						CurrentP25GroupSetModel.ListOfChannelOrGroup.Move(i, IndexTomove);
                        isfromRemove = true;
						ResetOrder();
                        isfromRemove = false;
						ValidateGroupOptionButtons();
					}
				}
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "MoveDownGroup()");
			}
		}

		//
		/// <summary>
		/// Inserts new group at a specified location.
		/// </summary>
		//
		public void InsertGroup()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "InsertGroup()");
			if (IsGlobalSetModified())
			{
				P25Group tempP25Group = null;

				// Insertion needs a selected group in a non-empty set below MaxGroups; otherwise
				// the limit message is shown.
				if (_p25Groups.Count < MaxGroups && SelectedP25Group != null && _p25Groups.Count > 0)
				{
					P25GroupModel p25 = CurrentPersonalityModel.AddChannel<P25GroupModel>(CurrentP25GroupSetModel);
					p25.VoiceAnnunciationUtility = VoiceAnnunciationUtility.Instance;
					tempP25Group = new P25Group(p25);
					tempP25Group.BaseSet = BaseSet;
					tempP25Group.IsGroupIdPresent+=IsGroupIdPresent;
					// This provisional number, one past the count, is replaced by ResetOrder at
					// the end once the group sits at its final index.
					if (_p25Groups.Count > 0)
						tempP25Group.Order = (_p25Groups.Count + 1).ToString("0000");
					else
						tempP25Group.Order = "0001";

                    // Positions of all multi-selected rows, used by the grid view.
                    List<int> selectedIndex = new List<int>();
					int GroupAtLocation;


                    foreach (object o in SelectedP25Groups)
					{
                        selectedIndex.Add(_p25Groups.IndexOf(o));
					}
					if (PersonalityDistributor._currentPersViewModel.p25GroupSetDetailedPageViewModel.ShowListView == false)
                    {
                        // In grid view the group goes above the topmost selected row: rows 5, 2
                        // and 7 sort to 2, so it lands at index 2. SelectedP25Groups must not be
                        // empty here, or selectedIndex[0] throws.
                        selectedIndex.Sort();
                        GroupAtLocation = selectedIndex[0];
                    }
                    else
                    {
						////For List view InsertGroup operation further group item will be inserted BEFORE the SelectedP25Group so that no need to rearrange the group list,
						////But grid view group item is created at SelectedP25Group Indext and above items are shifted down.
                        GroupAtLocation = _p25Groups.IndexOf(SelectedP25Group);
                    }
					
					// The inserted group starts with group ID "0", with transmit, receive, calls,
					// scan list member, alert tones and backlight on, no multi-group membership,
					// and "Use System" encryption.
					tempP25Group.GroupId = "0";
					tempP25Group.Transmit = true;
					tempP25Group.Receive = true;
					tempP25Group.Calls = true;
					tempP25Group.ScanListMember = true;
					tempP25Group.AlertTonesP25Grp = true;
					tempP25Group.BacklightP25Grp  = true;
					tempP25Group.SubGroupOfMG = false;
					tempP25Group.SelectedEncryptionType.Name = "Use System";

					// The new model entry is moved to the position of the inserted wrapper, so
					// the model and view lists keep the same order.
					CurrentP25GroupSetModel.ListOfChannelOrGroup.Move(CurrentP25GroupSetModel.ListOfChannelOrGroup.Count - 1, GroupAtLocation);
					// Rows from that index onward shift down by one: the row at index 2 moves to
					// 3.
					_p25Groups.Insert(GroupAtLocation, tempP25Group);
					Logger.Info(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "AddGroup()", "P25Group option", tempP25Group.Order, "is added");
					NotifyOfPropertyChange("IsGroupsCountReached");
					SelectedP25Group = tempP25Group;
					ControlIsEnableSubGroupOfMG();
				}
				else
				{
					RPMMessageBox.Show(Translate.Translate("TryToEcdGroupLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
					Logger.Debug(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "AddGroup()", "P25Group add is cancelled due to exceed the limit");
				}
                NotifyOfPropertyChange("P25GroupsNames");
                NotifyOfPropertyChange("P25Priority2GroupsNames");
				// Renumbers every row: inserting at index 2 of 5 gives the new group "0003", and
				// the former "0003" to "0005" become "0004" to "0006". isfromRemove stays false,
				// so the priority names are not rebuilt here.
				ResetOrder();
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "InsertGroup()");
			}
		}
		
		//
		/// <summary>
		/// Incrementally modifies the GroupId Increment by 1
		/// </summary>
		//
		public void IncrementGrpId()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IncrementGrpId()");
			if(SelectedP25Group != null)
			{
				int tempGrpId = 0;
				// The ID is parsed with Convert.ToInt32, so a null ID counts as 0 and non-numeric
				// text throws FormatException.
				tempGrpId = Convert.ToInt32(SelectedP25Group.GroupId) + 1;
				
				// Accepts 1 to 65535: 65534 becomes 65535, while 65535 would become 65536, so the
				// group ID message is shown and the ID stays unchanged.
				if( tempGrpId >= 1 && tempGrpId <= 65535)
				{
					SelectedP25Group.GroupId = tempGrpId.ToString();
				}else
				{
					RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(),"Radio Personality Manager 2",MessageBoxButton.OK);
				}
			}
			// Raised whether or not a group was selected or its ID changed.
			RaisePropertyChanged("GroupId");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IncrementGrpId()");
		}

		//
		/// <summary>
		/// Incrementally modifies the GroupId Decrement by 1
		/// </summary>
		//
		public void DecrementGrpId()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DecrementGrpId()");
			if(SelectedP25Group != null)
			{
				int tempGrpId = 0;
				tempGrpId = Convert.ToInt32(SelectedP25Group.GroupId) - 1;
				
				// Accepts 1 to 65534: 2 becomes 1, while 1 would become 0 and shows the message
				// instead; 65535 steps down to 65534.
				if(tempGrpId >= 1 && tempGrpId <= 65534)
				{
					SelectedP25Group.GroupId = tempGrpId.ToString();
				}else
				{
					RPMMessageBox.Show(Translate.Translate("GrpIdMsg").ToString(),"Radio Personality Manager 2",MessageBoxButton.OK);
				}
			}
			RaisePropertyChanged("GroupId");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "DecrementGrpId()");
		}
		
		//
		/// <summary>
		/// Resets the Order of Group IDs.
		/// </summary>
		//
		public void ResetOrder(bool dragandDropSupport = false)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ResetOrder()");
			try
			{
                P25Group tempP25 = null;
                // Each wrapper's Order is rebuilt from its list position plus one, in four digits:
                // index 0 gives "0001", index 11 gives "0012".
                foreach (Object eleGroup in _p25Groups)
                {
					tempP25 = (P25Group)eleGroup;
					if (tempP25 != null)
					{
						// IndexOf returns the first match, so the number follows the wrapper's
						// first position in the list.
						int index = _p25Groups.IndexOf(eleGroup) + 1;
						if (index > 0 || index < _p25Groups.Count)
						{
							tempP25.Order = (index).ToString("0000");
							// Each group is re-parented to this set during the pass.
							tempP25.ParentObject = this;

							//// We are not displaying the group ID error message if user changes in the list view. 
							//// In List view after drag and drop of any 2 group list items group Ids are get duplicated so 
							//// we have added this flag for surpress Error Msg. 
							tempP25._grpIDMsgFlag = false;
							// Re-assigning GroupId and KeyNumber re-runs their setter checks at
							// the new positions.
							tempP25.GroupId = tempP25.GroupId;
							tempP25.KeyNumber = tempP25.KeyNumber;
							tempP25._grpIDMsgFlag = true;
							// Self-assignment raises the ItemsCount notification; the getter
							// recounts the model.
							ItemsCount = ItemsCount;
						}
					}
				}
                // While a personality is opening, or after drag and drop, the model list is
                // rewritten slot by slot in the sequence OrderByListOfChannelOrGroup returns.
                if (PersonalityModel.IsPersOpenInprogress || dragandDropSupport)
                {
                    List<ChildDataElementModel> sortedList = _currentP25GroupSetModel.OrderByListOfChannelOrGroup();
                    int sortedIndex = 0;
                    foreach (ChildDataElementModel childModel in sortedList)
                    {
                        int _Index = sortedIndex++;
                        _currentP25GroupSetModel.ListOfChannelOrGroup[_Index] = childModel;
                    }

                }
                NotifyOfPropertyChange("P25GroupModelList");
                // Only removes, moves and drag and drop take this branch.
                if (isfromRemove || dragandDropSupport)
                {

                    // The priority 1 text is rebuilt as "Order  Name" with two spaces, which is
                    // the form the name setter splits on. It is written back whenever it differs
                    // from the stored name.
                    string p25GrpPriority1GroupData = "";
                    if (_currentP25GroupSetModel.SelectedPriority1Group != null && SelectedPriority1GroupName != null)
                    {
                        ChildDataElementModel priority1Group = _currentP25GroupSetModel.SelectedPriority1Group;
                        p25GrpPriority1GroupData = priority1Group.Order + "  " + priority1Group.Name;
                    }
                    // The priority 1 name list is re-announced before the name is written, so the
                    // picker has the new "Order  Name" entry to match.
                    NotifyOfPropertyChange("P25GroupsNames");
                    if (!string.IsNullOrEmpty(p25GrpPriority1GroupData) && SelectedPriority1GroupName != p25GrpPriority1GroupData)
                    {
                        SelectedPriority1GroupName = p25GrpPriority1GroupData;
                    }
                    // The null round trip re-raises the priority 2 data notification, and
                    // SelectedPriority2GroupName then rebuilds its "Order  Name" text from the
                    // renumbered model.
                    var p25GrpPriority2GroupData = SelectedPriority2GroupData;
                    SelectedPriority2GroupData = null;
                    SelectedPriority2GroupData = p25GrpPriority2GroupData;
                }
			}
			catch (Exception e)
			{
				// The error is logged with its stack trace and rethrown.
				Logger.Error(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ResetOrder()", e.StackTrace);
				Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ResetOrder()");
				throw;
			}
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ResetOrder()");
		}

		//
		/// <summary>
		/// This function is used to check Conventional Emergency/Home Group for AllP25 tabs Conventional Channels/
		/// Group Channels can be selected as an Emergency Channel or Group Channel when it is selected as Conventional
		/// Emergency System/Home System
		/// </summary>
		//
		public void ValidateConvEmerHomeChannel()
		{
            ConvHomeP25GroupSet convHomeP25GroupSetObj = new ConvHomeP25GroupSet();
            convHomeP25GroupSetObj._IsConvEmerHomeSys = IsConvEmerHomeSys;

            // During aggregator-driven validation only NotifyOfPropertyChange is used; a user
            // change goes through RaisePropertyChanged.
            if (_validationflag == true)
			{
				NotifyOfPropertyChange("IsConvEmerHomeSys");
			}
			else
			{
				RaisePropertyChanged("IsConvEmerHomeSys");
			}
			// EmergencyHomeGroup is re-announced after either path.
			NotifyOfPropertyChange("EmergencyHomeGroup");
		}

		//
		/// <summary>
		/// This function enables or disables the "Sub Group of MG" and scan options of each group
		/// depending on the selected Multi Group.
		/// </summary>
		//
		public void ControlIsEnableSubGroupOfMG()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ControlIsEnableSubGroupOfMG()");
			if (P25Groups != null && P25Groups.Count > 0)
			{
				foreach (P25Group p25 in _p25Groups)
				{
					// Three outcomes per group. With no multi group, scan stays enabled, the
					// subgroup option is disabled with the multi-group tooltip and any subgroup
					// mark is cleared; for a group other than the multi group both options are
					// enabled; for the multi group itself both are disabled, the same-group
					// tooltip shows and its subgroup mark is cleared.
					if (SelectedMultiGroupData == null)
					{
						// Each group's _validationflag is set only around the enable and tooltip
						// writes and is cleared before SubGroupOfMG changes.
						p25._validationflag = true;
						p25.IsEnableScan = true;
						p25.IsEnableSubGroupOfMG = false;
						p25.IsTooltipEnabledForMGInfo = true;
						p25.IsTooltipEnabledForSameGroup = false;
						p25._validationflag = false;
						if (p25.SubGroupOfMG)
							p25.SubGroupOfMG = false;
					}
					// The comparison is by reference between the stored model and each wrapper's
					// CurrentP25GroupModel, so a separate model object with the same name does not
					// count as the multi group.
					if (SelectedMultiGroupData != null && (P25GroupModel)SelectedMultiGroupData != p25.CurrentP25GroupModel)
					{
						p25._validationflag = true;
						p25.IsEnableSubGroupOfMG = true;
						p25.IsEnableScan = true;
						p25.IsTooltipEnabledForMGInfo = false;
						p25.IsTooltipEnabledForSameGroup = false;
						p25._validationflag = false;
					}
					else if (SelectedMultiGroupData != null && (P25GroupModel)SelectedMultiGroupData == p25.CurrentP25GroupModel)
					{
						p25._validationflag = true;
						p25.IsEnableSubGroupOfMG = false;
						p25.IsEnableScan = false;
						p25.IsTooltipEnabledForMGInfo = false;
						p25.IsTooltipEnabledForSameGroup = true;
						p25._validationflag = false;
						if (p25.SubGroupOfMG)
							p25.SubGroupOfMG = false;
					}
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "ControlIsEnableSubGroupOfMG()");
		}

		//
		/// <summary>
		/// Enable Disable and Visibility of Move Up and Down Buttons
		/// </summary>
		//
		public void ValidateGroupOptionButtons()
		{
			// With a selection: the first of several rows enables only Down, the last of several
			// enables only Up, a single row enables neither, and a middle row enables both.
			int SelectedIndex = _p25Groups.IndexOf(_selectedP25Group);
			if (SelectedIndex >= 0)
			{
				EnableDeleteButton = true;

				//// First Entry in the ObservableCollection
				if (SelectedIndex == 0 && _p25Groups.Count > 1)
				{
					EnableMoveUpButton = false;
					EnableMoveDownButton = true;
				}
				//// Last Entry in the ObservableCollection
				else if (SelectedIndex > 0 && SelectedIndex == _p25Groups.Count - 1)
				{
					EnableMoveUpButton = true;
					EnableMoveDownButton = false;
				}
				else
				{
					//// Single Entry or Middle Entry in the ObservableCollection
					if (_p25Groups.Count == 1)
					{
						EnableMoveUpButton = false;
						EnableMoveDownButton = false;
					}
					else
					{
						EnableMoveUpButton = true;
						EnableMoveDownButton = true;
					}
				}
				
				// IsGroupsCountReached is true while the set is below MaxGroups, so Create New and
				// Duplicate stay on until the limit; at 1024 of 1024 both go off.
				if (!IsGroupsCountReached)
				{
					EnableCreateNewButton = false;
					EnableDuplicateButton = false;
				}
				else
				{
					EnableCreateNewButton = true;
					EnableDuplicateButton = true;
				}
					
		}
			else
			{
				// Without a selection only Delete and Duplicate are turned off; the move and
				// Create New buttons keep their last state.
				EnableDeleteButton = false;
				EnableDuplicateButton = false;
			}
		}

	#endregion

	#region Properties
		
		//
		/// <summary>
		/// Property to indicate whether P25GroupSet Data InComplete
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				// Reports the element's HasError, not the cached _inComplete used for publishing.
				return CurrentElement.HasError;
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the  P25Group
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public P25Group SelectedP25Group
		{
			get
			{
				return _selectedP25Group;
			}
			set
			{
				_selectedP25Group = value;
				// Every assignment, even of the same group, recomputes the button states.
				ValidateGroupOptionButtons();
				NotifyOfPropertyChange("SelectedP25Group");
			}
		}

		//
		/// <summary>
		/// Property to get or set the Selected P25 Group Collection.
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedP25Groups
		{
			get
			{
				return _selectedP25Groups;
			}
			set
			{
				_selectedP25Groups = value;
				// Replacing the collection changes what GetSelectedChannelsList returns.
				RaisePropertyChanged("SelectedP25Groups");
			}
		}

		//
		/// <summary>
		/// Raise the error for destination change
		/// </summary>
		/// <param name="propname">Destination type</param>
		//
		public void RaiseErrorsChangedChild(String propname)
		{
			Dictionary<String,String> errors = _errors;
			// Publishes this set only when the error state flips: with _inComplete false and two
			// errors it becomes true and publishes once; further errors do not publish again.
			if ((((_inComplete) ? 1 : 0) != ((null != errors && errors.Count > 0) ? 1 : 0)))
			{
				errors = _errors;
				_inComplete = (null != errors && errors.Count > 0);
				_eventAggregator.Publish(this);
			}
			// InComplete is raised on every call, flip or not.
			RaisePropertyChanged("InComplete");
		}

        
		//
		/// <summary>
		/// Property to get or set the ItemsCount
		/// </summary>
		//
		[DefaultValue("0")]
		public string ItemsCount
		{
			get
			{
				// The getter always recounts the model list, so the stored string lasts only until
				// the next read; "ItemsCount = ItemsCount" is used elsewhere just to raise the
				// notification.
				_itemsCount = CurrentP25GroupSetModel.ListOfChannelOrGroup.Count.ToString();
				return _itemsCount;
			}
			set
			{
				_itemsCount = value;
				RaisePropertyChanged("ItemsCount");
			}
		}
		
		//
		/// <summary>
		/// Property to get and set Create New Button Enable/Disable
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsCreateEnable
		{
			get
			{
				bool result = false;
				// The result is true only when IsSupportedRadioType is true.
				if (IsSupportedRadioType)
					result = true;
				else
					result = (IsGroupsCountReached) ? false : result;
				return result;
			}
		}

		//
		/// <summary>
		/// Property to get the IsDataItemCountReached
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsGroupsCountReached
		{
			get
			{

				// True means room is left: with MaxGroups 1250, 1249 groups gives true and 1250
				// gives false.
				if ((P25Groups != null && P25Groups.Count >= MaxGroups) )
					return false;
				else
					return true;


			}
		}

		//
		/// <summary>
		/// Property to get or set the AnnounceGroupID
		/// </summary>
		//
		[DefaultValue(0)]
		public int AnnounceGroupID
		{
			get
			{
				return CurrentP25GroupSetModel.AnnounceGroupID;
			}
			set
			{
				// Written and announced only when IsGlobalSetModified accepts the old and new
				// values; the value lives only in the model.
				if (IsGlobalSetModified(CurrentP25GroupSetModel.AnnounceGroupID, value))
				{
					CurrentP25GroupSetModel.AnnounceGroupID = value;
					RaisePropertyChanged("AnnounceGroupID");
				}
			}
		}
          
		//
		/// <summary>
		/// Property to get or set the SystemIdHex
		/// </summary>
		//
		[DefaultValue("0")]
		public string SystemIdHex
		{
			get
            {
	            // Returns the bare hex cached by the SystemIDHexBase setter.
	            return _systemIdHexBase;
			}
			set
			{
				// Null or empty values are ignored, so this setter cannot clear the system ID.
				if (!string.IsNullOrEmpty(value))
				    SystemIDHexBase = value;
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the SystemId
		/// </summary>
		//
		[DefaultValue("0")]
		public string SystemId
		{
			get
			{
				// Always the model's bare hex; a value set through this property is overwritten on
				// the next read.
				string systemIdHex = CurrentP25GroupSetModel.SystemIDHexBase;

				_systemId = systemIdHex;
				return systemIdHex;
			}
			set
			{
				_systemId = value;
				NotifyOfPropertyChange("SystemId");
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the SystemIDHexBase
		/// </summary>
		//
		[DefaultValue("")]
		public string SystemIDHexBase
		{
			get
			{
                uint resultNum = 0;

                // Bare hex in the model is shown as "0x", uppercase hex, a slash and the decimal
                // value: "1a3" reads as "0x1A3/419" and "fff" as "0xFFF/4095". Text already
                // containing "/" or not valid hex is returned unchanged.
                if (!CurrentP25GroupSetModel.SystemIDHexBase.Contains("/") && uint.TryParse(CurrentP25GroupSetModel.SystemIDHexBase, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentUICulture, out resultNum))
                {
                     return string.Format("0x{0}/{1}", CurrentP25GroupSetModel.SystemIDHexBase.ToUpper(), resultNum);
                }
                return CurrentP25GroupSetModel.SystemIDHexBase;
			}
			set
			{
                if (IsGlobalSetModified(CurrentP25GroupSetModel.SystemIDHexBase, value))
				{
                    // A cleared field is stored as "0".
                    if (String.IsNullOrEmpty(value))
                        value = "0";

                    if (null != value && value.Contains("/"))
                    {
                        // Turns the display form back into bare hex: "0x1A3/419" splits on "/" to
                        // "0x1A3", then takes the part after its "x", "1A3". Without an "x" the
                        // part before the "/" is kept whole.
                        value = value.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries)[0];
                        value = value.Substring(value.IndexOf('x') + 1);
                    }

                    // Both the local cache and the model receive the bare hex.
                    _systemIdHexBase = value;
                    CurrentP25GroupSetModel.SystemIDHexBase = value;
					RaisePropertyChanged("SystemIDHexBase");
				}
			}
		}
		
		//
		/// <summary>
		/// Property to get the data of SelectedEmergencyHomeGroup
		/// </summary>
		//
		public P25Group SelectedEmergencyHomeGroup
        {
            get
            {
                return _selectedEmergencyHomeGroup;
            }

            set
            {
				// The value is stored once IsGlobalSetModified accepts the change. A group that is not in this set, or has no name,
				// still becomes the view selection, but the model's emergency home group is
				// cleared.
				if(IsGlobalSetModified(_selectedEmergencyHomeGroup, value))
				{
				  	_selectedEmergencyHomeGroup = value;
					if (value != null)
					{
						CurrentP25GroupSetModel.SelectedEmergencyHomeGroup = value.CurrentP25GroupModel;
						if (_p25Groups != null)
						{
							if (!_p25Groups.Contains(value) || string.IsNullOrEmpty(value.ChannelName))
							{
								CurrentP25GroupSetModel.SelectedEmergencyHomeGroup = null;
							}
						}
					}
					// Re-validation passes use NotifyOfPropertyChange; user edits use
					// RaisePropertyChanged.
					if (_validationflag == true)
					{
						NotifyOfPropertyChange("SelectedEmergencyHomeGroup");
					}
					else
					{
						RaisePropertyChanged("SelectedEmergencyHomeGroup");
					}
					NotifyOfPropertyChange("EmergencyHomeGroup");
				}
            }
        }
      
		//
		/// <summary>
		/// Property to get the data of SelectedPriority1Group
		/// </summary>
		//
		public P25Group SelectedPriority1Group
        {
            get
            {
                return _selectedPriority1Group;
            }
            set
			{
				if(IsGlobalSetModified(_selectedPriority1Group, value))
				{
				  	_selectedPriority1Group = value;
					if (value != null)
					{
						// The model is written first; the view field is then dropped again if the
						// group is not in this non-empty set, while the model keeps the reference.
						CurrentP25GroupSetModel.SelectedPriority1Group = value.CurrentP25GroupModel;
						if (_p25Groups != null && _p25Groups.Count > 0)
						{
							if (!_p25Groups.Contains(value))
							{
								_selectedPriority1Group = null;
							}
						}
					}		
                    
	                // Operator precedence groups this as (ImportInitiated and a priority 1 group)
	                // or (no stored name and a priority 1 group). When it holds, the group is
	                // looked up by name in the model list.
	                if(ImportViewModel.ImportInitiated && _selectedPriority1Group!=null || (SelectedPriority1GroupName==null && _selectedPriority1Group!=null))
	                {
		                	// The model is found by the second space-separated word of
		                	// ChannelName, or by the whole name when it has no space: "0003 Fire"
		                	// looks up "Fire", "Fire" looks up "Fire", and "Fire Team A" looks up
		                	// "Team".
		                	if(!string.IsNullOrEmpty(value.ChannelName))
			                {
				                string[] grpNameParts;
				                string tempString = string.Empty;
				                grpNameParts = value.ChannelName.Split(' ');
				                int subLength = grpNameParts.Length;
				                if (subLength == 1)
				                {
				                	tempString = grpNameParts[0];
				                }
				                else
				                {
				                	tempString = grpNameParts[1];
				                }
				                if (subLength > 0)
				                {
				                foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
				                {
				                	if (childModel.Name == tempString)
				                	{
				                		SelectedPriority1GroupData = childModel;
				                		break;
				                	}
				                }
				                }
			                }                  		
				  	}
	                // FireRaisePropertyChange picks the notification kind for the group itself;
	                // Priority1Group is re-announced in either case.
	                if (FireRaisePropertyChange)
			                RaisePropertyChanged("SelectedPriority1Group");
			        else
				        NotifyOfPropertyChange("SelectedPriority1Group");
					NotifyOfPropertyChange("Priority1Group");
				}
			}
	    }

		//
		/// <summary>
		/// Property to get the SelectedPriority1GroupName
		/// </summary>
		//
		[DefaultValue("")]
		public string SelectedPriority1GroupName
        {
            get
            {
                // Mirrors the model; a missing name reads as an empty string.
                if (CurrentP25GroupSetModel.SelectedPriority1GroupName != null)
                    _selectedPriority1GroupName = CurrentP25GroupSetModel.SelectedPriority1GroupName;
                else
                   _selectedPriority1GroupName = string.Empty;
                  return _selectedPriority1GroupName;
            }

            set
            {
                // An empty string is turned into null, so the model never stores an empty name.
                if (value == "")
                    value = null;
                if (IsGlobalSetModified(CurrentP25GroupSetModel.SelectedPriority1GroupName, value))
                {
                    _selectedPriority1GroupName = value;
                    CurrentP25GroupSetModel.SelectedPriority1GroupName = value;

			        // The outgoing group loses its priority scan flag unless it is also the
			        // priority 2 group, which still needs it.
			        if(_selectedPriority1Group!=null && _selectedPriority1Group != _selectedPriority2Group)
			         _selectedPriority1Group. IsScanMemberEnableBasedonPrority = false;
			        //// If the priority 1 group is set as Nothing/Home ("Selected"), the priority 1 group
			        //// reference is cleared so that the group records are not affected.
			        if (value != "Selected" && value != null)
			        {
				        string[] grpSplit;
				        string localPrio1Group = "";
				        // The text before the two spaces is the Order: "0003  Fire" selects the
				        // wrapper whose Order is "0003". If no wrapper has that Order, the
				        // previous group stays selected.
				        grpSplit = value.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);
				        if(grpSplit.Length>0)
				        {
				        	localPrio1Group = grpSplit[0];
				        }
				        foreach (Object p25Grp in P25Groups)
				        {
				        	if(((P25Group)(p25Grp)).Order==localPrio1Group)
				        	{
				        		_selectedPriority1Group = (P25Group)(p25Grp);
				        		break;
				        	}
				        }
				     }
			        else
			        {                  
				    	// "Selected" and null clear both the wrapper and the model reference; the
				    	// "Selected" text itself stays stored as the name.
				    	_selectedPriority1Group = null;
				        SelectedPriority1GroupData = null;
				    }
				    // The newly chosen group gets the priority scan flag.
				    if(_selectedPriority1Group!=null)
					    _selectedPriority1Group.IsScanMemberEnableBasedonPrority = true;
			        // Re-assigning the group runs its setter, which writes the model reference;
			        // this step is skipped during import.
			        if(!ImportViewModel.ImportInitiated)
			        	SelectedPriority1Group = SelectedPriority1Group;
	                NotifyOfPropertyChange("SelectedPriority1GroupName");
                }
            }
        }
        
		//
		/// <summary>
		/// Property to get the data of SelectedPriority2Group
		/// </summary>
		//
		public P25Group SelectedPriority2Group
        {
            get
            {
                return _selectedPriority2Group;
            }
            set
			{
				if(IsGlobalSetModified(_selectedPriority2Group, value))
				{
				  	_selectedPriority2Group = value;
					if (value != null)
					{
						// As with priority 1, the model is written first and the view field is
						// dropped if the group is outside this non-empty set.
						CurrentP25GroupSetModel.SelectedPriority2Group = value.CurrentP25GroupModel;
						if (_p25Groups != null && _p25Groups.Count > 0)
				        {
							if (!_p25Groups.Contains(value))
							{
								_selectedPriority2Group = null;
							}
						}
					}
	                if(ImportViewModel.ImportInitiated && _selectedPriority2Group!=null || (SelectedPriority2GroupName==null && _selectedPriority2Group!=null))
	                {
		                if(!string.IsNullOrEmpty(value.ChannelName))
			                {
				                string[] grpNameParts;
				                string tempString = string.Empty;
				                grpNameParts = value.ChannelName.Split(' ');
				                int subLength = grpNameParts.Length;
				                if (subLength == 1)
				                {
				                	tempString = grpNameParts[0];
				                }
				                else
				                {
				                	tempString = grpNameParts[1];
				                }
				                if (subLength > 0)
				                {
				                foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
				                {
				                	if (childModel.Name == tempString)
				                	{
				                		SelectedPriority2GroupData = childModel;
				                		break;
				                	}
				                }
				                }
			                }	                  		
				  	}
					// Unlike priority 1, RaisePropertyChanged is always used here.
					RaisePropertyChanged("SelectedPriority2Group");
					NotifyOfPropertyChange("Priority2Group");
				}
			}
	    }
		
		//
		/// <summary>
		/// Property to get the SelectedPriority2GroupName
		/// </summary>
		//
		[DefaultValue("")]
		[CompareProperty("Priority 2 Group",7,false,"","",false)]
		public string SelectedPriority2GroupName
        {
            get
            {				
                // The priority 2 name is always derived from the stored model group as "Order  Name",
                // with the two spaces of P25Priority2GroupsNames that the setter splits on.
                if (SelectedPriority2GroupData != null)
                    _selectedPriority2GroupName = ((ChildDataElementModel)SelectedPriority2GroupData).Order + "  " + ((ChildDataElementModel)SelectedPriority2GroupData).Name;
                else
                    _selectedPriority2GroupName = string.Empty;
                  return _selectedPriority2GroupName;
            }

            set
            {
                if (value == "")
                    value = null;
                // With no stored priority 2 group the value is always applied; otherwise
                // IsGlobalSetModified compares the stored group's Name with the incoming text.
                if (CurrentP25GroupSetModel.SelectedPriority2Group == null || IsGlobalSetModified(CurrentP25GroupSetModel.SelectedPriority2Group.Name, value))
                {
                    // While a personality is opening the text is only cached; no wrapper is looked
                    // up and no scan flag changes.
                    if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.OpenInProgress == true)
                    {
                        _selectedPriority2GroupName = value;
                    }
                    else
                    {
                        _selectedPriority2GroupName = value;
			       	// The outgoing group loses its priority scan flag unless it is also the
			       	// priority 1 group.
			       	if(_selectedPriority2Group != null && _selectedPriority1Group != _selectedPriority2Group)
			        		_selectedPriority2Group.IsScanMemberEnableBasedonPrority = false;
                        if (value != null)
                        {
                            string[] grpSplit;
                            string localPrio2Group = "";
                            // "0005  Radio" selects the wrapper whose Order is "0005"; a null
                            // value clears the selection.
                            grpSplit = value.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);
                            if (grpSplit.Length > 0)
                            {
                                localPrio2Group = grpSplit[0];
                            }
                            foreach (Object p25Grp in P25Groups)
                            {
                                if (((P25Group)(p25Grp)).Order == localPrio2Group)
                                {
                                    _selectedPriority2Group = (P25Group)(p25Grp);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            _selectedPriority2Group = null;
                        }
					if(_selectedPriority2Group!=null)
							_selectedPriority2Group.IsScanMemberEnableBasedonPrority = true;
					if(!ImportViewModel.ImportInitiated)
						SelectedPriority2Group = SelectedPriority2Group;
				    }
	                NotifyOfPropertyChange("SelectedPriority2GroupName");
                }
            }
        }

		//
		/// <summary>
		/// Property to get the data of SelectedPriorityTalkGroup
		/// </summary>
		//	
		public P25Group SelectedPriorityTalkGroup
        {
            get
            {
                return _selectedPriorityTalkGroup;
            }
            set
            {
				if(IsGlobalSetModified(_selectedPriorityTalkGroup, value))
				{
				  	_selectedPriorityTalkGroup = value;
					if (value != null)
					{
						
						// The model keeps the group only when it is in this set and has a name,
						// while the view field keeps it either way; with an empty wrapper list no
						// check runs and the model keeps it.
						CurrentP25GroupSetModel.SelectedPriorityTalkGroup = value.CurrentP25GroupModel;
						if (_p25Groups != null && _p25Groups.Count > 0)
						{
							if(!_p25Groups.Contains(value) || string.IsNullOrEmpty(value.ChannelName))
							{
								CurrentP25GroupSetModel.SelectedPriorityTalkGroup = null;
							}
						}
					}
					RaisePropertyChanged("SelectedPriorityTalkGroup");
					NotifyOfPropertyChange("PriorityTalkGroup");
				}
            }
        }
        
		//
		/// <summary>
		/// Property to get the data of SelectedDynamicGroup
		/// </summary>
		//		
		public P25Group SelectedDynamicGroup
        {
            get
            {
                return _selectedDynamicGroup;
            }
            set
            {
				if(IsGlobalSetModified(_selectedDynamicGroup, value))
				{
				  	_selectedDynamicGroup = value;
					if (value != null)
					{
						
						// Same rule as the priority talk group: the model reference is dropped for
						// a wrapper outside this set or without a name.
						CurrentP25GroupSetModel.SelectedDynamicGroup = value.CurrentP25GroupModel;
						if (_p25Groups != null && _p25Groups.Count > 0)
						{
							if(!_p25Groups.Contains(value) || string.IsNullOrEmpty(value.ChannelName))
							{
								CurrentP25GroupSetModel.SelectedDynamicGroup = null;
							}
						}
					}
					RaisePropertyChanged("SelectedDynamicGroup");
					NotifyOfPropertyChange("DynamicGroup");					
				}
            }
        }
        
		//
		/// <summary>
		/// Property to get the data of SelectedMultiGroup
		/// </summary>
		//
		public P25Group SelectedMultiGroup
        {
            get
            {
                return _selectedMultiGroup;
            }
            set
			{				
				if(IsGlobalSetModified(_selectedMultiGroup, value))
				{
				  	_selectedMultiGroup = value;
					if (value != null)
					{
						
						// Same rule as the priority talk group for the model reference.
						CurrentP25GroupSetModel.SelectedMultiGroup = value.CurrentP25GroupModel;
						if (_p25Groups != null && _p25Groups.Count > 0)
						{
							if(!_p25Groups.Contains(value) || string.IsNullOrEmpty(value.ChannelName))
							{
								CurrentP25GroupSetModel.SelectedMultiGroup = null;
							}
						}
					}
					// Re-validation passes use NotifyOfPropertyChange; user edits use
					// RaisePropertyChanged.
					if (_validationflag == true)
					{
						NotifyOfPropertyChange("SelectedMultiGroup");
					}
					else
					{
						RaisePropertyChanged("SelectedMultiGroup");
					}
					NotifyOfPropertyChange("MultiGroup");
					// Every group's subgroup and scan enabling is recomputed for the new multi
					// group.
					ControlIsEnableSubGroupOfMG();
				}				
            }
        }      
		
		//
		/// <summary>
		/// Property to get or set the EmergencyHomeGroup
		/// </summary>
		//
		[CompareProperty("Emergency Home Group",5,false,"","",false)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string EmergencyHomeGroup
		{
			get
			{
				string strEmergencyHomeGroup = "";
				if (SelectedEmergencyHomeGroupData != null)
				{
					// During import the bare name is returned, the form the import setter looks
					// up; otherwise "Order Name" with one space, e.g. "0002 Fire".
					if (ImportViewModel.ImportInitiated)
					{
						strEmergencyHomeGroup = ((ChildDataElementModel)SelectedEmergencyHomeGroupData).Name;
					}
					else
					{
						strEmergencyHomeGroup = ((ChildDataElementModel)SelectedEmergencyHomeGroupData).Order + " " + ((ChildDataElementModel)SelectedEmergencyHomeGroupData).Name;
					}
				}
				return strEmergencyHomeGroup;
			}
			set
			{
				// During import the text is a group name matched exactly against the model list;
				// no match leaves the data unchanged.
				if(ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
				{
                    foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
                    {
						
						if (childModel.Name == value)
						{
							SelectedEmergencyHomeGroupData = childModel;
							break;
						}
					}
				}
					// Outside import only this step runs, writing the text into the view
					// selection's ChannelName.
					if (_selectedEmergencyHomeGroup != null)
						_selectedEmergencyHomeGroup.ChannelName = value;

				NotifyOfPropertyChange("EmergencyHomeGroup");
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the Priority1Group
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string Priority1Group
		{
			get
			{
				string strPriority1Group = "";
				// The model reference is used when no wrapper is selected; otherwise the wrapper's
				// Order and ChannelName are shown.
				if (_selectedPriority1Group == null && CurrentP25GroupSetModel.SelectedPriority1Group != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strPriority1Group = CurrentP25GroupSetModel.SelectedPriority1Group.Name;
					}
					else
					{
						strPriority1Group = CurrentP25GroupSetModel.SelectedPriority1Group.Order + " " + CurrentP25GroupSetModel.SelectedPriority1Group.Name;
					}
				}
				else if (_selectedPriority1Group != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strPriority1Group = _selectedPriority1Group.ChannelName;
					}
					else
					{
						strPriority1Group = _selectedPriority1Group.Order + " " + _selectedPriority1Group.ChannelName;
					}
				}
				return strPriority1Group;
			}
			set
			{
				if(ImportViewModel.ImportInitiated)
				{
					// During import "Selected" is passed through, and a name is turned into the
					// "Order  Name" form the name setter splits: a model named "Fire" with Order
					// "0004" gives "0004  Fire".
					if (value == "Selected")
					{
		                SelectedPriority1GroupName = value;
					}
					else if (!string.IsNullOrEmpty(value))
					{
						foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
						{
							if (childModel.Name == value)
							{
								SelectedPriority1GroupName = childModel.Order + "  " + childModel.Name;
								break;
							}
						}
					}
				}
				if (_selectedPriority1Group != null)
					_selectedPriority1Group.ChannelName = value;
				
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the Priority2Group
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string Priority2Group
		{
			get
			{
				string strPriority2Group = "";
				if (_selectedPriority2Group == null && CurrentP25GroupSetModel.SelectedPriority2Group != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strPriority2Group = CurrentP25GroupSetModel.SelectedPriority2Group.Name;
					}
					else
					{
						strPriority2Group = CurrentP25GroupSetModel.SelectedPriority2Group.Order + " " + CurrentP25GroupSetModel.SelectedPriority2Group.Name;
					}
				}
				else if(_selectedPriority2Group!=null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strPriority2Group = _selectedPriority2Group.ChannelName;
					}
					else
					{
					strPriority2Group =  _selectedPriority2Group.Order + " " + _selectedPriority2Group.ChannelName;
					}
				}
				return strPriority2Group;
				
			}
			set
			{
				// During import a matching name sets the model reference directly, without going
				// through the name setter.
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
				{
					foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
					{
						if (childModel.Name == value)
						{
							SelectedPriority2GroupData = childModel;
							break;
						}
					}
				}
				if (_selectedPriority2Group != null)
					_selectedPriority2Group.ChannelName = value;
				
			}
		}

		//
		/// <summary>
		/// Property to get or set the PriorityTalkGroup
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		[CompareProperty("Priority Talk Group",9,false,"","",false)]
		public string PriorityTalkGroup
		{
			get
			{
				string strPriorityTalkGroup = "";
				if (SelectedPriorityTalkGroupData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strPriorityTalkGroup = ((ChildDataElementModel)SelectedPriorityTalkGroupData).Name;	
					}
					else
					{
						strPriorityTalkGroup = ((ChildDataElementModel)SelectedPriorityTalkGroupData).Order + " " + ((ChildDataElementModel)SelectedPriorityTalkGroupData).Name;
					}
				}
				return strPriorityTalkGroup;
			}
			set
			{				
				// Import-only lookup as for the other roles, by exact, case-sensitive name match.
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (childModel.Name == value)
                        {
                            SelectedPriorityTalkGroupData = childModel;
                            break;
                        }
                    }
                }
                if (_selectedPriorityTalkGroup != null)
					_selectedPriorityTalkGroup.ChannelName = value;   
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the DynamicGroup
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		[CompareProperty("Dynamic Group",8,false,"","",false)]
		public string DynamicGroup
		{
			get
			{
				string strDynamicGroup = "";
				if (SelectedDynamicGroupData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strDynamicGroup = (SelectedDynamicGroupData as ChildDataElementModel).Name;
					}
					else
					{
						strDynamicGroup = (SelectedDynamicGroupData as ChildDataElementModel).Order + " " + (SelectedDynamicGroupData as ChildDataElementModel).Name;
					}
				}
				return strDynamicGroup;
			}
			set
			{				
				
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (childModel.Name == value)
                        {
                            SelectedDynamicGroupData = childModel;
                            break;
                        }
                    }
                }
                if (_selectedDynamicGroup != null)
					_selectedDynamicGroup.ChannelName = value;  
					
					NotifyOfPropertyChange("DynamicGroup");
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the MultiGroup
		/// </summary>
		//
		[CompareProperty("Multi Group",10,false,"","",false)]
		[YamlSerialize(YamlSerializeMethod.Never)]
		public string MultiGroup
		{
			get
			{
				string strMultiGroup = "";
				if (SelectedMultiGroupData != null)
				{
					if (ImportViewModel.ImportInitiated)
					{
						strMultiGroup = (SelectedMultiGroupData as ChildDataElementModel).Name;
					}
					else
					{
						strMultiGroup = (SelectedMultiGroupData as ChildDataElementModel).Order + " " + (SelectedMultiGroupData as ChildDataElementModel).Name;
					}
				}
				return strMultiGroup;

			}
			set
			{				
				if (ImportViewModel.ImportInitiated && !string.IsNullOrEmpty(value))
                {
                    foreach (P25GroupModel childModel in CurrentSetModel.ListOfChannelOrGroup)
                    {
                        if (childModel.Name == value)
                        {
                            // Assigning through SelectedMultiGroupData also recomputes each
                            // group's subgroup enabling.
                            SelectedMultiGroupData = childModel;
                            break;
                        }
                    }
                }
                if (_selectedMultiGroup != null)
					_selectedMultiGroup.ChannelName = value;  
			}
		}

		//
		/// <summary>
		/// Property to indicate P25GroupSet Editable or not.
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsEditable
		{
			get
			{
				// The result comes only from the P25 group configuration privilege check; the
				// value the setter stores in _isEditable is not read here.
				return IsEditableBasedOnAAC(P25NetworkPrivilege.P25GroupConfig);
			}
			set
			{
				// On the global set page the stored flag is forced to true.
				if (BaseSet != null && ((BaseSetsViewModel)BaseSet).IsGlobalPage)
				{
					_isEditable = true;
				}
				else
				{
					_isEditable = value;
				}
				NotifyOfPropertyChange("IsEditable");
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the IsConvEmerHomeSys
		/// </summary>
		//
		[DefaultValue(false)]
		public bool IsConvEmerHomeSys
		{
			get
			{
				return CurrentP25GroupSetModel.IsConvEmerHomeSys;
			}
			set
			{
				// Applied only when IsGlobalSetModified accepts the change; the model is updated
				// before ValidateConvEmerHomeChannel raises its notifications.
				if (IsGlobalSetModified(CurrentP25GroupSetModel.IsConvEmerHomeSys, value))
				{
					CurrentP25GroupSetModel.IsConvEmerHomeSys = value;
					ValidateConvEmerHomeChannel();
				}
			}
		}

		//
		/// <summary>
		/// Get or Set P25Groups
		/// </summary>
		//
		[CompareProperty("Group Options",11,false,"","Order",true)]
		public ObservableCollection<Object> P25Groups
		{
			get
			{
				return _p25Groups;
			}
			set
			{
				_p25Groups = value;
				// A replaced collection is renumbered at once, so its wrappers' Order values match
				// their positions.
				ResetOrder();
				NotifyOfPropertyChange("P25Groups");
			}
		}

		//
		/// <summary>
		/// Property to get the IsPriorityTalkGroupEnabled
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsPriorityTalkGroupEnabled
		{
			get
			{
				// Checks the same radio IDs as IsSupportedRadioType and likewise returns true with
				// no BaseSet or on the global set page.
				if (BaseSet != null && !((BaseSetsViewModel)BaseSet).IsGlobalPage)
				{
					return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) || 
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG25M_Radio) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75P) || 
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15P) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG15M) || 
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100PE) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG75M_Radio) || 
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25PE) || 
					       CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.PNX320NX750) ||
					       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG75);
				}
				return true;
			}
		}
		
		//
		/// <summary>
		/// Property to get the IsPriorityTalkGroupTimerTooltipEnabled
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsPriorityTalkGroupTimerTooltipEnabled
		{
			get
			{
				if (BaseSet != null && !((BaseSetsViewModel)BaseSet).IsGlobalPage)
				{
					TimerOptionsModel timerOptionsModel = CurrentPersonalityModel.GetOption<TimerOptionsModel>(ViewModelEnum.TimerOptionsModelYamlEnum);
					// The timeout string must parse as an integer from 1 to 255: "30" gives true,
					// "0", "300" and "-5" give false, and non-numeric text throws FormatException.
					// With no BaseSet or on the global set page the answer is true.
					if (timerOptionsModel != null && timerOptionsModel.PriorityCallTimeout != null && timerOptionsModel.PriorityCallTimeout != "0" && Convert.ToInt32(timerOptionsModel.PriorityCallTimeout) >= 0 && Convert.ToInt32(timerOptionsModel.PriorityCallTimeout) <= 255)
						return true;
					return false;
				}
				return true;
			}
		}
		
		//
		/// <summary>
		/// Property to get the ShowPriorityTalkGroupToolTip
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public string ShowPriorityTalkGroupToolTip
		{
			get
			{
				// The tooltip text comes from the business rule helper only when priority talk
				// groups are unavailable for the active radio; otherwise it is empty.
				if (!IsPriorityTalkGroupEnabled)
					return bRule.AllXGandDaytonaRadiosExceptUnityCH100andCH721Tooltip();	

				return "";
			}

		}
		
		//
		/// <summary>
		/// Property to get  P25GroupsNames
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<string> P25GroupsNames
		{
			get
			{
				// Built from the model list through temporary wrappers, as "Order  Name" entries
				// with two spaces such as "0004  Fire"; unnamed groups are left out.
				ObservableCollection<string> item = new ObservableCollection<string>();
				if (CurrentP25GroupSetModel.ListOfChannelOrGroup != null && CurrentP25GroupSetModel.ListOfChannelOrGroup.Count>0)
                {
                    foreach (ChildDataElementModel childModel in CurrentP25GroupSetModel.ListOfChannelOrGroup)
                    {
						P25Group _group = new P25Group((P25GroupModel)childModel);
						bool isEnable = true;
						// When both scan checks hold for a group it is listed only if it is a scan
						// list member; otherwise any named group is listed.
						if(_group.IsP25GrpScanListMemberEnable == isEnable && _group.IsScanOptionMiniMizeScanDataCheck == isEnable)
						{
							if(!string.IsNullOrEmpty(_group.ChannelName) && _group.ScanListMember == isEnable )
							{
							item.Add(_group.Order + "  " + _group.ChannelName);
							}
						}
						else
						{
							if(!string.IsNullOrEmpty(_group.ChannelName))
							{
						 		item.Add(_group.Order + "  " + _group.ChannelName);
							}
						}
					}
				}
				// "Selected" always comes last, giving the priority 1 picker a choice with no
				// group behind it.
				item.Add("Selected");
				return item;
			}
		}

		//
		/// <summary>
		/// Property to get P25Priority2GroupsNames
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<string> P25Priority2GroupsNames
		{
			get
			{
				// Same filter, taken from the live wrappers and without the "Selected" entry, so
				// priority 2 names a real group or nothing.
				ObservableCollection<string> item = new ObservableCollection<string>();
                foreach (P25Group _group in P25Groups)
                {
                    bool isEnable = true;
                    if (_group.IsP25GrpScanListMemberEnable == isEnable && _group.IsScanOptionMiniMizeScanDataCheck == isEnable)
                    {
                        if (!string.IsNullOrEmpty(_group.ChannelName) && _group.ScanListMember == isEnable)
                        {
                            item.Add(_group.Order + "  " + _group.ChannelName);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_group.ChannelName))
                        {
                            item.Add(_group.Order + "  " + _group.ChannelName);
                        }
                    }
                }
				return item;
			}
		}

		//
		/// <summary>
		/// Validate whether Sub Group ID is present
		/// </summary>
		//
		public void IsGroupIdPresent(Object sender, ValidateSubGroupOfMGEventArgs args)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
			args.Valid= true;
			if (_p25Groups != null && _p25Groups.Count > 0)
			{
				foreach (P25Group p25 in _p25Groups)
				{
					// The sender is skipped so a group never clashes with itself; empty IDs on
					// either side are not compared.
					if (p25 != sender && !string.IsNullOrEmpty(p25.GroupId) && !string.IsNullOrEmpty(args.GroupId))
					{
						int existingGroupId = (Int32)(Convert.ToDouble(p25.GroupId));
						int newGroupId = (Int32)(Convert.ToDouble(args.GroupId));
						if (existingGroupId == newGroupId && newGroupId!=0 && !p25.UseGroupIdZero)
						{
							args.Valid = false;
							break;
						}
					}
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IsGroupIdPresent(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
		}
						
		//
		/// <summary>
		/// Notify when set is added to pzx file
		/// </summary>
		//
		public void SetsCollection_Changed(object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			// Hooked to _p25Groups by SubscribeEvents, so each add, remove, move or clear of the
			// wrappers refreshes the count from the model and re-announces P25Groups.
			ItemsCount = Convert.ToString(CurrentP25GroupSetModel.ListOfChannelOrGroup.Count);
			RaisePropertyChanged("P25Groups");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}
		#pragma warning restore CS0108, CS0114
		
		//
		/// <summary>
		/// Get property to check whether radio group count is supported or not
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsGroupCntSupportedRadio
		{
			get
			{
				// True for the ten Radios enum IDs compared below; MaxGroups gives these radios
				// the 1024-group limit.
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG100M) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG25PE) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.ID_XG25M_Radio) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG75P) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG15P) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG15M) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG100PE) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.ID_XG75M_Radio) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.XG25P) || 
				       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
				       Convert.ToInt32(Radios.ID_XG100P_Radio);
			}
		}
		
		//
		/// <summary>
		/// Get property to check whether radio group is supported or not
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsGroupSupportedRadio
		{
			get
			{
                // True for XL-type radios and two further IDs; MaxGroups gives these 1250, the
                // same as any other radio outside IsGroupCntSupportedRadio.
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
                       Convert.ToInt32(Radios.PNX320NX750) || 
                       CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == 
                       Convert.ToInt32(Radios.XG75);
			}
		}
		
		//
		/// <summary>
		/// This Property returns maximum number of groups for selected radios
		/// </summary>
		//
        [YamlSerialize(YamlSerializeMethod.Never)]
		public int MaxGroups
		{
			get
			{
			// 1024 when IsGroupCntSupportedRadio holds, else 1250; IsGroupSupportedRadio does not
			// change the number.
			return IsGroupCntSupportedRadio ? 1024 : IsGroupSupportedRadio ? 1250 : 1250;				       
			}
		}
		
		//
		/// <summary>
		/// Gets the CurrentP25GroupSetModel
		/// </summary>
		//
		public P25GroupSetModel CurrentP25GroupSetModel
		{
			get
			{
				// Read-only; only the constructors set the backing field.
				return _currentP25GroupSetModel;
			}
		}
		
		//
		/// <summary>
		/// Property to get or set the AssociatedTrunkSystemList
		/// </summary>
		//
		[YamlSerialize(YamlSerializeMethod.Never)]
		public List<Object> AssociatedTrunkSystemList
		{
			get
			{
				return _associatedTrunkSystemList;
			}
			set
			{
				_associatedTrunkSystemList = value;
			}
		}
		
		//
		/// <summary>
		/// Returns the collection of P25GroupModel from P25GroupSetModel
		/// </summary>
		//
		public ObservableCollection<ChildDataElementModel> P25GroupModelList
		{
			get
			{
			// Exposes the live model list, in the same order as P25Groups, so bindings see model
			// moves made alongside wrapper moves.
			return CurrentP25GroupSetModel.ListOfChannelOrGroup;				       
			}
		}
		
		//
		/// <summary>
		/// Gets or Sets the SelectedEmergencyHomeGroupData.
		/// </summary>
		//
		public Object SelectedEmergencyHomeGroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedEmergencyHomeGroup;
			}
			set
			{
				// With _validationflag set the value is written without the IsGlobalSetModified
				// check, which is how re-validation passes re-store unchanged values. Anything
				// other than null or a ChildDataElementModel fails the cast.
				if (_validationflag || IsGlobalSetModified(SelectedEmergencyHomeGroupData, value))
				{
					CurrentP25GroupSetModel.SelectedEmergencyHomeGroup = (ChildDataElementModel)value;
					// FireRaisePropertyChange picks between the two notification kinds.
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedEmergencyHomeGroupData");
					else
						NotifyOfPropertyChange("SelectedEmergencyHomeGroupData");


				}
			}
		}

		//
		/// <summary>
		/// Gets the SelectedPriority1GroupData.
		/// </summary>
		//
		public Object SelectedPriority1GroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedPriority1Group;
			}
			set
			{
				// Same bypass rule; Priority1Group falls back to this model reference when no
				// wrapper is selected.
				if (_validationflag || IsGlobalSetModified(SelectedPriority1GroupData, value))
				{
					CurrentP25GroupSetModel.SelectedPriority1Group = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedPriority1GroupData");
					else
						NotifyOfPropertyChange("SelectedPriority1GroupData");
				}
			}
		}
		
		//
		/// <summary>
		/// Gets the SelectedPriority2GroupData.
		/// </summary>
		//
		public Object SelectedPriority2GroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedPriority2Group;
			}
			set
			{
				// Same bypass rule; SelectedPriority2GroupName is rebuilt from this value on every
				// read.
				if (_validationflag || IsGlobalSetModified(SelectedPriority2GroupData, value))
				{
					CurrentP25GroupSetModel.SelectedPriority2Group = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedPriority2GroupData");
					else
						NotifyOfPropertyChange("SelectedPriority2GroupData");
				}
			}
		}
		
		//
		/// <summary>
		/// Gets the SelectedDynamicGroupData.
		/// </summary>
		//
		public Object SelectedDynamicGroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedDynamicGroup;
			}
			set
			{
				// Same bypass rule; DynamicGroup shows this model's Order and Name.
				if (_validationflag || IsGlobalSetModified(SelectedDynamicGroupData, value))
				{
					CurrentP25GroupSetModel.SelectedDynamicGroup = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedDynamicGroupData");
					else
						NotifyOfPropertyChange("SelectedDynamicGroupData");
				}
			}
		}

		//
		/// <summary>
		/// Gets the SelectedPriorityTalkGroupData.
		/// </summary>
		//
		public Object SelectedPriorityTalkGroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedPriorityTalkGroup;
			}
			set
			{
				// Same bypass rule; PriorityTalkGroup shows this model's Order and Name.
				if (_validationflag || IsGlobalSetModified(SelectedPriorityTalkGroupData, value))
				{
					CurrentP25GroupSetModel.SelectedPriorityTalkGroup = (ChildDataElementModel)value;
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedPriorityTalkGroupData");
					else
						NotifyOfPropertyChange("SelectedPriorityTalkGroupData");
				}
			}
		}
		
		//
		/// <summary>
		/// Gets or Sets the SelectedMultiGroupData.
		/// </summary>
		//
		public Object SelectedMultiGroupData
		{
			get
			{
				return CurrentP25GroupSetModel.SelectedMultiGroup;
			}
			set
			{
				if (_validationflag || IsGlobalSetModified(SelectedMultiGroupData, value))
				{
					CurrentP25GroupSetModel.SelectedMultiGroup = (ChildDataElementModel)value;
					// Group enabling is recomputed before the notification, so views reading the
					// groups on that notification see the new state.
					ControlIsEnableSubGroupOfMG();
					if (FireRaisePropertyChange)
						RaisePropertyChanged("SelectedMultiGroupData");
					else
						NotifyOfPropertyChange("SelectedMultiGroupData");
				}
			}
		}
		#endregion

	#region overridenMethods
		//
		/// <summary>
		/// HandleouviewModelDeactivate : This method will invoke when 
		///  ViewModelDeactivate happens.
		/// </summary>
		//
        public override void ViewModelDeactivate()
        {
             // Only forwards to the base class.
             base.ViewModelDeactivate();
        }

		//
		/// <summary>
		/// Handles the P25GroupSet ModelPropertiesChanged event.
		/// </summary>
		/// <param name="sender">Sender that raised the event.</param>
		/// <param name="e">Event args.</param>
		//	
		public override void ModelPropertiesChanged(object sender, EventArgs e)
		{
			// Held true for the whole method so the ...Data re-assignments below skip the
			// IsGlobalSetModified check.
			_validationflag = true;
			foreach (P25Group orgp25 in _p25Groups)
			{
				// The existing wrappers notify trunk channel changes only while the base class
				// processes the model change.
				orgp25.IsNotifyTrunkChannel = true;
			}

			base.ModelPropertiesChanged(sender, e);

			foreach (P25Group orgp25 in _p25Groups)
			{
				orgp25.IsNotifyTrunkChannel = false;
			}
			// The old wrappers are then discarded and new ones built from the model; each model
			// gets its parent set and personality before its own RunBusinessRule runs.
			_p25Groups.Clear();
            foreach (P25GroupModel p25 in CurrentP25GroupSetModel.ListOfChannelOrGroup)
			{
				P25Group tempp25 = new P25Group(p25);
				tempp25.ParentObject = this;
                _p25Groups.Add(tempp25);
                p25.ParentModel = CurrentP25GroupSetModel;
                p25.CurrentPersonalityModel=CurrentPersonalityModel;
                p25.RunBusinessRule();
			}
			// Each wrapper re-announces all its properties; the selection ends on the first row.
			foreach (P25Group f in _p25Groups)
			{
				f.NotifyOfPropertyChange(string.Empty);
				SelectedP25Group = (P25Group)(_p25Groups[0]);
			}
			// Each role reference is swapped for the list entry with the same Name, so the roles
			// point at objects in the current model list: a stored priority 1 group named "Fire"
			// is replaced by the list's "Fire".
			foreach (ChildDataElementModel p25 in CurrentP25GroupSetModel.ListOfChannelOrGroup)
			{
				if (SelectedEmergencyHomeGroupData != null && ((P25GroupModel)SelectedEmergencyHomeGroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedEmergencyHomeGroupData = p25;
				}
				if (SelectedPriority1GroupData != null && ((P25GroupModel)SelectedPriority1GroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedPriority1GroupData = p25;
				}
				if (SelectedPriority2GroupData != null && ((P25GroupModel)SelectedPriority2GroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedPriority2GroupData = p25;
				}
				if (SelectedPriorityTalkGroupData != null && ((P25GroupModel)SelectedPriorityTalkGroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedPriorityTalkGroupData = p25;
				}
				if (SelectedPriority2GroupData != null && ((P25GroupModel)SelectedPriority2GroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedPriority2GroupData = p25;
				}
				if (SelectedMultiGroupData != null && ((P25GroupModel)SelectedMultiGroupData).Name.Equals(((P25GroupModel)p25).Name))
				{
					SelectedMultiGroupData = p25;
				}
				
			}
			// The empty name announces every property of this set at once.
			NotifyOfPropertyChange(string.Empty);
			_validationflag = false;
		}
	#endregion
		
		//
		/// <summary>
		/// Validate whether Sub Group ID is more than 32
		/// </summary>
		//
		private void IsSubGroupOfMGCountReached(Object sender, ValidateSubGroupOfMGEventArgs args)
		{
			bool returnResult = true;
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IsSubGroupOfMGCountReached(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
			// Valid turns false as soon as 32 groups are marked as subgroups: 31 marks pass, the
			// 32nd fails. Only args.Valid is written; the sender is not used.
			args.Valid = true;
			if (_p25Groups != null && _p25Groups.Count > 0)
			{
				int subGrpCnt = 0;
				foreach (P25Group p25 in _p25Groups)
				{
                    if (p25.SubGroupOfMG == returnResult)
                    {
	                    subGrpCnt = subGrpCnt + 1;
                    }
                    if (subGrpCnt >= 32)
                    {
					args.Valid = false;
					break;
				}
				}
			}
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "IsSubGroupOfMGCountReached(Object^ sender, ValidateSubGroupOfMGEventArgs^ args)");
		}



		//
		/// <summary>
		/// Check whether the items are incomplete
		/// </summary>
		//
		private void CheckInComplete()
		{
			Dictionary<String,String> errors = _errors;
			// Same flip test as RaiseErrorsChangedChild, but the InComplete notification goes
			// through NotifyOfPropertyChange.
			if ((((_inComplete) ? 1 : 0) != ((null != errors && errors.Count > 0) ? 1 : 0)))
			{
				errors = _errors;
				_inComplete = (null != errors && errors.Count > 0);
				_eventAggregator.Publish(this);
			}
			NotifyOfPropertyChange("InComplete");
		}

		//
		/// <summary>
		/// Notify when the error count is changed
		/// </summary>
		//
		private void ErrCountChanged(object sender, EventArgs e)
		{
			// Runs on IsErrorCountChanged, which SubscribeEvents hooks.
			CheckInComplete();
		}
		
		//
		/// <summary>
		/// Subscrbe to events
		/// </summary>
		//
		private void SubscribeEvents()
		{
			// Paired with UnSubscribeEvents; both act on whatever collection _p25Groups holds at
			// the time, so a collection swapped in through P25Groups carries no handler until
			// subscribed again.
			IsErrorCountChanged += ErrCountChanged;
			_p25Groups.CollectionChanged += this.SetsCollection_Changed;
			// Registration lets the aggregator deliver each message type in the IHandle list to
			// this set.
			_eventAggregator.Subscribe(this);
			
		}
		
		//
		/// <summary>
		/// Unsubscrbe to events
		/// </summary>
		//
		private void UnSubscribeEvents()
		{
		  IsErrorCountChanged -= ErrCountChanged;
         // The group wrappers are not disposed here. RunBusinessRule calls this and then
         // reuses the same wrappers after SubscribeEvents.
            _p25Groups.CollectionChanged -= this.SetsCollection_Changed;
            _eventAggregator.Unsubscribe(this);
          
		}

		//
		/// <summary>
		/// This function will do the following:
		/// All the properties of P25GroupSet subverted to check for errors for the screen load.
		/// </summary>
		//
		private void RunBusinessRule()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RunBusinessRule()");
			int index = 0;
			// Handlers are detached first so the re-assignments below cause no count updates or
			// aggregator handling on this set mid-pass.
			UnSubscribeEvents();
			if (0 < _p25Groups.Count)
			{
				do
				{
					P25Group p25 = (P25Group)_p25Groups[index];
					// Each group is checked with its own events detached: GroupId, KeyNumber and
					// Order are re-assigned to re-run their setter checks, then its error state is
					// refreshed and its events reattached.
					p25.UnSubscribeEvents();
					p25.GroupId = p25.GroupId;
					p25.KeyNumber = p25.KeyNumber;
					p25.IsDaytonaType = true;
					p25.Order = p25.Order;
					p25.CheckInComplete();
					p25.SubscribeEvents();
					index++;
				}
				while (index < _p25Groups.Count);
			}
			
			// Reattached before the set-level re-assignments, so changes they cause are handled as
			// usual.
			SubscribeEvents();
			ItemsCount = ItemsCount;
			// The setter ignores an empty cached value, so only a stored value is pushed.
			SystemIdHex = _systemIdHex;
			// _isOpenPersonality is true only for the SystemIDHexBase re-assignment.
			_isOpenPersonality = true;
			SystemIDHexBase = SystemIDHexBase;
			_isOpenPersonality = false;
			AnnounceGroupID = AnnounceGroupID;
			IsConvEmerHomeSys = IsConvEmerHomeSys;
			// The role groups are re-assigned before their name strings, so the name setters look
			// up wrappers after the selections are re-applied.
			SelectedDynamicGroup = SelectedDynamicGroup;
			SelectedEmergencyHomeGroup = SelectedEmergencyHomeGroup;
			SelectedMultiGroup = SelectedMultiGroup;
			SelectedPriority1Group = SelectedPriority1Group;
			SelectedPriority2Group = SelectedPriority2Group;
			IsConvEmerHomeSys = IsConvEmerHomeSys;
			SelectedPriority1GroupName = SelectedPriority1GroupName;
			SelectedPriority2GroupName = SelectedPriority2GroupName;
			SelectedPriorityTalkGroup = SelectedPriorityTalkGroup;
			RaisePropertyChanged("InComplete");
			Logger.TraceExitMethod(Logger.ScreenType.PersonalityRelated, "P25GroupSet", "RunBusinessRule()");
		}

		//
		/// <summary>
		/// Update all datacontrols against their controlname to just validate on save even if user never visit that screen
		/// </summary>
		//
		internal override void UpdateDataErrorDictionary()
		{
			 base.UpdateDataErrorDictionary();
			// Maps each control name to the properties whose errors it shows, so a multi group
			// error appears on both the data property and the display string.
			_dataErrors["SelectedMultiGroup"] = new List<string>();
			_dataErrors["SelectedMultiGroup"].Add("SelectedMultiGroupData");
			_dataErrors["SelectedMultiGroup"].Add("MultiGroup");

			_dataErrors["SelectedPriorityTalkGroup"] = new List<string>();
			_dataErrors["SelectedPriorityTalkGroup"].Add("SelectedPriorityTalkGroupData");
		}
		
		//
		/// <summary>
		/// Class to Dispose all the Events and Objects
		/// </summary>
		//
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{	
			// Managed cleanup runs only when disposing; base.Dispose(true) sits in finally so it
			// runs even if ReleaseGroupSet throws.
			if (disposing)
			{
				try
				{
					ReleaseGroupSet();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path the wrappers and subscriptions are left alone and only the
				// base class runs.
				base.Dispose(false);
			}
		}
	
	}
}
