/*
 * A view model for one programmable phone call held in a phone call set, wrapping a
 * PhoneCallModel. Property getters read the model directly, and setters write both a local backing
 * field and the model. A setter only writes when there is no ParentObject or when that
 * PhoneCallSet's IsGlobalSetModified accepts the old and new values; it then raises a change
 * notification. Only the copy constructor subscribes to the event aggregator. After that,
 * error-count changes run CheckInComplete, which publishes this instance, and NameHolder messages
 * keep the error-panel name current. Dispose deactivates and unsubscribes before disposing the
 * base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Model;
using RPM2_Utilities;
using System.Yaml.Serialization;


namespace RPM2_ViewModel
{
	/// <summary>
	/// Represents a sets sum of Programmable Phone Call.
	/// </summary>
	[DefaultMember("Item")]
	public class PhoneCall : ErrorModelBase, IHandle<NameHolder>
	{
		[System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
		public bool _validationflag;
		#region fields and properties
		/// <summary>
		/// NameHolder object.
		/// </summary>
		private NameHolder _nameHolder;
		/// <summary>
		/// Order Field.
		/// </summary>
		private string _Order;
		/// <summary>
		/// Call Name Field.
		/// </summary>
		private string _callName;
		/// <summary>
		/// Long Name Field.
		/// </summary>
		private string _longName;
		/// <summary>
		/// Number Field.
		/// </summary>
		private string _number;

		/// <summary>
		/// Call Display List.
		/// </summary>
		private List<string> _callDisplayList;
		/// <summary>
		/// Call Display Field.
		/// </summary>
		private string _callDisplay;
		/// <summary>
		/// IsCallDisplayListEnable Field.
		/// </summary>
		private bool _isCallDisplayListEnable;
		/// <summary>
		/// IsCallEncrypted Field.
		/// </summary>
		private bool _isCallEncrypted;
		/// <summary>
		/// CallDigital Field.
		/// </summary>
		private bool _callDigital;
		/// <summary>
		/// Is InComplete.
		/// </summary>
		private bool _inComplete;
		/// <summary>
		/// Show Message Possible or Valid.
		/// </summary>
		private bool _showMessage;

		/// <summary>
		/// is P25Encryption Enable.
		/// </summary>
		private bool _p25EncryptionEnable;

        /// <summary>
        /// CurrentPCallModel.
        /// </summary>
		private PhoneCallModel _currentPCallModel;
		/// <summary>
		/// Current BaseSetViewmodel.
		/// </summary>
		private object _baseSetsViewmodel;
		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of PhoneCall class.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="nameHolder"></param>
		public PhoneCall(PhoneCall source, NameHolder nameHolder) : base(source)
		{
			// Set to true only as the last step of the try block. If any step throws first, the
			// finally block calls base.Dispose(true) on the half-built instance before the
			// exception propagates.
			bool constructed = false;


			try
			{
				// The aggregator must be assigned here, because SubscribeEvents at the end of this
				// block calls Subscribe on it.
				_eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				_nameHolder = nameHolder;
				_currentPCallModel = source._currentPCallModel;
				_Order = source._Order;
				_callName = source._callName;
				_longName = source._longName;
				_number = source._number;
				// The list reference is shared with the source, but the CallDisplayList getter
				// replaces it with a fresh list on every read.
				_callDisplayList = source._callDisplayList;
				_callDisplay = source._callDisplay;
				_isCallDisplayListEnable = source._isCallDisplayListEnable;
				_isCallEncrypted = source._isCallEncrypted;
				_callDigital = source._callDigital;
				_inComplete = source._inComplete;
				_showMessage = source._showMessage;
				_p25EncryptionEnable = source._p25EncryptionEnable;

				// SetDefaultErrorFields reads _nameHolder, so it must run after the assignment
				// above. It also overwrites the additional error string with its default, which
				// the next line then restores from the source.
				this.SetDefaultErrorFields();
				_errorPanelFields._additionalErrorString = source._errorPanelFields._additionalErrorString;
				// Passes the source's parent and own ids, then the new holder's id, this copy's
				// Guid and the holder's object, so the source's errors are carried over to the
				// copy under its new parent.
				CopyErrorFromChild(source._nameHolder._guid, source._guid, nameHolder._guid, Guid, nameHolder.@object, this);
				UpdateNameInErrorPanel(nameHolder._guid, nameHolder._currentName);
				// Subscribing last means the handlers attach only once every field above is
				// populated.
				SubscribeEvents();
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of PhoneCall class.
		/// </summary>
		/// <param name="set">PhoneCallModel Object</param>
		public PhoneCall(PhoneCallModel set) : base(set)
		{
			bool constructed = false;

			try
			{
				// These defaults only fill backing fields. Every getter except Order reads the
				// model, so the model's own values are left unchanged here.
				_currentPCallModel = set;
				_showMessage = true;
				_callName = "";
				_longName = "";
				_number = "";
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null &&
					PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					// P25 encryption starts enabled only on the global set page; otherwise it
					// keeps the bool default of false.
					_p25EncryptionEnable = true;
				}
				// Matches the third entry that CallDisplayList offers.
				_callDisplay = "Alpha & Numeric";
				_isCallEncrypted = false;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}
		#endregion

		#region methods
		/// <summary>
		/// Create Instance
		/// </summary>
		public PhoneCall()
		{
			bool constructed = false;

			try
			{
				// A temporary NameHolder on the current personality view model takes priority over
				// the synopsis ObjectHolder. If neither yields a PhoneCallSet with a set model,
				// _currentPCallModel stays null.
				if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.TempNameHolder != null)
				{
					NameHolder nameHolder = PersonalityDistributor._currentPersViewModel.TempNameHolder;
					_nameHolder = nameHolder;
					PhoneCallSet phoneCallSet = nameHolder.@object as PhoneCallSet;
					if (null != phoneCallSet && null != phoneCallSet.CurrentPCallSetModel)
					{
						// Creates a new call model under the set's model. The new model's
						// CurrentPersonalityModel is then cleared, and the model becomes
						// CurrentElement, which the InComplete getter reads.
						PhoneCallModel pCall = CurrentPersonalityModel.AddChannel<PhoneCallModel>(phoneCallSet.CurrentPCallSetModel, false);
						_currentPCallModel = pCall;
						pCall.CurrentPersonalityModel = null;
						CurrentElement = _currentPCallModel;
					}
				}
				else if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null &&
					PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder != null &&
					PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as PhoneCallSet != null)
				{
					PhoneCallSet phoneCallSet = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder as PhoneCallSet;
					if (phoneCallSet.CurrentPCallSetModel != null)
					{
						// Only this branch assigns Parent and ParentObject. The setters cast
						// ParentObject to PhoneCallSet for the IsGlobalSetModified check.
						Parent = PersonalityDistributor.CurrentPersonalitySynopsisVM.ObjectHolder;
						ParentObject = phoneCallSet;
						PhoneCallModel pCall = CurrentPersonalityModel.AddChannel<PhoneCallModel>(phoneCallSet.CurrentPCallSetModel, false);
						_currentPCallModel = pCall;
						pCall.CurrentPersonalityModel = null;
						CurrentElement = _currentPCallModel;
					}
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Unsubscribe
		/// </summary>
		private void DeactivateAndUnsubscribe()
		{
			// Deactivation runs before the event handlers are detached.
			this.ViewModelDeactivate();
			this.UnSubscribeEvents();

		}
		/// <summary>
		/// Does SubscribeEvents.
		/// </summary>
		public void SubscribeEvents()
		{
			// Error-count changes route to CheckInComplete. Subscribe registers this instance for
			// NameHolder messages through IHandle<NameHolder>.
			this.IsErrorCountChanged += this.ErrCountChanged;
			_eventAggregator.Subscribe(this);
		}
		/// <summary>
		/// Does UnSubscribeEvents.
		/// </summary>
		public void UnSubscribeEvents()
		{
			this.IsErrorCountChanged -= this.ErrCountChanged;
			_eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Does SetDefaultErrorFields.
		/// </summary>
		public virtual void SetDefaultErrorFields()
		{
			// Describes to the error panel where this call's errors belong: the element kind, the
			// owning holder's name, guid and object, and this instance as the child.
			this._errorPanelFields.Element = "Phone Call";
			NameHolder nameHolder = this._nameHolder;
			if (null != nameHolder)
			{
                _errorPanelFields.Name = nameHolder._currentName;
				_errorPanelFields.Guid = _nameHolder._guid;
				_errorPanelFields.ErrObject = _nameHolder.@object;
				// The holder's object is cast to ErrorModelBase, so a holder carrying any other
				// type throws InvalidCastException here.
				IsGlobelSet = ((ErrorModelBase)_nameHolder.@object).IsGlobelSet;
			}

			_errorPanelFields.ChildGuid = Guid;

			_errorPanelFields.ErrChildObject = this;
			// A default that the copy constructor replaces with the source's string right after
			// this call.
			_errorPanelFields.AdditionalErrorString = " for Call 0000"; 
			_errorPanelFields.Field = "";
			_errorPanelFields.Detail = "";
			_errorPanelFields.ControlName = "";
			// This reads baseSetViewModel on the current personality view model without a null
			// check. The radio type is "All" on the global page and empty otherwise.
			if (PersonalityDistributor._currentPersViewModel.baseSetViewModel.IsGlobalPage)
			{
				_errorPanelFields.RadioType = "All";
			}
			else
			{
				_errorPanelFields.RadioType = "";
			}
		}
		/// <summary>
		/// Does Handle.
		/// </summary>
		/// <param name="message"></param>
		public virtual void Handle(NameHolder message)
		{
			// The message only replaces the stored holder when it equals the current one. The
			// error panel then shows the message's current name; messages for other holders are
			// ignored.
			if (this._nameHolder.Equals(message))
			{
				_nameHolder = message;
                _errorPanelFields.Name = message._currentName;
			}
		}

		/// <summary>
		/// Does CheckInComplete.
		/// </summary>
		public void CheckInComplete()
		{
			bool @new;
			Dictionary<string, string> thatField = this._errors;
			// A null or empty error dictionary counts as complete. Any single entry marks the call
			// incomplete.
			if (null != thatField && thatField.Count > 0)
			{
				@new = true;
			}
			else
			{
				@new = false;
			}
			_inComplete = @new;
			// The InComplete getter reads CurrentElement.HasError rather than _inComplete, so this
			// notification makes bindings re-read that value.
			RaisePropertyChanged("InComplete");
			// Publishes this instance on the aggregator after the flag and notification are
			// updated.
			this._eventAggregator.Publish(this);
		}
		#endregion

		#region PropertyClass
		/// <summary>
		/// GetOrder.
		/// </summary>
		/// <returns></returns>
		[CompareProperty("Order",1,false,"","",false)]
		public string Order
		{
			get
			{
				// The offset defaults to 10 and is replaced by the options model's selected
				// program phone call number. It is then forced to 0 on the global set page or for
				// XL-type radios.
				int pCallPOL = 10;
				ProgrammablePhoneCallOptionsModel pPhoneCallOptionsModel = this.CurrentPersonalityModel.GetOption<ProgrammablePhoneCallOptionsModel>(ViewModelEnum.ProgrammablePhoneCallOptionsViewModel);
				if (null != pPhoneCallOptionsModel)
				{
					// Convert.ToInt32 throws FormatException if the selected number is a
					// non-numeric string.
					pCallPOL = Convert.ToInt32(pPhoneCallOptionsModel.SelectedProgramPhoneCallNumber);
				}
				if ((null != PersonalityDistributor.CurrentPersonalitySynopsisVM &&
					PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage) ||
					CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
				{
					pCallPOL = 0;
				}
				if (CurrentPCallModel.ParentModel != null)
				{
					// The order is the offset plus the call's index in the parent list plus one,
					// formatted to three digits. For example, offset 10 at index 0 gives "011",
					// and offset 0 at index 4 gives "005". Reading the getter also writes this
					// value into the model.
					CurrentPCallModel.Order = (pCallPOL + ((PhoneCallSetModel)CurrentPCallModel.ParentModel).ListOfChannelOrGroup.IndexOf(CurrentPCallModel) + 1).ToString("000");
					return (pCallPOL + ((PhoneCallSetModel)CurrentPCallModel.ParentModel).ListOfChannelOrGroup.IndexOf(CurrentPCallModel) + 1).ToString("000");
				}
				else
				{
					// Without a parent model, the value last stored by the setter is returned, or
					// null if none was set.
					return _Order;
				}
			}
			set
			{
				// IsGlobalSetModified receives the model's current value and the new one, and the
				// write happens only if it returns true. With no ParentObject the write always
				// happens, and a ParentObject that is not a PhoneCallSet throws
				// InvalidCastException.
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.Order, value))
				{
					_Order = value;
					CurrentPCallModel.Order = value;
					NotifyOfPropertyChange("Order");
				}
			}
		}


		/// <summary>
		/// Get Show Message.
		/// Set to Disable error messages in the Name Column
		/// </summary>
		/// <returns></returns>
		[DefaultValue(false)]
		public bool ShowMessage
		{
			get
			{
				return  _showMessage;
			}
			set
			{
				_showMessage = value;
			}
		}

		/// <summary>
		/// Get Name Holder.
		/// </summary>
		/// <returns></returns>
		public NameHolder Name_Holder
		{
			get
			{
				return _nameHolder;
			}
			set
			{
				_nameHolder = value;
			}
		}


		/// <summary>
		/// Get Call Name.
		/// </summary>
		/// <returns></returns>
		public string CallName
		{
			get
			{
				return CurrentPCallModel.CallName;
			}
			set
			{
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.CallName, value))
				{
					if (value != null)
					{
						// Only non-null input is uppercased. Null is stored as null in both the
						// field and the model.
						value = value.ToUpper();
					}

					_callName = value;
					CurrentPCallModel.CallName = value;
					RaisePropertyChanged("CallName");
				}
			}
		}

		/// <summary>
		/// Get InComplete.
		/// </summary>
		/// <returns></returns>
		[System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
		public bool InComplete
		{
			get
			{
				// Throws NullReferenceException when CurrentElement was never assigned, as in the
				// model constructor shown here.
				return this.CurrentElement.HasError;
			}

		}

		/// <summary>
		/// Get GetLongName.
		/// </summary>
		/// <returns></returns>
		[DefaultValue("")]
		public string LongName
		{
			get
			{
				return CurrentPCallModel.LongName;
			}
			set
			{
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.LongName, value))
				{
					if (value != null)
					{
						// TrimEnd with an empty array trims trailing whitespace only, then
						// uppercases. For example, "  abc  " becomes "  ABC".
						value = value.TrimEnd(new char[0]).ToUpper();
					}
					if (value == null)
					{
						// A null long name is stored as an empty string, so the model never
						// receives null from this setter.
						_longName = string.Empty;
						CurrentPCallModel.LongName = string.Empty;
					}
					else
					{
						_longName = value;
						CurrentPCallModel.LongName = value;
					}
					RaisePropertyChanged("LongName");
				}
			}

		}


		/// <summary>
		/// Get Number.
		/// </summary>
		/// <returns></returns>
		public string Number
		{
			get
			{
				return CurrentPCallModel.Number;
			}
			set
			{
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.Number, value))
				{
					if (value != null)
					{
						// As with CallName, null is passed through to the model unchanged.
						value = value.ToUpper();
					}

					_number = value;
					CurrentPCallModel.Number = value;
					RaisePropertyChanged("Number");
				}
			}
		}

		/// <summary>
		/// Get or Set Call Display List.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>

		public List<string> CallDisplayList
		{
			get
			{
				 // The getter builds a new three-item list on every read, so any list given to the
				 // setter is discarded on the next read.
				 _callDisplayList = new List<string>();
				_callDisplayList.Add("Alpha");
				_callDisplayList.Add("Numeric");
				_callDisplayList.Add("Alpha & Numeric");
				return _callDisplayList;
			}
			set
			{
				_callDisplayList = value;
				RaisePropertyChanged("CallDisplayList");
			}
		}

		/// <summary>
		/// Get Call Display.
		/// </summary>
		/// <returns></returns>
		[DefaultValue("Alpha & Numeric")]
		public string CallDisplay
		{
			get
			{
				return CurrentPCallModel.CallDisplay;
			}
			set
			{
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.CallDisplay, value))
				{
					_callDisplay = value;
					CurrentPCallModel.CallDisplay = value;
					RaisePropertyChanged("CallDisplay");
				}
			}
		}

		/// <summary>
		/// Get or Set IsCallDisplayListEnable.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool IsCallDisplayListEnable
		{
			get
			{
				// False only when the page is not the global set page and the active radio is none
				// of the listed types. The global page or any listed radio gives true, overriding
				// whatever the setter stored.
				if ((PersonalityDistributor.CurrentPersonalitySynopsisVM == null ||
					!PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG75) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XA) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XA3) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XV6000) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XV6000P) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XVP2) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XR) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLk) &&
					CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL1250k))
				{
					_isCallDisplayListEnable = false;
				}
				else
				{
					_isCallDisplayListEnable = true;
				}
				return _isCallDisplayListEnable;
			}
			set
			{
				_isCallDisplayListEnable = value;
				RaisePropertyChanged("IsCallDisplayListEnable");
			}
		}

		/// <summary>
		/// Get IsP25EncryptionEnable.
		/// </summary>
		/// <returns></returns>
		[CompareProperty("P25 Encrypted", 7, false, "", "", false)]
		public bool IsP25EncryptionEnable
		{
			get
			{
				// On the global set page the checkbox is always on. Elsewhere it follows the
				// model's CallDigital flag, which the CallDigital setter notifies as
				// IsP25EncryptionEnable.
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM != null && PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					return true;
				}

				return CurrentPCallModel.CallDigital;
			}
		}

		/// <summary>
		/// Get Is Long Name Enable.
		/// </summary>
		/// <returns></returns>
		public bool IsLongNameEnable
		{
			get
			{
				// The long name is editable on the global set page, or for DVP and XL-type radios;
				// every other radio gets false.
				if (PersonalityDistributor.CurrentPersonalitySynopsisVM == null ||
					!PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
				{
					if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.DVP) &&
						!CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Get or Set CallDigital.
		/// </summary>
		/// <returns></returns>
		public bool CallDigital
		{
			get
			{
				return CurrentPCallModel.CallDigital;
			}
			set
			{
				
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.CallDigital, value))
				{
					_callDigital = value;
					CurrentPCallModel.CallDigital = value;
					// Off the global page, the P25 field follows the digital flag.
					// IsP25EncryptionEnable is raised as well because its getter depends on
					// CallDigital.
					if (PersonalityDistributor.CurrentPersonalitySynopsisVM == null ||
						!PersonalityDistributor.CurrentPersonalitySynopsisVM.IsGlobalSetPage)
					{
						_p25EncryptionEnable = value;
					}
					RaisePropertyChanged("CallDigital");
					RaisePropertyChanged("IsP25EncryptionEnable");
				}
			}
		}
       

		/// <summary>
		/// Get or Set IsCallEncrypted.
		/// </summary>
		/// <returns></returns>
		[DefaultValue(false)]
		public bool IsCallEncrypted
		{
			get
			{
				return CurrentPCallModel.IsCallEncrypted;
			}
			set
			{
				
				if (ParentObject == null || ((PhoneCallSet)ParentObject).IsGlobalSetModified(CurrentPCallModel.IsCallEncrypted, value))
				{
					_isCallEncrypted = value;
					CurrentPCallModel.IsCallEncrypted = value;
					RaisePropertyChanged("IsCallEncrypted");
				}
			}
		}
		#endregion

		/// <summary>
		/// Get CurrentPCallModel.
		/// </summary>
		/// <returns></returns>
		public PhoneCallModel CurrentPCallModel
		{
			get
			{
				return _currentPCallModel;
			}
		}

		/// <summary>
		/// Current BaseSetViewmodel.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		[System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
		public object BaseSet
		{
			get
			{
				return _baseSetsViewmodel;
			}
			set
			{
				this._baseSetsViewmodel = value;
			}
		}
		/// <summary>
		/// Does ViewModelDeactivate
		/// </summary>
		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}
		/// <summary>
		/// Does ErrCountChanged.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ErrCountChanged(object sender, EventArgs e)
		{
			// Re-evaluates completeness each time the base reports an error-count change,
			// subscribed in SubscribeEvents.
			CheckInComplete();
		}
		/// <summary>
		/// Dispose method
		/// </summary>
		/// <param name="disposing"></param>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// In the disposing path, base.Dispose(true) runs in finally even if deactivation or
			// unsubscribing throws. The non-disposing path skips both and only disposes the base.
			if (disposing)
			{
				try
				{
					DeactivateAndUnsubscribe();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
