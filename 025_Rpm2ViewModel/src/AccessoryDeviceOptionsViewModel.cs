/*
 * Exposes a personality's accessory-device settings to a Caliburn.Micro view and writes every edit
 * straight into the AccessoryDeviceOptionsModel taken from the personality. Each of the PTT mode,
 * noise cancellation and microphone selection properties stores its text in the model and also
 * records that text's position in its fixed choice list. The FRSM failure voice file is held in
 * the model but is always shown as the matching entry of the loaded voice-file collection, found
 * by Index. Voice-file change events refresh that collection and, on a new file load, repoint the
 * model at the new entry with the same Index.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Yaml.Serialization;
using VoiceAnnunciationUtilities;

using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
	/// <summary>
	/// Receives VACFileChangeMode messages through Caliburn.Micro's IHandle; Dispose unsubscribes
	/// it from the base event aggregator.
	/// </summary>
	public class AccessoryDeviceOptionsViewModel : ErrorModelBase, IHandle<VACFileChangeMode>
	{
		/// <summary>
		/// Excluded from YAML serialization; maps byte codes to the PTT list texts, 0x00 to "BOTH"
		/// and 0x01 to "ANY".
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public Dictionary<byte, string> pttDic;

		/// <summary>
		/// Excluded from YAML serialization; maps 0x01 to "ON" and 0x00 to "OFF".
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public Dictionary<byte, string> NcDic;

		/// <summary>
		/// Excluded from YAML serialization; maps 0x01 to "TOP" and 0x02 to "BOTTOM".
		/// </summary>
		[YamlSerialize(YamlSerializeMethod.Never)]
		public Dictionary<byte, string> MictDic;

		#region Private fields

		private List<string> _pTTModeList;
		private string _pTTMode;

		private List<string> _noiseCancellationList;
		private string _noiseCancellation;

		private List<string> _microphoneSelectionList;
		private string _microphoneSelection;

		//PTT mode
		private ushort m_pttModeList;
		private ushort m_noiseCancellationList;
		private ushort m_microphoneSelectionList;

		private string _mandownSensitivityLevel;
		private string _mandownDetectedDelay;
		private string _mandownWarningDelay;

		private AccessoryDeviceOptionsModel _currentAccessoryDeviceOptionsModel;
		/// <summary>
		/// Loaded voice files; FRSMFailureVA searches this collection, not the model, to find the
		/// entry it returns.
		/// </summary>
		private ObservableCollection<VoiceDataProgramInfo> _vACollections;
		private string _enableVAToolTip;
		private List<SelectionModeType> _volumeControlSelectionList;
		#endregion


		#region Constructors

		public AccessoryDeviceOptionsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager)
			: base(options, option, windowManager)
		{
			// If the model lookup or initialisation throws, constructed stays false and the finally block
			// disposes the half-built instance before the exception leaves the constructor.
			bool constructed = false;
			try
			{
				// The model must be assigned before InitDefaultValues runs, because that method
				// reads properties whose getters go through CurrentAccessoryDeviceOptionsModel.
				this._currentAccessoryDeviceOptionsModel = options.GetOption<AccessoryDeviceOptionsModel>(ViewModelEnum.ACCESSORY_DEVICE_OPTION);
				InitDefaultValues();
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
		/// Builds a standalone instance around a freshly created option, clears that option's
		/// CurrentPersonalityModel, makes it the base CurrentElement and fills the error-panel
		/// fields.
		/// </summary>
		public AccessoryDeviceOptionsViewModel()
		{
			bool constructed = false;
			try
			{
				AccessoryDeviceOptionsModel accessoryDeviceOptionsModel = CurrentPersonalityModel.CreateOption<AccessoryDeviceOptionsModel>(ViewModelEnum.ACCESSORY_DEVICE_OPTION);
				this._currentAccessoryDeviceOptionsModel = accessoryDeviceOptionsModel;
				accessoryDeviceOptionsModel.CurrentPersonalityModel = null;
				base.CurrentElement = this._currentAccessoryDeviceOptionsModel;
				InitDefaultValues();
				SetDefaultErrorFields();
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

		/// <summary>
		/// Fills the three choice lists, the byte-code dictionaries, the voice-file collection and
		/// the volume-control list from SelectionModeType; any exception is logged and rethrown, so
		/// a constructor calling it fails and disposes itself.
		/// </summary>
		public void InitDefaultValues()
		{
			try
			{
				// Init the PTT Mode options
				this._pTTModeList = new List<string>();
				_pTTModeList.Add("BOTH");
				_pTTModeList.Add("ANY");

				// Init the Noise Cancellation options
				this._noiseCancellationList = new List<string>();
				this._noiseCancellationList.Add("ON");
				this._noiseCancellationList.Add("OFF");

				this._microphoneSelectionList = new List<string>();
				this._microphoneSelectionList.Add("TOP");
				this._microphoneSelectionList.Add("BOTTOM");

				var IndexOfMictSelection = MicrophoneSelectionList.IndexOf(MicrophoneSelection);
				var IndexPTTMode = PTTMode.IndexOf(PTTMode);
				var IndexNCList = NoiseCancellationList.IndexOf(NoiseCancellation);


				//PTT mode Dictionary
				this.pttDic = new Dictionary<byte, string>();
				this.pttDic.Add(0x00, "BOTH");
				this.pttDic.Add(0x01, "ANY");

				//NoiseCancellation Dictionary
				this.NcDic = new Dictionary<byte, string>();
				this.NcDic.Add(0x01, "ON");
				this.NcDic.Add(0x00, "OFF");

				//MicrophoneSelection Dictionary
				this.MictDic = new Dictionary<byte, string>();
				this.MictDic.Add(0x01, "TOP");
				this.MictDic.Add(0x02, "BOTTOM");

				_vACollections = VoiceAnnunciationUtility.AudioFiles;
				// Copies the enum values into a new list so the view binds to a list this instance
				// owns.
				_volumeControlSelectionList = new List<SelectionModeType>(ToneEncodeOption.EnumToList<SelectionModeType>());
			}
			catch (Exception)
			{
				Logger.Error(Logger.ScreenType.ACCESSORYDEVICEOPTIONS_VIEW, "AccessoryDeviceOptionsViewModel", new object[]
				{
					"InitDefaultValues()",
					"throw Exception"
				});
				Logger.TraceExitMethod(Logger.ScreenType.ACCESSORYDEVICEOPTIONS_VIEW, "AccessoryDeviceOptionsViewModel", new object[]
				{
					"InitDefaultValues()"
				});
				throw;
			}
		}

		private void Unsubscribe()
		{
			base._eventAggregator.Unsubscribe(this);
		}

		/// <summary>
		/// Identifies this screen in the error panel by the model's Guid, with no child object.
		/// </summary>
		public void SetDefaultErrorFields()
		{
			this._errorPanelFields.Element = "Accessory Device Options";
			this._errorPanelFields.Name = "Accessory Device Options";
			this._errorPanelFields.Guid = Guid;
			this._errorPanelFields.ChildGuid = "";
			this._errorPanelFields.ErrChildObject = null;
		}


		/// <summary>
		/// After a voice-file change, re-evaluates whether the VA option is enabled and reloads the
		/// file list. If the model has no FRSM failure file, num is -1 and only the list is
		/// refreshed. Otherwise, on NewFileLoad, the model is pointed at the new entry whose Index
		/// equals the old one; for example, a stored file with Index 3 is replaced by the loaded
		/// entry with Index 3. If no such entry exists, the model keeps its old object and the
		/// getter returns null.
		/// </summary>
		public virtual void Handle(VACFileChangeMode FileChangeMode)
		{
			NotifyOfPropertyChange("IsVAOptEnable");

			int? num;
			if (FRSMFailureVA != null)
				num = FRSMFailureVA.Index;
			else
				num = new int?(-1);


			int curIndex = (int)num;
			// The list is replaced before FRSMFailureVA is raised, so its getter searches the
			// current AudioFiles.
			this.VACollections = VoiceAnnunciationUtility.AudioFiles;
			if (num >= 0)
			{
				ObservableCollection<VoiceDataProgramInfo> vACollections = VoiceAnnunciationUtility.AudioFiles;
				if (FileChangeMode == VACFileChangeMode.NewFileLoad)
				{
					foreach (VoiceDataProgramInfo dataProgramInfo in vACollections)
					{
						if ((curIndex >= 0) && dataProgramInfo.Index == curIndex)
						{
							CurrentAccessoryDeviceOptionsModel.FRSMFailureVA = dataProgramInfo;
						}
					}
				}
				NotifyOfPropertyChange("FRSMFailureVA");
			}
		}


		#region View Model Properties

		public List<string> PTTModeList
		{
			get
			{
				return this._pTTModeList;
			}
		}

		public string PTTMode
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.PTTMode;
			}
			set
			{
				// A null or empty value falls back to "BOTH" before it is stored and indexed.
				if (string.IsNullOrEmpty(value))
				{
					value = "BOTH";
				}
				this.CurrentAccessoryDeviceOptionsModel.PTTMode = value;
				// Stores the list position, not the pttDic byte code: "ANY" is saved as 1.
				SetPTTMode((ushort)this.PTTModeList.IndexOf(value));
				
				RaisePropertyChanged("PTTMode");
			}
		}

		public List<string> NoiseCancellationList
		{
			get
			{
				return this._noiseCancellationList;
			}
		}

		public string NoiseCancellation
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.NoiseCancellationList;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "ON";
				}
				CurrentAccessoryDeviceOptionsModel.NoiseCancellationList = value;
				// The stored position follows list order, so "OFF" is kept as 1 here while NcDic
				// gives "OFF" the byte code 0x00.
				SetNoiseCancellation((ushort)NoiseCancellationList.IndexOf(value));
				RaisePropertyChanged("NoiseCancellation");
				
			}
		}

		public List<string> MicrophoneSelectionList
		{
			get
			{
				return this._microphoneSelectionList;
			}
		}

		public string MicrophoneSelection
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.MicrophoneSelection;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "TOP";
				}
				this.CurrentAccessoryDeviceOptionsModel.MicrophoneSelection = value;
				// "BOTTOM" is kept as position 1, while MictDic gives it the byte code 0x02.
				SetMicrophoneSelection((ushort)MicrophoneSelectionList.IndexOf(value));
				RaisePropertyChanged("MicrophoneSelection");
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsUnityPortableType
		{
			get
			{
				return true;
			}
		}

		[YamlSerialize(YamlSerializeMethod.Never)]
		public bool IsSupportedRadioType
		{
			// True when the active radio ID equals UnityXGP20 or when CommonFunctionalities
			// classes it as an XL or XG portable.
			get
			{
				var isPortableType = CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID
					== Convert.ToInt32(Radios.UnityXGP20) ||
					CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID) ||
					CommonFunctionalities.IsXGPortableType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);

				return isPortableType;
			}
		}
		#endregion


		#region Other methods


		/// <summary>
		/// These getters and setters only read and write the stored positions; the string
		/// properties are what keep them in step with the model.
		/// </summary>
		public ushort GetPTTMode()
		{
			return this.m_pttModeList;
		}


		public void SetPTTMode(ushort PTTModeList)
		{
			this.m_pttModeList = PTTModeList;
		}


		public ushort GetNoiseCancellation()
		{
			return this.m_noiseCancellationList;
		}


		public void SetNoiseCancellation(ushort NoiseCancellationList)
		{
			this.m_noiseCancellationList = NoiseCancellationList;
		}


		public ushort GetMicrophoneSelection()
		{
			return this.m_microphoneSelectionList;
		}


		public void SetMicrophoneSelection(ushort MicrophoneSelectionList)
		{
			this.m_microphoneSelectionList = MicrophoneSelectionList;
		}


		/// <summary>
		/// Held only in this view model, not in the model; a null or empty value is replaced by
		/// "TOP" before the change is raised.
		/// </summary>
		public string MandownSensitivityLevel
		{
			get
			{
				return _mandownSensitivityLevel;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "TOP";
				}
				_mandownSensitivityLevel = value;
				RaisePropertyChanged("MandownSensitivityLevel");
			}
		}

		/// <summary>
		/// The two delay values are plain strings with no defaulting or checks, stored only in this
		/// view model.
		/// </summary>
		public string MandownDetectedDelay
		{
			get
			{
				return this._mandownDetectedDelay;
			}
			set
			{
				this._mandownDetectedDelay = value;
				RaisePropertyChanged("MandownDetectedDelay");
			}
		}

		public string MandownWarningDelay
		{
			get
			{
				return this._mandownWarningDelay;
			}
			set
			{
				this._mandownWarningDelay = value;

				RaisePropertyChanged("MandownWarningDelay");
			}
		}

		public AccessoryDeviceOptionsModel CurrentAccessoryDeviceOptionsModel
		{
			get
			{
				return this._currentAccessoryDeviceOptionsModel;
			}
		}

		/// <summary>
		/// Returns the entry of the current collection whose Index matches the model's stored file,
		/// so the view's selected item is an element of its own items list. It gives null when the
		/// collection is null, when the model has no file, or when no entry matches.
		/// </summary>
		public VoiceDataProgramInfo FRSMFailureVA
		{
			get
			{
				ObservableCollection<VoiceDataProgramInfo> vACollections = this._vACollections;
				if (vACollections != null)
				{
					
					foreach (VoiceDataProgramInfo dataProgramInfo in vACollections)
					{
						if (CurrentAccessoryDeviceOptionsModel.FRSMFailureVA != null && CurrentAccessoryDeviceOptionsModel.FRSMFailureVA.Index == dataProgramInfo.Index)
						{
							return dataProgramInfo;
						}
					}
				}
				return null;
			}
			set
			{
				CurrentAccessoryDeviceOptionsModel.FRSMFailureVA = value;
				RaisePropertyChanged("FRSMFailureVA");
			}
		}

		/// <summary>
		/// True only when the personality has a voice annunciation option with annunciation
		/// enabled, a voice file path is set, and FRSM failure indication is on.
		/// </summary>
		public bool IsVAOptEnable
		{
			get
			{
				VoiceAnnunciationModel _voiceAnnunciationModel = CurrentPersonalityModel.GetOption<VoiceAnnunciationModel>(ViewModelEnum.VOICE_ANNUNCIATION);
				if (_voiceAnnunciationModel != null &&
					_voiceAnnunciationModel.EnableVoiceAnnunciation &&
					VoiceAnnunciationUtility.FilePath != "" &&
					VoiceAnnunciationUtility.FilePath != null &&
					FRSMFailureIndication)
				{
					return true;
				}
				return false;
			}
		}

		public bool IsXLPortable
		{
			get => CommonFunctionalities.IsXLPortable(this.CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
		}
		public bool FRSMFailureIndication
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.FRSMFailureIndication;
			}
			// IsVAOptEnable and EnableVAToolTip both depend on this flag, so both are raised again
			// after every change.
			set
			{
				this.CurrentAccessoryDeviceOptionsModel.FRSMFailureIndication = value;

				RaisePropertyChanged("FRSMFailureIndication");
				NotifyOfPropertyChange("IsVAOptEnable");
				NotifyOfPropertyChange("EnableVAToolTip");
			}
		}

		public bool NFPADonglePTT
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.NFPADonglePTT;
			}
			set
			{
				this.CurrentAccessoryDeviceOptionsModel.NFPADonglePTT = value;
				RaisePropertyChanged("NFPADonglePTT");
			}
		}

		/// <summary>
		/// Chooses the tooltip text from the current flag on every read: the voice annunciation
		/// hint when indication is on, otherwise the hint to enable ERSM failure indication.
		/// </summary>
		public string EnableVAToolTip
		{
			get
			{
				if (FRSMFailureIndication)
				{
					_enableVAToolTip = Translate.Translate("EnableVAToolTip").ToString();
				}
				else
				{
					_enableVAToolTip = Translate.Translate("EnableERSMFailureIndicationToolTip").ToString();
				}

				return _enableVAToolTip;
			}
		}

		public string ShowPortableRadioToolTip
		{
			get
			{
				return bRule.XLPortableRadioTooltip();
			}
		}
		public ObservableCollection<VoiceDataProgramInfo> VACollections
		{
			get
			{
				return this._vACollections;
			}
			set
			{
				this._vACollections = value;
				RaisePropertyChanged("VACollections");
			}
		}

		public List<SelectionModeType> VolumeControlSelectionList
		{
			get
			{
				return this._volumeControlSelectionList;
			}
		}

		public SelectionModeType SelectedVolumeControl
		{
			get
			{
				return this.CurrentAccessoryDeviceOptionsModel.SelectedVolumeControl;
			}
			set
			{
				this.CurrentAccessoryDeviceOptionsModel.SelectedVolumeControl = value;
				RaisePropertyChanged("SelectedVolumeControl");
			}
		}

		public override void ViewModelDeactivate()
		{
			base.ViewModelDeactivate();
		}

		#endregion

		/// <summary>
		/// Unsubscribes from the event aggregator first; the finally block makes sure base disposal
		/// still runs if unsubscribing throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Unsubscribe();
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
