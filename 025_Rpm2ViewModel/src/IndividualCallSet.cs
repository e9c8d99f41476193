/*
 * Keeps an editable grid of individual calls in step with an IndividualCallSetModel, whose
 * ListOfChannelOrGroup holds the matching model entries. Calls are added, inserted, duplicated and
 * removed through CurrentPersonalityModel. ResetOrder then rewrites the model list in the grid's
 * order. The 255-entry limit counts reserved calls as well as real ones. The reserved count comes
 * from the programmable individual call options (default 10) and is forced to 0 on the global set
 * page or for a fixed list of radio IDs. The set also flattens its calls into string rows for
 * export, and rebuilds from imported or changed model data.
 */
using System;
using System.Yaml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System.Windows;
using System.Collections.Specialized;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
	/// <summary>
	/// View model for one individual call set. It receives NameHolder, IndividualCall and
	/// ProgrammableIndividualCallOptionsViewModel messages through the event aggregator once
	/// SubscribeEvents has run.
	/// </summary>
	[DefaultMember("Item")]
	public class IndividualCallSet : BaseSetViewModel, IHandle<ProgrammableIndividualCallOptionsViewModel>
		, IHandle<NameHolder>
		, IHandle<IndividualCall>, ImportExport
	{
		#region Constructor
		/// <summary>
		/// Creates a new ICALL set model in the current personality and makes it both the current
		/// set model and the current element. This constructor neither subscribes to events nor
		/// sets Type.
		/// </summary>
		public IndividualCallSet()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "IndividualCallSet()");
				_individualCalls = new ObservableCollection<Object>();
				// The cast expects AddSet to return an IndividualCallSetModel; any other type
				// throws InvalidCastException.
				_currentICallSetModel = (IndividualCallSetModel)CurrentPersonalityModel.AddSet<IndividualCallSetModel>("ICALL", false);
				CurrentSetModel = _currentICallSetModel;
				// Right after creation, the new set model's link back to the personality is
				// cleared.
				_currentICallSetModel.CurrentPersonalityModel = null;
				CurrentElement = CurrentICallSetModel;
			}
			catch
			{
				throw ;
			}
		}

		//Overload the constructor to get the currnet individual call set model
		public IndividualCallSet(SetModel set)
			: base(set)
		{
			try
			{

    		// Reserved calls come from the option's SelectedIndividualCallNumber. A value of "16"
    		// gives 16. With no option present the count falls back to 10.
    		ProgrammableIndividualCallOptionsModel options = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptionIndex);
				if (options != null)
                {
                    _reservedCalls = Convert.ToInt32(options.SelectedIndividualCallNumber);
                }
                else
                {
                    _reservedCalls = 10;
                }

				// On the global set page, or for any of the listed radio IDs, no calls are
				// reserved. The whole 255 limit is then left for user-defined calls.
				if (IsGlobalSetPage || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==Convert.ToInt32(Radios.ASTRO_T7) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.ProVIEW_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.ProVoice_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.ProVoice_D2 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.ProColor_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.LifeCom_LGND || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.Eclipse75_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID==(int)Radios.Eclipse200_D1)
				{
					_reservedCalls =0;
				}
				_itemsCount = "0";
				DerivedSetName = Translator.Translate.Translate("IndividualCallSetGridView").ToString();
				_individualCalls = new ObservableCollection<Object>();
				_selectedIndividualCalls = new ObservableCollection<Object>();
				Type = SetType.ICALL;
				// The set is expected to be an IndividualCallSetModel. Otherwise the as-cast
				// leaves CurrentICallSetModel null, and members that read it, such as ItemsCount,
				// would throw NullReferenceException.
				_currentICallSetModel = set as IndividualCallSetModel;

				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "IndividualCallSet()");
				_isEditable = true;
			}
			catch (Exception)
			{
				throw;
			}
		}

		//Overload the constructor to duplicate the Individual calls
		public IndividualCallSet(IndividualCallSet copyset, String name)
			: base(copyset, name)
		{
			try
			{
				// The aggregator is taken from the active personality view model, so it must exist
				// before SubscribeEvents runs at the end of this constructor.
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "IndividualCallSet(const IndividualCallSet^ copyset,String^ name) : BaseSetViewModel(copyset,name)");
				_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				// Pointing the shared name holder at this copy means every call duplicated below
				// is tied to the new set, not to the source.
				_nameHolder.@object = this;
				DerivedSetName = Translator.Translate.Translate("IndividualCallSetGridView").ToString();
				_inComplete = copyset._inComplete;
				_reservedCalls = copyset._reservedCalls;
				_individualCallCount = copyset._individualCallCount;
				_isEditable = copyset._isEditable;
				SetDefaultErrorFields();
				_individualCalls = new ObservableCollection<Object>();

				// Each source call is deep-copied with this set's name holder. The foreach cast
				// throws if the source collection holds anything other than IndividualCall.
				foreach (IndividualCall element in copyset._individualCalls)
				{
					IndividualCall temp = new IndividualCall(element, this._nameHolder);
					// Removing before adding leaves exactly one IsUnitIdPresent handler from this
					// set on the copy, even if one was already attached.
					temp.IsUnitIdPresent -= IsUnitIdPresent;
					temp.IsUnitIdPresent += IsUnitIdPresent;
					_individualCalls.Add(temp);
				}

				SelectedIndividualCalls = new ObservableCollection<Object>();

				// The selection is carried over by position. If the source's selected call sits at
				// index 3, the copy at index 3 becomes selected here.
				if ((null != copyset._selectedIndividualCall) && (copyset._individualCalls != null && copyset._individualCalls.Count() != 0 && copyset._individualCalls.Contains(copyset._selectedIndividualCall)))
				{
					_selectedIndividualCall = (IndividualCall)_individualCalls[copyset._individualCalls.IndexOf(copyset._selectedIndividualCall)];
				}
				_itemsCount = copyset._itemsCount;

				// InComplete property is set and this propagates the error to the guid lists
				CopyErrorFromParent(copyset._guid, this);
				UpdateNameInErrorPanel(Name);
				// Subscribing only after the loop means the copies added above never fired
				// SetsCollection_Changed.
				SubscribeEvents();
				IsSetDuplicate = false;

				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "IndividualCallSet(const IndividualCallSet^ copyset,String^ name) : BaseSetViewModel(copyset,name)");
			}
			catch (Exception)
			{
				throw;
			}
		}

		#endregion

		/// <summary>
		/// Detaches this set from the error-count event, the call collection and the event
		/// aggregator.
		/// </summary>
		private void ReleaseSubscriptions()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "~IndividualCallSet()");
			UnSubscribeEvents();

			Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "~IndividualCallSet()");
		}

		/// <summary>
		/// base.Dispose sits in finally, so it still runs if unsubscribing throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
					ReleaseSubscriptions();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}


		#region Varibales
		/// <summary>
		/// Holds IndividualCall view models typed as Object. Most members cast the elements
		/// straight back to IndividualCall.
		/// </summary>
		private ObservableCollection<Object> _individualCalls;
		private IndividualCall _selectedIndividualCall;

		/// <summary>
		/// The calls picked in the grid; RemoveCalls, DuplicateCalls and Insert act on these.
		/// </summary>
		private ObservableCollection<Object> _selectedIndividualCalls;

		private IndividualCallSetModel _currentICallSetModel;
		private bool _inComplete = false;
		/// <summary>
		/// Only written to; the ItemsCount getter always recomputes from the model list.
		/// </summary>
		private string _itemsCount;
		/// <summary>
		/// Recomputed from the options by ReservedCalls, IndividualCallCount, ResetOrder and the
		/// second constructor. Other members read whatever value the last of these left here.
		/// </summary>
		private int _reservedCalls;
		/// <summary>
		/// Cached reserved plus real count from the last IndividualCallCount read. AddCall numbers
		/// new calls from this cached value.
		/// </summary>
		private int _individualCallCount;
		private bool _isEditable = false;

		#endregion Varibales

		#region Functions

		//set the default error panel parameter
		public virtual void SetDefaultErrorFields()
		{
			// Fills the error panel entry with this set's name and Guid, and blanks the
			// child-level fields. RadioType is set only when the current base set view model is on
			// the global page.
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "SetDefaultErrorFields()");
				_errorPanelFields.Element = Translator.Translate.Translate("IndividualCallSetGridView").ToString();
				_errorPanelFields.Name = Name;
				_errorPanelFields.Guid = Guid;
				_errorPanelFields.ErrObject = this;
				_errorPanelFields.ChildGuid = "";
				_errorPanelFields.ErrChildObject = null;
				_errorPanelFields.Field = "";
				_errorPanelFields.Detail = "";
				_errorPanelFields.ControlName = "";
				if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
					_errorPanelFields.RadioType = RadioTypeForGS;
				else
					_errorPanelFields.RadioType = "";
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "SetDefaultErrorFields()");
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The handler is hooked to each call's IsUnitIdPresent event. The sender is skipped by
		/// reference, and unit ID 0 never conflicts. With two calls at unit ID 5, checking either
		/// one gives Valid false. Two calls at unit ID 0 both stay valid.
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		/// <summary>
		/// Answers a call's unit ID check as AliasList does for aliases: another call of this set
		/// with the same nonzero unit ID makes the ID invalid.
		/// </summary>
		public void IsUnitIdPresent(object sender, ValidateSubGroupOfMGEventArgs args)
		{
			args.Valid = true;
			if (_individualCalls != null)
			{
				foreach (IndividualCall call in _individualCalls)
				{
					if (call != sender && call.UnitId == args.UnitId && args.UnitId != 0)
					{
						args.Valid = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The stored holder is swapped for the published one only when NameHolder.Equals reports a
		/// match.
		/// </summary>
		public virtual void Handle(NameHolder message)
		{
		    if (_nameHolder.Equals(message))
		    {
		        _nameHolder = message;
		    }
		}

		/// <summary>
		/// Messages about calls from other sets are ignored. For this set's calls, ItemsCount is
		/// reassigned so that bindings re-read the count.
		/// </summary>
		public virtual void Handle(IndividualCall message)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "Handle(IndividualCall^ message)");
				if (_individualCalls.Contains(message))
				{
					ItemsCount = Convert.ToString(_individualCalls.Count);
				}
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "Handle(IndividualCall^ message)");
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// A change to the programmable call options can change the reserved count. ResetOrder
		/// recomputes it and refreshes order and count.
		/// </summary>
		public virtual void Handle(ProgrammableIndividualCallOptionsViewModel noProgrammableIndCall)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "Handle(ProgrammableIndividualCallOptionsViewModel noProgrammableIndCall)");
				ResetOrder();
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "Handle(ProgrammableIndividualCallOptionsViewModel noProgrammableIndCall)");
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the call AddCall appended, or null if AddCall added nothing. That happens when
		/// the global-set check fails or the 255 limit is hit. Comparing counts before and after is
		/// how a refused add is detected.
		/// </summary>
		public virtual object AddData()
		{
			Object newObject;
			try
			{
				int countBefore = _individualCalls.Count;
				AddCall();
				ItemsCount = IndividualCalls.Count.ToString();
				// The newest entry is returned, or null if the add was refused.
				newObject = _individualCalls.Count == countBefore ? null : _individualCalls[_individualCalls.Count - 1];
			}
			catch
			{
				throw ;
			}
			return newObject;
		}

		/// <summary>
		/// Expects a PersonalityViewModel holding the imported data. Its first individual call
		/// set's calls become the selection and are duplicated into this set with the import flag.
		/// The selection points at the imported set's own collection, so the final Clear empties
		/// that collection after the source set is disposed.
		/// </summary>
		public virtual void CompleteImport(object data)
		{
			try
			{
				PersonalityViewModel viewModel = (PersonalityViewModel)data;
				SelectedIndividualCalls = ((IndividualCallSet)viewModel.individualCallSetGridViewModel.IndividualCallSets[0]).IndividualCalls;
				DuplicateCalls(true);
				ItemsCount = IndividualCalls.Count.ToString();
				IndividualCallSet disposeSet = (IndividualCallSet)viewModel.individualCallSetGridViewModel.IndividualCallSets[0];
				(disposeSet as IDisposable)?.Dispose();
				disposeSet = null;
				viewModel = null;
				SelectedIndividualCalls.Clear();
			}
			catch
			{ 
				throw ;
			}
		}

		//Give a flat structure of a set for import export
		[return: MarshalAs(UnmanagedType.I1)]
		public override bool AddSetData(List<string> pSetData)
		{
			// Appends two export cells, the set name and the translated set type. Returns false,
			// adding nothing, when the list is null.
			bool bSuccess = false;

			if (pSetData != null)
			{
				pSetData.Add(Name);
				pSetData.Add(Translator.Translate.Translate("ICallSet").ToString());
				bSuccess = true;
			}
			return bSuccess;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		public override bool AddChannelSetData(List<string> pChannelSetData)
		{
			// Appends the set name and an empty second cell to the channel-set row.
			bool bSuccess = false;

			if (pChannelSetData != null)
			{
				pChannelSetData.Add(Name);
				pChannelSetData.Add("");
				bSuccess = true;
			}
			return bSuccess;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		public override bool AddChannelGridHeader(List<string> pChannelHeader)
		{
			// Writes eight column headers. Their order must match the eight cells AddChannelData
			// writes per call.
			bool bSuccess = false;
			if (pChannelHeader != null)
			{
				pChannelHeader.Add(Translator.Translate.Translate("CallName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("LngName").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Disp").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Unitid").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("AllCall").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("Digital").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("WANNw").ToString());
				pChannelHeader.Add(Translator.Translate.Translate("P25Encrp").ToString());
				bSuccess = true;
			}
			return bSuccess;
		}

		//Add a single data to list
		[return: MarshalAs(UnmanagedType.I1)]
		public override bool AddChannelData(ViewModelBase pChannel, List<string> pChannelData)
		{
			// A direct cast, so a channel of another type throws InvalidCastException, while a
			// null channel just returns false.
			IndividualCall iCallChannel;
			bool bSuccess = false;
			iCallChannel = (IndividualCall)pChannel;
			if (iCallChannel != null && pChannelData != null)
			{
				// An empty call name is written as "", but an empty long name or display is
				// written as a single space.
				if (!string.IsNullOrEmpty(iCallChannel.CallName) )
                    pChannelData.Add(iCallChannel.CallName);
                else
                    pChannelData.Add("");
                if (!string.IsNullOrEmpty(iCallChannel.LongName) )
                    pChannelData.Add(iCallChannel.LongName);
				else
					pChannelData.Add(" ");
                if (!string.IsNullOrEmpty(iCallChannel.Display) )
                    pChannelData.Add(iCallChannel.Display);
                else
                    pChannelData.Add(" ");
                // The unit ID is written as its decimal text, and the boolean flags as "TRUE" or
                // "FALSE".
                pChannelData.Add(iCallChannel.UnitId.ToString());
                if (iCallChannel.Allcall)
                    pChannelData.Add("TRUE");
                else
                    pChannelData.Add("FALSE");
                if (iCallChannel.Digital)
                    pChannelData.Add("TRUE");
                else
                    pChannelData.Add("FALSE");
                // The WAN name is added as it stands, so a null name puts a null cell in the row.
                pChannelData.Add(iCallChannel.SelectedP25WanName);
                if (iCallChannel.P25Encrypted)
                    pChannelData.Add("TRUE");
                else
                    pChannelData.Add("FALSE");

				bSuccess = true;
			}
			return bSuccess;
		}

		public override ObservableCollection<Object> GetChannelsList()
		{
			// Rebuilds the grid from the model list and returns the same collection instance.
			// Calls made here get no IsUnitIdPresent handler or ParentObject.
			IndividualCalls.Clear();
			foreach (IndividualCallModel icallModel in CurrentICallSetModel.ListOfChannelOrGroup)
			{
				IndividualCalls.Add(new IndividualCall(icallModel));
			}
			return IndividualCalls;
		}

		/// <summary>
		/// Returns the live selection collection itself, not a copy.
		/// </summary>
		public override ObservableCollection<Object> GetSelectedChannelsList()
		{
			return SelectedIndividualCalls;
		}

		#endregion Functions

		#region Properties

		//Run the global set busines rule after constructing the Individual call set
		[YamlSerialize(YamlSerializeMethod.Never)]
		public void RunGlobalSetBussinessRules()
		{
			// RadioType is set first so that errors raised by the rerun carry the global-set radio
			// type.
			try
			{
				_errorPanelFields.RadioType = RadioTypeForGS;
				RunBusinessRule();
			}
			catch
			{
				throw ;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public Boolean IsSupportedRadioType
		{
			[return : MarshalAs(UnmanagedType.I1)]get
			{
				// True when the active radio ID is one of the listed radios or
				// CommonFunctionalities.IsXLType accepts it.
				return CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_XTL_2500) ||
					CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_T7) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_XTS_3000) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ProTalk_LTR) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Tolt_VXLI_XG75_ASTRO) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Novus_Plus_ASTRO) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ProTalk_Slimline_ASTRO) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_P7200_Radio) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ProTalk_Aspen_ASTRO) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.HT1000) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.Pro7350) ||
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ProTalk_LTR_APX2000L);
			}
		}

        #region ValidationFlags
        /// <summary>
        /// Check for required data validations
        /// </summary>

        [YamlSerialize(YamlSerializeMethod.Never)]
        public Boolean InComplete
        {
            [return: MarshalAs(UnmanagedType.I1)] get
            {
                // Reads the model's HasError flag, not the _inComplete field that CheckInComplete
                // keeps.
                return CurrentICallSetModel.HasError;
            }
        }        

        #endregion

        [CompareProperty("ICALL/Alias List", 12, false, "", "Order", true)]
		public ObservableCollection<Object> IndividualCalls
		{
			// Assigning a new collection runs ResetOrder, which copies the new order into the
			// model list when the collection is non-empty.
			get { return _individualCalls; }
			set 
			{
				_individualCalls = value;
				ResetOrder();
				NotifyOfPropertyChange("IndividualCalls");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public IndividualCall SelectedIndividualCall
		{
			// Set to the newest call by AddCall and Insert, and to the last rebuilt call by
			// ModelPropertiesChanged.
			get { return _selectedIndividualCall; }
			set
			{
				_selectedIndividualCall = value;
                RaisePropertyChanged("SelectedIndividualCall");
				
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<Object> SelectedIndividualCalls
		{
			get { return _selectedIndividualCalls; }
			set
			{
				_selectedIndividualCalls = value;
				RaisePropertyChanged("SelectedIndividualCalls");
			}
		}

		public String ItemsCount
		{
			// The getter ignores any assigned value and returns the model list count. With 12
			// model entries it returns "12", even right after ItemsCount = "5". The setter exists
			// to raise the change notice.
			get 
			{
				String value=CurrentICallSetModel.ListOfChannelOrGroup.Count.ToString();
				_itemsCount = value;
				return value; 
			}
			set
			{
				_itemsCount = value;
				RaisePropertyChanged("ItemsCount");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public Boolean IsCreateEnable
		{
			// False once reserved plus real calls reach 255. Otherwise the ternary yields true
			// whether or not the radio type is supported.
			[return: MarshalAs(UnmanagedType.I1)]get
			{
				Boolean returnValue = true;
				if (IndividualCallCount >= 255)
				{
					returnValue = false;
				}
				else
				{
					returnValue = (!IsSupportedRadioType) ? returnValue : true; //allow to add a value only if the radio type supported by it
				}
				return returnValue;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public Boolean IsIndividualCountReached
		{
			// Returns false once 255 is reached and true while more calls fit. It is also true
			// when IndividualCalls is null.
			[return: MarshalAs(UnmanagedType.I1)]get
			{
				if (this.IndividualCalls != null && this.IndividualCallCount >= 255)
				{
					return false;
				}
				return true;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public int ReservedCalls
		{
			// Recomputes on every read and stores the result in _reservedCalls. With options "20"
			// it gives 20. On the global page or an ASTRO_T7 radio it gives 0.
			get 
			{
				ProgrammableIndividualCallOptionsModel options = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptionIndex);
				if (options != null)
				{
					_reservedCalls = Convert.ToInt32(options.SelectedIndividualCallNumber);
				}
				else
				{
					_reservedCalls = 10;
				}

				if (IsGlobalSetPage || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_T7) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVIEW_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D2 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProColor_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.LifeCom_LGND || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse75_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse200_D1)
				{
					_reservedCalls = 0;
				}
				return _reservedCalls; 
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public int IndividualCallCount
		{
			// Reserved plus real calls. For example, 10 reserved and 245 calls give 255, which
			// blocks adds, duplicates and inserts. Reading it also refreshes _reservedCalls and
			// _individualCallCount.
			get 
			{
				ProgrammableIndividualCallOptionsModel options = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptionIndex);
				if (options != null)
				{
					_reservedCalls = Convert.ToInt32(options.SelectedIndividualCallNumber);
				}
				else
				{
					_reservedCalls = 10;
				}

				if (IsGlobalSetPage || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_T7) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVIEW_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D2 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProColor_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.LifeCom_LGND || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse75_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse200_D1)
				{
					_reservedCalls = 0;
				}
				_individualCallCount = _reservedCalls + _individualCalls.Count;
				return _individualCallCount; 
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public Boolean IsEditable
		{
			// The getter asks IsEditableBasedOnAAC for the individual call privilege and never
			// reads _isEditable. The setter only stores the value and notifies.
			[return: MarshalAs(UnmanagedType.I1)]get
			{
				return IsEditableBasedOnAAC(P25NetworkPrivilege.IndividualCall);
			}

			[param: MarshalAs(UnmanagedType.I1)]set
			{
				_isEditable = value;
				NotifyOfPropertyChange("IsEditable");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public int MaxICallGridItemCount
		{
			// Uses the cached _reservedCalls without recomputing it. With 10 cached reserved calls
			// a non-listed radio gets 245, and listed radios always get 255.
			get
			{
				int returnValue;
				if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ASTRO_T7) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVIEW_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVoice_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVoice_D2 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProColor_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.LifeCom_LGND && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Eclipse75_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Eclipse200_D1)
				{
					returnValue = 255 - _reservedCalls;
				}
				else
				{
					returnValue = 255;
				}
				return returnValue;
			}
		}
		#endregion Properties

		public IndividualCallSetModel CurrentICallSetModel
		{
			get { return _currentICallSetModel; }
		}

		/// <summary>
		/// Exposes the model's list directly, so the setter replaces the model's list itself.
		/// </summary>
		public ObservableCollection<ChildDataElementModel> IndiVidualCallModelList
		{
			get { return CurrentICallSetModel.ListOfChannelOrGroup; }
			set { CurrentICallSetModel.ListOfChannelOrGroup = value; }
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		//Get the Model changed call back (Model -> ViewModel)
		public override void ModelPropertiesChanged(object sender, EventArgs e)
		{
			// _validationflag is raised for the rebuild and lowered at the end. If anything throws
			// in between, it stays set.
			try
			{
				_validationflag = true;
				base.ModelPropertiesChanged(sender, e);
				//update the IndividualCall Model and View Model.
				List<Object> callList = new List<object>();
				// The grid is rebuilt from scratch from the model. Each model entry gets its
				// parent and personality before its business rules run.
				IndividualCalls.Clear();
				foreach (IndividualCallModel indCall in CurrentICallSetModel.ListOfChannelOrGroup)
				{
					IndividualCall iCall = new IndividualCall(indCall);
					iCall.ParentObject = this;
					IndividualCalls.Add(iCall);
					indCall.ParentModel = CurrentICallSetModel;
					indCall.CurrentPersonalityModel = CurrentPersonalityModel;

					indCall.RunBusinessRule();
				}

				// Refreshes every property on each call. Assigning the selection in the loop
				// leaves the last call selected, or the old selection if the list is empty.
				foreach (IndividualCall indCall in IndividualCalls)
				{
					indCall.NotifyOfPropertyChange("");
					SelectedIndividualCall = indCall;
				}

				// An empty property name refreshes all of this set's bindings.
				this.NotifyOfPropertyChange("");
				_validationflag = false;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Publishes this set through the aggregator only when the error state flips. For example,
		/// going from no errors to one error publishes once. InComplete is re-raised on every call.
		/// </summary>
		private void CheckInComplete()
		{
			if (_inComplete != ((null != _errors && _errors.Count > 0) ? true : false))
			{
				_inComplete = (null != _errors && _errors.Count > 0) ? true : false;
				_eventAggregator.Publish(this);
			}
			RaisePropertyChanged("InComplete");

		}

		private void ErrCountChanged(object sender, EventArgs e)
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
				CheckInComplete();
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "ErrCountChanged(Object^ Sender, EventArgs^  e)");
			}
			catch (Exception)
			{
				throw;
			}
		}

		#region Event Functions

		/// <summary>
		/// Wires the error-count handler, aggregator messages and collection changes.
		/// UnSubscribeEvents detaches the same three.
		/// </summary>
		private void SubscribeEvents()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "SubscribeEvents()");
			IsErrorCountChanged += new EventHandler(ErrCountChanged);
			_eventAggregator.Subscribe(this);
			_individualCalls.CollectionChanged += new NotifyCollectionChangedEventHandler(SetsCollection_Changed);
			Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "SubscribeEvents()");
		}

		private void UnSubscribeEvents()
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "UnSubscribeEvents()");
			IsErrorCountChanged -= ErrCountChanged;
			_individualCalls.CollectionChanged -= SetsCollection_Changed;
			_eventAggregator.Unsubscribe(this);
			Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "UnSubscribeEvents()");
		}

		/// <summary>
		/// The set and each call are unsubscribed while their rules rerun, then resubscribed. This
		/// leaves the set subscribed even if it was not before.
		/// </summary>
		private void RunBusinessRule()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "RunBusinessRule()");
				UnSubscribeEvents();
				IndividualCall icall;
				for (int i = 0; i < _individualCalls.Count; i++)
				{
					icall = null;
					icall = (IndividualCall)_individualCalls[i];
					icall.UnSubscribeEvents();
					icall.SetDefaultErrorFields();
					// Assigning a property to itself runs its setter again, which is how these
					// fields are revalidated.
					icall.SelectedP25Wan = icall.SelectedP25Wan;
					icall.Order = icall.Order;
					icall.CheckInComplete();
					icall.SubscribeEvents();
				}
				SubscribeEvents();
				// The getter reads the model count and the setter raises the change notice.
				ItemsCount = ItemsCount;
				RaisePropertyChanged("InComplete");
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "RunBusinessRule()");
			}
			catch (Exception)
			{
				throw;
			}
		}

		#endregion Event Functions

		//Add a new call at the end of list
		public void AddCall()
		{
			// The add only goes ahead when IsGlobalSetModified allows it.
			IndividualCall indCall = null;
            IndividualCallModel indiCallModel = null;
            try
			{
                //Disallow to perform add Icall in Global set for ASTRO_T7 radio 
                if (IsGlobalSetModified())
                {
                    Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "AddCall()");

                    // Only forces 0 here. Otherwise _reservedCalls keeps whatever value was last
                    // computed elsewhere.
                    if (IsGlobalSetPage || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == Convert.ToInt32(Radios.ASTRO_T7) || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.ProVIEW_D1 || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.ProVoice_D1 || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.ProVoice_D2 || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.ProColor_D1 || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.LifeCom_LGND || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.Eclipse75_D1 || Convert.ToInt32(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) == (int)Radios.Eclipse200_D1)
                    {
                        _reservedCalls = 0;
                    }

                    // Strict limit: 244 calls plus 10 reserved is 254, so a call is added; at 245
                    // calls the add is refused and the limit message is set.
                    if (_individualCalls.Count + _reservedCalls < 255)
                    {
                        // During an import, error UI updates are switched off around the add and
                        // switched back on after.
                        if(ImportViewModel.ImportInitiated)
                            CurrentPersonalityModel.isErrorUIUpdateNeeded = false;

                        indiCallModel = CurrentPersonalityModel.AddChannel<IndividualCallModel>(CurrentICallSetModel);
                        indCall = new IndividualCall(indiCallModel);
                        indCall.IsUnitIdPresent -= IsUnitIdPresent;
                        indCall.IsUnitIdPresent += IsUnitIdPresent;
                        // The order comes from the cached count plus one, padded to three digits.
                        // A cached 12 gives "013".
                        indCall.Order = (_individualCallCount + 1).ToString("000");
                        _individualCalls.Add(indCall);
                        // The unit ID is set after the handler is attached and the call is in the
                        // list. A value of 0 never counts as a duplicate.
                        indCall.UnitId = 0;

                        if (ImportViewModel.ImportInitiated)
                            CurrentPersonalityModel.isErrorUIUpdateNeeded = true;

                        NotifyOfPropertyChange("IsIndividualCountReached");
                        SelectedIndividualCall = indCall;
                    }
                    else
                    {
                        IsItemsCountExceeded = true;
                        ItemsCountExceededMsg = Translator.Translate.Translate("TryToEcdIndvLmt").ToString();
                        Logger.Debug(Logger.ScreenType.VM, "IndividualCallSet", "AddCall()", "Indivitual Call set exceed the limit: 255");
                    }
                    Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "AddCall()");
                }
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void RemoveCalls()
		{
            try
            {

				//Disallow to perform delete Icall in Global set for  ASTRO_T7 radio 
                if (IsGlobalSetModified())
                {
                    // Performance timestamps use HH:mm:ss.fff with the invariant culture so log
                    // entries compare consistently.
                    if (CommonFunctionalities.PersTimeLoggingEnable)
                    {
                        DateTime iCallDelete = DateTime.Now;
                        Logger.Log(RPMLogType.PerformanceLog, "Icalls delete start time : ", iCallDelete.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                    }

                    Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "RemoveCalls()");

                    // Nothing happens without a selection or when the user declines the delete
                    // confirmation.
                    if (SelectedIndividualCalls != null && SelectedIndividualCalls.Count > 0)
                    {
                        if (((BaseSetsViewModel)BaseSet).DeleteConfirmationDialogHandleDelMsg() == true)
                        {
                            ProgressBar.ShowProgressBar("Deleting Selected Call(s)");
                            foreach (IndividualCall element in SelectedIndividualCalls)
                            {
                                // Each selected call is removed from the model through the
                                // personality, then from the grid, then disposed.
                                CurrentPersonalityModel.RemoveChannel<IndividualCallModel>(CurrentICallSetModel, element.CurrentICallModel);
                                _individualCalls.Remove(element);
                                Logger.Info(Logger.ScreenType.VM, "IndividualCallSet", "RemoveCalls()", "Indivitual call Set order ", element.Order, "is removed");
                                (element as IDisposable)?.Dispose();
                            }
                            // After removal, the first remaining model entry reruns
                            // ValidateUnitOrder.
                            if (CurrentICallSetModel.ListOfChannelOrGroup.Count > 0)
                            {
                                IndividualCallModel firstModel = CurrentICallSetModel.ListOfChannelOrGroup[0] as IndividualCallModel;
                                firstModel?.ValidateUnitOrder();
                                firstModel = null;
                            }
                            ProgressBar.StopProgressbar();
                            NotifyOfPropertyChange("IsIndividualCountReached");
                            // Rewrites the model list in grid order. When no calls remain it
                            // leaves the model list as RemoveChannel left it.
                            ResetOrder();
                        }
                    }

                    if (CommonFunctionalities.PersTimeLoggingEnable)
                    {
                        DateTime iCallDelete = DateTime.Now;
                        Logger.Log(RPMLogType.PerformanceLog, "Icalls delete end time : ", iCallDelete.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                    }

                    Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "RemoveCalls()");
                }
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// bImportOperation only changes the progress text. The import state passed to
		/// DuplicateChannel comes from ImportViewModel.ImportInitiated.
		/// </summary>
		public void DuplicateCalls(Boolean bImportOperation)
		{
			IndividualCall indCall = null;
			IndividualCallModel indiCallModel = null;

            if (IsGlobalSetModified())
            {
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime iCallDup = DateTime.Now;
                    Logger.Log(RPMLogType.PerformanceLog, "Icalls duplicate start time : ", iCallDup.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()");
                StringBuilder sb = null;

                if (SelectedIndividualCalls != null && SelectedIndividualCalls.Count > 0)
                {
                    // Duplicating must keep the total at 255 or below. At 250 with 5 selected the
                    // total is exactly 255 and allowed; with 6 selected the message shows and the
                    // method returns early, skipping the end-time log.
                    if ((IndividualCallCount < 255) && ((_selectedIndividualCalls.Count + IndividualCallCount) <= 255))
                    {
                        try
                        {
                            sb = null;
                            if (bImportOperation)
                                ProgressBar.ShowProgressBar("Importing Call(s)");
                            else
                                ProgressBar.ShowProgressBar("Duplicating Selected Call(s)");

                            foreach (IndividualCall element in SelectedIndividualCalls)
                            {
                                // Calls the user may not edit are not copied. Their orders are
                                // collected and reported in one message after the loop.
                                if (element.IsEditable == true)
                                {
                                    indiCallModel = CurrentPersonalityModel.DuplicateChannel<IndividualCallModel>(CurrentICallSetModel, element.CurrentICallModel, ImportViewModel.ImportInitiated) as IndividualCallModel;
                                    indCall = new IndividualCall(indiCallModel);
                                    indCall.IsUnitIdPresent -= IsUnitIdPresent;
                                    indCall.IsUnitIdPresent += IsUnitIdPresent;
                                    // Outside the listed radios, orders start after the reserved
                                    // calls. With 10 reserved and 20 calls a copy gets "031"; on a
                                    // listed radio it gets "021". The count is re-read each pass,
                                    // so later copies number upward.
                                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ASTRO_T7) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVIEW_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVoice_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProVoice_D2 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.ProColor_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.LifeCom_LGND && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Eclipse75_D1 && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != (int)Radios.Eclipse200_D1)
                                    {
                                        indCall.Order = (IndividualCallCount + 1).ToString("000");
                                    }
                                    else
                                    {
                                        indCall.Order = (_individualCalls.Count + 1).ToString("000");
                                    }
                                    _individualCalls.Add(indCall);
                                    // The self-assignment runs the UnitId setter again now that
                                    // this set's IsUnitIdPresent handler is attached.
                                    indCall.UnitId = indCall.UnitId;
                                    NotifyOfPropertyChange("IsIndividualCountReached");
                                     Logger.Info(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()", "Indivitual Call order ", indCall.Order, "is added by duplicate");
                                }
                                else
                                {
                                    if (sb == null)
                                        sb = new StringBuilder();
                                    sb.AppendLine(string.Format("\nChannel # - {0}", element.Order));
                                }
                            }
                            ProgressBar.StopProgressbar();
                            if (sb != null)
                            {
                                sb.Insert(0, Translator.Translate.Translate("AACSetDuplicateIndividualCall").ToString() + "\n");
                                RPMMessageBox.Show(sb.ToString(), "AAC Duplicate", MessageBoxButton.OK);
                            }
                        }
                        catch (Exception)
                        {
                            // Logs and rethrows, so callers still see the failure.
                            Logger.Error(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()", "Exception catched");
                            Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()");
                            throw;
                        }
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdIndvLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()", "Indivitual Call exceed the limit: 255");
                        Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()");
                        return;
                    }
                }

                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    DateTime iCallDup = DateTime.Now;
                    Logger.Log(RPMLogType.PerformanceLog, "Icalls duplicate end time : ", iCallDup.ToString("HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture));
                }
                Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "DuplicateCalls()");
            }
		}

		/// <summary>
		/// Non-import entry point; the progress text reads as duplicating.
		/// </summary>
		public void DuplicateCalls()
		{
			try
			{
				DuplicateCalls(false);
			}
			catch
			{
				throw ;
			}
		}

		public void ResetOrder()
		{
			try
			{
				Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "ResetOrder()");

				// Same reserved-call rule as elsewhere, but with null checks along the personality
				// path. A missing synopsis or band split then means the radio-ID test is skipped,
				// not that it throws.
				ProgrammableIndividualCallOptionsModel options = CurrentPersonalityModel.GetOption<ProgrammableIndividualCallOptionsModel>(ViewModelEnum.ProgrammableIndividualCallOptionIndex);
				if (options != null)
				{
					_reservedCalls = Convert.ToInt32(options.SelectedIndividualCallNumber);
				}
				else
				{
					_reservedCalls = 10;
				}

				if (IsGlobalSetPage || (CurrentPersonalityModel != null && CurrentPersonalityModel.PersonalitySynopsisModel != null && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit != null && (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ASTRO_T7) || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVIEW_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProVoice_D2 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.ProColor_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.LifeCom_LGND || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse75_D1 || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == (int)Radios.Eclipse200_D1)))
				{
					_reservedCalls = 0;
				}

				// The model list is cleared and refilled in grid order, so grid position defines
				// each model entry's place. Null entries are skipped, and an empty grid leaves the
				// model list untouched.
				if (_individualCalls != null && _individualCalls.Count > 0)
				{
					CurrentICallSetModel.ListOfChannelOrGroup.Clear();
					foreach (IndividualCall element in _individualCalls)
					{
						if (element != null)
						{
							CurrentICallSetModel.ListOfChannelOrGroup.Add(element.CurrentICallModel);
							// Tells each call to re-read Order so the grid shows the new
							// numbering.
							element.NotifyOfPropertyChange("Order");
						}
					}
				}
				NotifyOfPropertyChange("ItemsCount");
				Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "ResetOrder()");
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void Insert()
		{
			try
			{
                if (IsGlobalSetModified())
                {
					Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "Insert()");
                    //set the name holder for the newly created data element.
                    PersonalityDistributor._currentPersViewModel.TempNameHolder = _nameHolder;
                    IndividualCall indCall = new IndividualCall();
                    // Inserting needs room under 255, a selection collection and at least one
                    // existing call. An empty grid gets the limit message instead.
                    if (IndividualCallCount < 255 && SelectedIndividualCalls != null && _individualCalls.Count > 0)
                    {
                        // The loop finds the lowest grid index among the selected calls. With
                        // selected indices 4, 2 and 7 the new call goes in at 2, pushing the
                        // others down. With an empty selection the array's default 0 inserts at
                        // the top.
                        var sortedSelectedList = new int[_individualCalls.Count];
                        int count = 0;
                        int startRow = 0;
                        foreach (var channel in SelectedIndividualCalls)
                        {
                            sortedSelectedList[count] = _individualCalls.IndexOf(channel);
                            count++;
                        }
                        startRow = count;
                        int index = 0;
                        int selectedIndex = sortedSelectedList[0];
                        while (startRow != 0)
                        {
                            int currentValue = sortedSelectedList[index++];
                            selectedIndex = (selectedIndex <= currentValue) ? selectedIndex : currentValue;
                            startRow--;
                        }
                        _individualCalls.Insert(selectedIndex, indCall);
                        indCall.IsUnitIdPresent += IsUnitIdPresent;
                        // This order is provisional; ResetOrder below copies the grid, including
                        // the new call's own model, into the model list.
                        indCall.Order = (_individualCalls.Count).ToString("000");
                        indCall.UnitId = 0;
                        NotifyOfPropertyChange("IsIndividualCountReached");
                        SelectedIndividualCall = indCall;
                    }
                    else
                    {
                        RPMMessageBox.Show(Translator.Translate.Translate("TryToEcdIndvLmt").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
                        Logger.Debug(Logger.ScreenType.VM, "IndividualCallSet", "AddCall()", "Indivitual Call set exceed the limit: 255");
                    }
					ResetOrder();
					Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "Insert()");
                }
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Fires on every add, remove or clear of the grid collection. Reassigning ItemsCount
		/// raises its change notice so the displayed count updates.
		/// </summary>
		public void SetsCollection_Changed(Object Sender, NotifyCollectionChangedEventArgs e)
		{
			Logger.TraceEnterMethod(Logger.ScreenType.VM, "IndividualCallSet", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
			ItemsCount = Convert.ToString(_individualCalls.Count);
			Logger.TraceExitMethod(Logger.ScreenType.VM, "IndividualCallSet", "SetsCollection_Changed(Object^ Sender, NotifyCollectionChangedEventArgs^  e)");
		}

	}
}
