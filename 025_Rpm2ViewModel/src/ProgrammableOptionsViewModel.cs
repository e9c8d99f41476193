/*
 * Holds the editable settings for three programmable side buttons (top, middle, bottom) and an
 * emergency button: translated option lists, the selected text for each, delay strings and, for
 * send-status or send-message choices, a status or message collection taken from the current
 * personality view model. The constructor takes the event aggregator from
 * PersonalityDistributor._currentPersViewModel, subscribes to it, then SetDefaultValues builds the
 * lists, picks the defaults and fills the error-panel fields. Each side's setter raises change
 * notices for that side's enable flag and status collection, and those getters compare the
 * selected text with the translated send-status and send-message texts. Handle refreshes all sides
 * at once, and Dispose unsubscribes before the base cleanup runs.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows;
using System.Yaml.Serialization;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Programmable Options View Panel Model, which inherits ErrorModelBase class
    /// </summary>
    public class ProgrammableOptionsViewModel : ErrorModelBase, IHandle<StatusMessageOptionViewModel>
    {
		/// <summary>
		/// Declared as a raw pointer, so the class must be compiled with unsafe code enabled.
		/// </summary>
		private unsafe CProgButtons* _cProgButtons;
        /// <summary>
        /// Construtor of Programmable Options ViewModel
        /// </summary>
		public ProgrammableOptionsViewModel():base()
        {
			// If subscribing or setting defaults throws, base cleanup runs for the partly built
			// instance before the exception is rethrown to the caller.
			try
			{
				// Requires PersonalityDistributor._currentPersViewModel to be set already; if it
				// is null, a NullReferenceException is caught below and rethrown.
				this._eventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
				this._eventAggregator.Subscribe(this);
				this.SetDefaultValues();
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Unsubscribes this model from the event aggregator
		/// </summary>
		private void UnsubscribeEvents()
		{
			// Called only from Dispose(true), so that the aggregator stops delivering
			// StatusMessageOptionViewModel messages to this instance.
			this._eventAggregator.Unsubscribe(this);
		}

		#region "Members"

		/// <summary>
		/// Set to true only while a selected-status or delay property is assigned to itself, and
		/// reset to false right after.
		/// </summary>
		private bool _validationFlag = false;

		/// <summary>
		/// One list instance backs all three side dropdowns; TopSideList, MiddleSideList and
		/// BottomSideList each return it, so a change to it appears in every dropdown.
		/// </summary>
		List<String> _stringList;
        /// <summary>
        /// Each side's selection is stored as translated display text and is matched against the
        /// option fields below by string equality.
        /// </summary>
        String _topSide;
		String _topSideDelay;
		StatusMessageOptionViewModel _topSideSelectedStatus;
		/// <summary>
		/// Mirrors the last result of IsTopSideEnableInfo; the matching middle and bottom flags
		/// follow the same pattern.
		/// </summary>
		bool _topside;

		String _middleSide;
		String _middleSideDelay;
		StatusMessageOptionViewModel _middleSideSelectedStatus;
		bool _middleside;

		String _bottomSide;
		String _bottomSideDelay;
		StatusMessageOptionViewModel _bottomSideSelectedStatus;
		bool _bottomside;

		String _emergencyButton;
        /// <summary>
        /// Holds two entries: the none option and the emergency-call option.
        /// </summary>
        List<string> _emergencyButtonList;		

        /// <summary>
        /// Set to the translated status or message error text by whichever status-collection getter
        /// last returned a non-empty collection.
        /// </summary>
        private string stsMsgErrMsg;

        /// <summary>
        /// Each option field holds the translated text of one choice; the comparisons in the
        /// getters only work once SetDefaultValues has filled these fields.
        /// </summary>
        private string _none;
        private string _monitorToggle;
        private string _speakerMute;
        private string _frontbacklighttoggle;
        private string _topbacklighttoggle;
        private string _flashlightmode;
        private string _fliptopdisplay;
        private string _scan;
        private string _lockkeypad;
        private string _nuisancedelete;
        private string _talkaroundrepeater;
        private string _secureclear;
        private string _systemup;
        private string _systemdown;
        private string _systemupwrap;
        private string _systemdwonwrap;
        private string _zoneup;
        private string _zonedown;
        private string _zoneupwrap;
        private string _zonedownwrap;
        private string _selectgroupset;
        private string _dropcall;
        private string _sendstatus;
        private string _sendmessage;
        private string _monitorclear;
        private string _emergencycall;
        #endregion

        #region "Handling Event"
        /// <summary>
        /// Handle action of RPM Event Aggregator
        /// </summary>
        /// <param name="message">Action name</param>
		public virtual void Handle(StatusMessageOptionViewModel message)
		{
            // A null message is ignored and nothing is refreshed.
            if (message != null)
            {
				// Raising this change makes a bound view read IsUnityPortableType again, and that
				// getter notifies all three enable-info properties, so one message refreshes every
				// side.
				NotifyOfPropertyChange("IsUnityPortableType");
				this._validationFlag = true;
				// Each selected status is assigned to itself while the flag is set; the setters
				// only store the value and raise no notice.
				this.TopSideSelectedStatus = this.TopSideSelectedStatus;
				this.MiddleSideSelectedStatus = this.MiddleSideSelectedStatus;
				this.BottomSideSelectedStatus = this.BottomSideSelectedStatus;
				this._validationFlag = false;
            }
		}
		#endregion

		#region SetDefaultValues Method

		/// <summary>
		/// Method to set the model default values
		/// </summary>
		public void SetDefaultValues()
		{
			#region Update List values
			// A new list is created on every call, so calling this method again replaces the
			// option list instead of adding duplicates.
			_stringList = new List<string>();

            // Formatting with no arguments returns plain text unchanged, but a translated text
            // that contains a format item such as {0} would throw FormatException.
            _none = 
           (string.Format(RPM2_Utilities.Translator.Translate.Translate("ProgBtnNONE"), new object[0]));
           // The order of Add calls is the dropdown order: none first, then 24 functions, ending
           // with monitor clear, for 25 entries in all.
           _stringList.Add(_none); 

			_monitorToggle =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("MONITORTOGGLE"), new object[0]));
			_stringList.Add(_monitorToggle);

			_speakerMute =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SPEAKERMUTE"), new object[0]));
			_stringList.Add(_speakerMute);

			_frontbacklighttoggle =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("FRONTBACKLIGHTTOGGLE"), new object[0]));
			_stringList.Add(_frontbacklighttoggle);

			_topbacklighttoggle =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("TOPBACKLIGHTTOGGLE"), new object[0]));
			_stringList.Add(_topbacklighttoggle);

			_flashlightmode =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("FLASHLIGHTMODE"), new object[0]));
			_stringList.Add(_flashlightmode);

			_fliptopdisplay =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("FLIPTOPDISPLAY"), new object[0]));
			_stringList.Add(_fliptopdisplay);

			_scan =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("ProgSCAN"), new object[0]));
			_stringList.Add(_scan);

			_lockkeypad =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("LOCKKEYPAD"), new object[0]));
			_stringList.Add(_lockkeypad);

			_nuisancedelete =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("NUISANCEDELETE"), new object[0]));
			_stringList.Add(_nuisancedelete);

			_talkaroundrepeater =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("TALKAROUNDREPEATER"), new object[0]));
			_stringList.Add(_talkaroundrepeater);

			_secureclear =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SECURECLEAR"), new object[0]));
			_stringList.Add(_secureclear);

			_systemup =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SYSTEMUP"), new object[0]));
			_stringList.Add(_systemup);

			_systemdown =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SYSTEMDOWN"), new object[0]));
			_stringList.Add(_systemdown);

			_systemupwrap =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SYSTEMUPWRAP"), new object[0]));
			_stringList.Add(_systemupwrap);

			_systemdwonwrap =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SYSTEMDOWNWRAP"), new object[0]));
			_stringList.Add(_systemdwonwrap);

			_zoneup =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("ZONEUP"), new object[0]));
			_stringList.Add(_zoneup);

			_zonedown =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("ZONEDOWN"), new object[0]));
			_stringList.Add(_zonedown);

			_zoneupwrap =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("ZONEUPWRAP"), new object[0]));
			_stringList.Add(_zoneupwrap);

			_zonedownwrap =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("ZONEDOWNWRAP"), new object[0]));
			_stringList.Add(_zonedownwrap);

			_selectgroupset =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("SELECTGROUPSET"), new object[0]));
			_stringList.Add(_selectgroupset);

			_dropcall =
				(string.Format(RPM2_Utilities.Translator.Translate.Translate("DROPCALL"), new object[0]));
			_stringList.Add(_dropcall);

			// Send status and send message are the only two choices that enable a side's status
			// collection and its enable-info flag.
			_sendstatus =
                (string.Format(RPM2_Utilities.Translator.Translate.Translate("SENDSTATUS"), new object[0]));
			_stringList.Add(_sendstatus);

			_sendmessage =
                            (string.Format(RPM2_Utilities.Translator.Translate.Translate("SENDMESSAGE"), new object[0]));
			_stringList.Add(_sendmessage);

			_monitorclear =
                            (string.Format(RPM2_Utilities.Translator.Translate.Translate("MONITORCLEAR"), new object[0]));
			_stringList.Add(_monitorclear);
			#endregion

			#region SetDefault Button Sides
			// Defaults are written to the fields directly, bypassing the setters, so no change
			// notices fire; a bound view sees them only when it next reads the properties.
			_topSide = _monitorclear;
			_middleSide = _systemup;
			_bottomSide = _systemdown;
			// Delays are kept as text, not numbers, and start at "0.00" for each side.
			_topSideDelay = "0.00"; 
			_middleSideDelay = "0.00"; 
			_bottomSideDelay = "0.00";  
			#endregion

			#region Emergency managed by radio
			// Emergency call is offered only in the emergency list, never in the side-button list.
			_emergencycall =
                (string.Format(RPM2_Utilities.Translator.Translate.Translate("EMERGENCYCALL"), new object[0]));

			List<string> emergencyButtonList = new List<string>();
			_emergencyButtonList = emergencyButtonList;

			_emergencyButtonList.Add(_none);
			_emergencyButtonList.Add(_emergencycall);
			
			// The emergency button defaults to emergency call rather than to none.
			_emergencyButton = _emergencycall;

			#endregion

			#region When Channel changes default IsEnable checkbox values
			// These flags are recomputed by the enable-info getters each time they are read.
			_topside = false;
			_middleside = false;
			_bottomside = false;
			#endregion

			// Error-panel fields are filled last and do not depend on the list values.
			SetDefaultErrorFields();
		}

		/// <summary>
		/// Method to Set Error List Panel Default values
		/// </summary>
		public void SetDefaultErrorFields()
		{
			// Element and Name carry the same panel label; the empty ChildGuid and null
			// ErrChildObject mark the error entry as belonging to this panel itself, not to a
			// child item.
			_errorPanelFields.Element = "Programmable Options";
			_errorPanelFields.Name = "Programmable Options";
			_errorPanelFields.Guid = Guid;
			_errorPanelFields.ErrObject = this;
			_errorPanelFields.ChildGuid = "";
			_errorPanelFields.ErrChildObject = null;
		} 
		#endregion

		#region "ViewModel Properties"

		/// <summary>
		/// Gets Top side Status collection
		/// If Top Side option is send status or send message then this method returns User defined status and Message Collection else return empty collection
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<StatusMessageOptionViewModel> TopSideStatusCollection
        {
            get
            {
                // When the personality has no status/message options, an empty collection is
                // returned whatever the selection is.
                if (PersonalityDistributor._currentPersViewModel.statusmessageOpts != null) 
                {
						this._validationFlag = true;
						this.TopSideSelectedStatus = this.TopSideSelectedStatus;
						this._validationFlag = false;

						// Compares translated strings: for example, if TopSide holds the
						// SENDSTATUS text, the shared Status collection is returned and
						// stsMsgErrMsg becomes the StatusErrMsg translation.
						if (_topSide == _sendstatus)
						{
							stsMsgErrMsg =
							(string.Format(RPM2_Utilities.Translator.Translate.Translate("StatusErrMsg"), new object[0]));
							// Returns the shared collection itself, so a side bound to it sees the
							// same items as any other side showing status.
							return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Status;
						}
						else if (_topSide == _sendmessage)
						{
							stsMsgErrMsg =
							(string.Format(RPM2_Utilities.Translator.Translate.Translate("MessageErrMsg"), new object[0]));
							return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Message;
						}
                }
                // Any other choice, including null, gets a fresh empty collection on each read.
                return new ObservableCollection<StatusMessageOptionViewModel>();
            }
        }

		/// <summary>
		/// Get Top Side selected option
		/// </summary>
		public StatusMessageOptionViewModel TopSideSelectedStatus
        {
			get
			{
				return _topSideSelectedStatus;
			}        
			set
			{
				// A plain store with no change notice; a view that must show the new value needs
				// another notice to read it.
				_topSideSelectedStatus = value;
			}
        }

		/// <summary>
		/// Top Side reference for UseLabelToDisplay for UnityPortable Type radios from Main View panel
		/// True for Unity Portable or XL type else False
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsUnityPortableType
		{
			get
			{
				// Reading this getter has side effects: it raises notices for all three
				// enable-info properties and assigns each delay to itself.
				NotifyOfPropertyChange("IsTopSideEnableInfo");
				NotifyOfPropertyChange("IsMiddleSideEnableInfo");
				NotifyOfPropertyChange("IsBottomSideEnableInfo");

				this._validationFlag = true;
				this.TopSideDelay = this.TopSideDelay;
				this.MiddleSideDelay = this.MiddleSideDelay;
				this.BottomSideDelay = this.BottomSideDelay;
				this._validationFlag = false;

				// True when the active radio ID equals the integer value of Radios.UnityPortable
				// or IsXLType accepts the ID; perSynop and ActiveRadioTypeBandSplit must not be
				// null.
				if ((PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID 
					== Convert.ToInt32(Radios.UnityPortable) )
					|| RPM2_Utilities.CommonFunctionalities.IsXLType(PersonalityDistributor._currentPersViewModel.perSynop.ActiveRadioTypeBandSplit.RadioID))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		
		/// <summary>
		/// Top Side IsEnable info for reference in UI
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsTopSideEnableInfo
		{
			get
			{
				this._validationFlag = true;
				this.TopSideSelectedStatus = this.TopSideSelectedStatus;
				this._validationFlag = false;

				// Only the send-status and send-message texts enable the top side's status
				// selection; any other text, or null, disables it.
				if ((_topSide == _sendstatus) || (_topSide == _sendmessage))
				{
					// The result is cached in _topside as well as returned.
					_topside = true;
					return true;
				}
				else
				{
					_topside = false;
					return false;
				}
			}
		}

		/// <summary>
		/// Top Side Dropdown list property
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
        public List<String> TopSideList
        {
            get
            {
                List<string> _TopSideOptions = new List<string>();
                // Returns the shared option list, so the top dropdown shows the same 25 entries as
                // the other sides.
                return _stringList;
            }

        }

		/// <summary>
		/// Get and set TopSide currently selected value in UI
		/// </summary>
        public String TopSide
        {
            get
            {
                return _topSide;
            }
            set
            {
                // No equality check is made, so the notices below fire even when the same text is
                // set again.
                _topSide = value;
                RaisePropertyChanged("TopSide");
				// These notices make the view read the enable flag and status collection again,
				// and those getters recompute _topside and stsMsgErrMsg.
				NotifyOfPropertyChange("IsTopSideEnableInfo");
				NotifyOfPropertyChange("TopSideStatusCollection");
            }
        }

		/// <summary>
		/// Gets TopSideDelay data
		/// TopSide delay value is always 0.00
		/// </summary>
		public String TopSideDelay
		{
			get
			{
				return _topSideDelay;
			}
			set
			{
				// Any string is stored as given; the setter checks no format and raises no change
				// notice.
				_topSideDelay = value;
			}
		}

		/// <summary>
		/// Middle Side IsEnable info
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsMiddleSideEnableInfo
		{
			get
			{
				// Same self-assignment step as the top side, applied to the middle selection.
				this._validationFlag = true;
				this.MiddleSideSelectedStatus = this.MiddleSideSelectedStatus;
				this._validationFlag = false;

				// The middle side is enabled only for the send-status or send-message text, and
				// the result is also kept in _middleside.
				if ((_middleSide == _sendstatus) || (_middleSide == _sendmessage))
				{
					_middleside= true;
					return true;
				}
				else
				{
					_middleside = false;
					return false;
				}
			}
		}

		/// <summary>
		/// Gets Middle Side dropdown list
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
        public List<String> MiddleSideList
        {
            get
            {
                List<string> _MiddleSideOptions = new List<string>();
                // The middle dropdown uses the same shared list instance as the top and bottom
                // ones.
                return _stringList;
            }

        }

		/// <summary>
		/// Gets and Sets Middle Side Selected value
		/// </summary>
        public String MiddleSide
        {
            get
            {
                return _middleSide;
            }
            set
            {
                // Setting the middle side notifies its status collection and enable flag so that
                // the view re-reads both.
                _middleSide = value;
                RaisePropertyChanged("MiddleSide");
                NotifyOfPropertyChange("MiddleSideStatusCollection");
				NotifyOfPropertyChange("IsMiddleSideEnableInfo");
            }
        }

		/// <summary>
		/// Gets MiddleSide Delay value
		/// MiddleSide delay value is always 0.00
		/// </summary>
		public String MiddleSideDelay
		{
			get
			{
                return _middleSideDelay;
			}
			set
			{
				// Stored without any check or notice, like the top delay.
				_middleSideDelay = value;
			}
		}

		/// <summary>
		/// Gets Middle side Status collection
		/// If Middle Side option is selected then this method returns User defined status and Message Collection else return empty collection
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<StatusMessageOptionViewModel> MiddleSideStatusCollection
        {
            get
            {
                // Same rule as the top side: without status/message options, or for any other
                // choice, an empty collection is returned.
                if (PersonalityDistributor._currentPersViewModel.statusmessageOpts != null)
                {
						this._validationFlag = true;
						this.MiddleSideSelectedStatus = this.MiddleSideSelectedStatus;
						this._validationFlag = false;

						if (_middleSide == _sendstatus)
						{
							stsMsgErrMsg =
							(string.Format(RPM2_Utilities.Translator.Translate.Translate("StatusErrMsg"), new object[0]));
							// Returns the shared Status collection for a send-status choice on the
							// middle side.
							return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Status;
						}
						else if (_middleSide == _sendmessage)
						{
							stsMsgErrMsg =
							(string.Format(RPM2_Utilities.Translator.Translate.Translate("MessageErrMsg"), new object[0]));
							return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Message;
						}
                }
                return new ObservableCollection<StatusMessageOptionViewModel>();
            }
        }

		/// <summary>
		/// Gets Middle Side Selected option
		/// </summary>
		public StatusMessageOptionViewModel MiddleSideSelectedStatus
        {
			get
			{
				return _middleSideSelectedStatus;
			}        
			set
			{
				// A plain store; no change notice is raised.
				_middleSideSelectedStatus = value;
			}
        }

		/// <summary>
		/// Gets Bottom side IsEnable info for referencing in UI
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsBottomSideEnableInfo
		{
			get
			{
				this._validationFlag = true;
				this.BottomSideSelectedStatus = this.BottomSideSelectedStatus;
				this._validationFlag = false;

				// The bottom side is enabled only for the send-status or send-message text, and
				// the result is also kept in _bottomside.
				if ((_bottomSide == _sendstatus) || (_bottomSide == _sendmessage))
				{
					_bottomside = true;
					return true;

				}
				else
				{
					_bottomside = false;
					return false;
				}
			}
		}

		/// <summary>
		/// Gets Bottom side drop list
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
        public List<String> BottomSideList
        {
            get
            {
                List<string> _BottomSideOptions = new List<string>();
                // The bottom dropdown uses the same shared list instance.
                return _stringList;
            }

        }

		/// <summary>
		/// Gets and sets Bottom Side Selected option
		/// </summary>
        public String BottomSide
        {
            get
            {
                return _bottomSide;
            }
            set
            {
                // Setting the bottom side notifies its status collection and enable flag, even
                // when the value is unchanged.
                _bottomSide = value;
                RaisePropertyChanged("BottomSide");
                NotifyOfPropertyChange("BottomSideStatusCollection");
				NotifyOfPropertyChange("IsBottomSideEnableInfo");
            }
        }

		/// <summary>
		/// Gets Bottom side Delay value
		/// Bottom side delay value is always 0.00
		/// </summary>
		public String BottomSideDelay
		{
			get
			{
                return _bottomSideDelay;
			}
			set
			{
				// Stored as given, with no validation or notice.
				_bottomSideDelay = value;
			}
		}

		/// <summary>
		/// Gets Bottom side Status collection
		/// If Bottom Side option is selected then this method returns User defined status and Message Collection else return empty collection
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public ObservableCollection<StatusMessageOptionViewModel> BottomSideStatusCollection
        {
            get
            {
                // Without status/message options the bottom side always gets an empty collection.
                if (PersonalityDistributor._currentPersViewModel.statusmessageOpts != null)
                {
					this._validationFlag = true;
					this.BottomSideSelectedStatus = this.BottomSideSelectedStatus;
					this._validationFlag = false;

					if (_bottomSide == _sendstatus)
					{
						stsMsgErrMsg =
						(string.Format(RPM2_Utilities.Translator.Translate.Translate("StatusErrMsg"), new object[0]));
						// Returns the shared Status collection, and the error text is set to the
						// status message.
						return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Status;
					}
					else if (_bottomSide == _sendmessage)
					{
						stsMsgErrMsg =
						(string.Format(RPM2_Utilities.Translator.Translate.Translate("MessageErrMsg"), new object[0]));
						// Returns the shared Message collection, and the error text is set to the
						// message error text.
						return PersonalityDistributor._currentPersViewModel.statusmessageOpts.Message;
					}
                }
                return new ObservableCollection<StatusMessageOptionViewModel>();
            }
        }

		/// <summary>
		/// Gets Bottom Side Selected option
		/// </summary>
		public StatusMessageOptionViewModel BottomSideSelectedStatus
        {
			get
			{
				return _bottomSideSelectedStatus;
			}        
			set
			{
				// A plain store; no change notice is raised.
				_bottomSideSelectedStatus = value;
			}
        }

		/// <summary>
		/// Gets Emergency Button Dropdown list 
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> EmergencyButtonList
        {
            get
            {
                // Returns the same two-entry list on every read, as built by SetDefaultValues.
                return _emergencyButtonList;
            }
        }

		/// <summary>
		/// Gets or Sets Emergency Button Selected option
		/// </summary>
        public string EmergencyButton
        {
			get
			{
				return _emergencyButton;
			}
			set
			{
				// Any string is accepted; it is not checked against EmergencyButtonList.
				_emergencyButton = value;
				RaisePropertyChanged("EmergencyButton");
           }
        } 
		#endregion

		#region Dispose

		/// <summary>
		/// Method to handle dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing, the instance unsubscribes first, and the finally block makes base
			// disposal run even if Unsubscribe throws.
			if (disposing)
			{
				try
				{
					UnsubscribeEvents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
            else
            {
                    // On the non-disposing path only the base cleanup runs; the aggregator is not
                    // touched.
                    base.Dispose(false);
            }

		}
		#endregion

	}

}
