/*
 * Coordinates the shell's open documents: personality panels, user profiles, VACs, the shared
 * errors panel, and the saving of a personality with override LID data. Menu handlers check the
 * open-document limits before creating new items. Error-count handlers refresh the errors panel
 * and recompute HasPersError. Saving goes through SaveCurrentPersonalityWithOverrideLID, which
 * copies the override values into the model through OverrideLIDData and then writes the YAML file.
 * The _overrideDic map ties each personality panel instance to its override view model, and
 * AddOverrid, ClearOverride and GetOverride are the only code here that touches it.
 */
using Caliburn.Micro ;
using RPM2_Utilities ;
using RPM2_Utilities.Properties ;
using System ;
using System.Collections.Generic ;
using System.Collections.ObjectModel ;
using System.ComponentModel ;
using System.ComponentModel.Composition ;
using System.Data.Linq ;
using System.IO ;
using System.Linq ;
using System.Runtime.CompilerServices ;
using System.Windows ;
using RPM2_Model;

namespace RPM2_ViewModel
{
	[Export(typeof(IShell))]
	public partial class RPMShellViewModel : Screen, IShell, IHandle<PersonalityStatus>, IHandle<OverrideViewModel>, IHandle<OverridesEventAgregator>, IHandle<FileWatcherEventAgg>
	{
		/// <summary>
		/// Static, so every shell instance shares one window manager for dialogs and tab headers.
		/// </summary>
		private static IDockAwareWindowManagers _windowManager;

		private readonly IRPMEventAggregator _eventAggregator;

		private ErrorsPanelViewModel _errPanelVM;

		private bool CloseApplication;

		private string _savePath;

		private GlobalViewModel @global;

		private StatusViewModel status;

		private int currentprogresscount;

		private ReadPersonalityViewModel readPersonality;

		private RadioOperationViewModel radioOperation;

		private PersonalityPanelViewModel activePersonality;

		private OverrideLIDAndSaveAsViewModel oLIDAndSaveAs;

		private OverrideLIDAndSaveAsViewModel oLIDAndSaveAsClone;

		private VAConfigurationViewModel vAConfigurationViewModel;

		private VAManagementViewModel vaManagementViewModel;

		private FeatureDataViewModel featureData;

		private InstallSplashScreenViewModel splashScreen;

		private double version;

		private short majorVersion;

		private short minorVersion;

		private bool _closePers;

		private bool persopen;

		private bool isCopyOpen;

		/// <summary>
		/// Keyed by panel instance, so each open personality has at most one override view model.
		/// </summary>
		private Dictionary<PersonalityPanelViewModel, OverrideViewModel> _overrideDic;

		private OverrideViewModel _overrideWrite;

		private int _openedPersCount;

		private bool isOpeningPRSFile;

		private Window _rpmWindow;

		private RPM2FileWatcher OverrideCSVWatcher;

		private RPM2FileWatcher OverrideTempCSVWatcher;

		private string _personalityNamesNotSaved;

		private bool _isRadioOperationInProgress;

		private bool _isReadOperationInProgress;

		public VACViewModel activeVAC;

		public bool IsRadioScreenVisible;

		private UserProfileViewModel activeUserProfile;

		public ObservableCollection<object> userProfileCollection;

		public ObservableCollection<object> errorFreeUserProfileCollection;

		public ObservableCollection<object> vaCollection;

		private void AddPersonality(object selectedMenu, EventArgs e)
		{
			try
			{
				// The limit is inclusive: if MaxPersCount were 5, a sixth personality is refused
				// once five are open, and the message is shown instead of creating one.
				if (this.OpenedPersCount >= CommonFunctionalities.MaxPersCount)
				{
					RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
					return;
				}

				this.CreateNewPeronality();
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, Resources.ExceptionCommonMsg);
				// The exception is rethrown after logging, so the menu caller still sees the
				// failure.
				throw;
			}
		}

		private void AddUserProfile(object selectedMenu, EventArgs e)
		{
			try
			{
				if (this.OpenedUPCount >= CommonFunctionalities.MaxUPCount)
				{
					RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("OpenedUPMaxLimit").ToString());
					return;
				}
				// Same limit-then-create pattern as for personalities, against MaxUPCount.
				this.CreateNewUserProfile();
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, Resources.ExceptionCommonMsg);
				throw;
			}
		}

		private void AddVAC(object selectedMenu, EventArgs e)
		{
			try
			{
				this.CreateNewVAC();
			}
			catch (Exception exception)
			{
				// Unlike the personality and user profile handlers, this handler logs the
				// exception and does not rethrow it.
				Log(RPMLogType.Error, this.GetType().FullName, exception, Resources.ExceptionCommonMsg);
			}
		}

		private void UpdateSystemErr(object selectedMenu, EventArgs e)
		{
			try
			{
				// The personality refresh runs first; when a user profile is active, its refresh
				// by name runs second and determines which details the panel ends up holding.
				this.SeterrTabdetails(this.activePersonality);
				ErrorsPanelViewModel errorsPanelViewModel = this._errPanelVM;
				if (activeUserProfile != null)
				{
					SeterrTabdetails(activeUserProfile.Name);
				}
				errorsPanelViewModel = this._errPanelVM;
				// Reads the panel again after both refreshes; with no panel, HasPersError becomes
				// false.
				this.HasPersError = (errorsPanelViewModel != null
					? errorsPanelViewModel.GetHandleErrorsPanelList().HasPersonalityErrors
					: false);
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, String.Empty);
			}
		}

		private void ShowFreqError(object selectedMenu,EventArgs e)
		{
			Dictionary<string , object> settings = new Dictionary<string, object>();
			// The selected menu object is itself the view model shown; this setting keeps the
			// dialog out of the taskbar.
			settings.Add("ShowInTaskbar", false);
			_windowManager.ShowDialog(selectedMenu, null, settings);
		}

		private void ShowVersionDetails(object selectedMenu, EventArgs e)
		{
			_windowManager.ShowDialog(selectedMenu, null, null);
		}

		private void EnableWriteToRadio(object selectedMenu,RoutedEventArgs e)
		{
			if(status !=null){
						  radioOperation.BindPersonalities();
			}
		}

		private void HandleErrorCountChangeInUserProfiles(object _errorCount, EventArgs e)
		{
			UpdateErrorFreeUserProfiles();
		}

		private string SetErrorString(string error)
		{
			// Returns the translated label followed by two spaces.
			return RPM2_Utilities.Translator.Translate.Translate("Errors") + "  " ;
		}

	    private string SetPersErrorString(string persName)
		{
            // Strips everything from the last " *" onward, so "Alpha *" becomes "Alpha" before the
            // translated prefix is added; null passes through unchanged.
            if (persName != null && persName.Contains(" *"))
			{
				persName = persName.Remove(persName.LastIndexOf(" *"));
			}
			return RPM2_Utilities.Translator.Translate.Translate("ErrorFor") + persName;
		}

		/// <summary>
		/// Acts on the answer to a save prompt. No closes without saving, Cancel or None keeps the
		/// panel open, Yes saves, and any other value returns false without changing the close
		/// flags. The return value and ClosePers/CanClosePers always agree on whether the panel may
		/// close.
		/// </summary>
		private bool SaveCurrentPersonalityWithOverrideLID(PersonalityPanelViewModel pers, MessageBoxResult result, string lastsavepath, OverrideLIDAndSaveAsViewModel oLIDAndSaveAs)
		{
			bool canClose;
			try
			{
				if (result != MessageBoxResult.Yes)
				{
					if (result != MessageBoxResult.No)
					{
						switch (result)
						{
							case MessageBoxResult.Cancel:
							case MessageBoxResult.None:
							{
								this.ClosePers = false;
								pers.CanClosePers = false;
								canClose = false;
								break;
							}

							default:
							{
								canClose = false;
								break;
							}
						}
					}
					else
					{
						this.ClosePers = true;
						pers.CanClosePers = true;
						canClose = true;
					}
				}
				else
				{
					string personalityname;
					// The lockout warning appears only when the personality has been edited; the
					// save still continues after it.
					if (pers.CurrentPersonalityModel.GetOption<RPM2_Model.GeneralOptionsModel>(ViewModelEnum.GENERAL) != null)
					{
						if ((pers.CurrentPersonalityModel.GetOption<RPM2_Model.GeneralOptionsModel>(ViewModelEnum.GENERAL)).PersonalityLockOut && pers.IsPersonalityEdited)
						{
							RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("PersonalityLockOutWarningMsg").ToString(), "Warning", MessageBoxButton.OK);
						}
					}
					// The shell stops listening to this panel's aggregator while saving. It is
					// subscribed again after the save attempt and in the IOException handler.
					pers._eventAggregator.Unsubscribe(this);
					personalityname = pers.CurrentPersonalityModel.Name;
					if (personalityname.Contains(" *"))
					{
						// The " *" suffix is removed so the name can serve as the default file
						// name in the save dialog.
						personalityname = pers.CurrentPersonalityModel.Name.Remove(pers.DisplayName.LastIndexOf(" *"));
					}
					// With no path, or the "Saveas" marker, a dialog asks for the path.
					// lastsavepath, when non-empty, seeds the dialog. Any other stored path is
					// reused without a dialog.
					if (pers.SavePath == null || pers.SavePath == "")
					{
						pers.SavePath = CommonFunctionalities.SaveDlg(personalityname, true, "", "prsx");
					}
					else if (pers.SavePath != null && pers.SavePath == "Saveas" && lastsavepath == "")
					{
						pers.SavePath = CommonFunctionalities.SaveDlg(personalityname, true, "", "prsx");
					}
					else if (pers.SavePath != null && pers.SavePath == "Saveas" && lastsavepath != "")
					{
						pers.SavePath = CommonFunctionalities.SaveDlg(personalityname, true, lastsavepath, "prsx");
					}
					// An empty path skips writing entirely and, further down, keeps the panel
					// open.
					if (pers.SavePath != "")
					{
						ProgressBar.ShowProgressBar(RPM2_Utilities.Translator.Translate.Translate("SavingPersonality").ToString());
						// Only an edited personality is renamed after the file, e.g. "Alpha.prsx"
						// gives the name "Alpha".
						if (pers.IsPersonalityEdited)
						{
							string str = Path.GetFileNameWithoutExtension(pers.SavePath);
							pers.PersonalityName = str;
							pers.CurrentPersonalityModel.Name = Path.GetFileNameWithoutExtension(pers.SavePath);
						}
						pers.IsPersonalityEdited = false;
						// Override values are applied to the model before serialization, so the
						// written file contains them.
						this.OverrideLIDData(pers, oLIDAndSaveAs);
						bool hasErrors = false;
						// ErrorCount is a string and is converted here; any count above zero marks
						// the file as written with errors.
						if (pers._errPanelVM != null && Convert.ToInt32(pers._errPanelVM.ErrorCount) > 0)
						{
							hasErrors = true;
						}
						YAMLPersSerializer ySerializer = new YAMLPersSerializer();
						// The previous file is unlocked when lastsavepath is given; otherwise the
						// target path is unlocked, unless it is the "Saveas" marker.
						if (!string.IsNullOrEmpty(lastsavepath))
						{

							FileAccessRights.UnlockFile(lastsavepath);

						}
						else if (!string.IsNullOrEmpty(pers.SavePath) && pers.SavePath != "Saveas")
						{

							FileAccessRights.UnlockFile(pers.SavePath);

						}
						ySerializer.YAMLSerialization(pers.CurrentPersonalityModel, pers.SavePath, hasErrors);
					}
					this.ClosePers = true;
					pers.CanClosePers = true;
					// The progress bar is shown only when a path exists, so it is stopped only in
					// that branch.
					if (pers.SavePath == "")
					{
						this.ClosePers = false;
						pers.CanClosePers = false;
						pers._eventAggregator.Subscribe(this);
						canClose = false;
					}
					else
					{
						pers._eventAggregator.Subscribe(this);
						ProgressBar.StopProgressbar();
						canClose = true;
					}
				}
			}
			catch (IOException exception2)
			{
				Exception exception = exception2;
				ProgressBar.StopProgressbar();
				pers.IsPersonalityEdited = true;
				pers._eventAggregator.Subscribe(this);
				string description3 = "Error in SaveCurrentPersonalityWithOverrideLID\n" + exception.Message + "\nInner Exception :\n" + exception.InnerException + "\nStack Trace : \n" + exception.StackTrace;
				Logger.Log(RPMLogType.Error, this.GetType().FullName, description3);
				RPMMessageBox.Show(exception.Message, MessageBoxButton.OK);
				this.ClosePers = false;
				pers.CanClosePers = false;
				canClose = false;
			}
			catch (Exception ex)
			{
				Log(RPMLogType.Error, this.GetType().FullName, ex, Resources.ExceptionCommonMsg);
				throw;
			}
			return canClose;
		}

		private void ErrCountChanged(object sender, EventArgs e)
		{
			try
			{
				PersonalityPanelViewModel personalityPanelViewModel = this.activePersonality;
				if (personalityPanelViewModel != null)
				{
					this.SeterrTabdetails(personalityPanelViewModel);
					ErrorsPanelViewModel errorsPanelViewModel = this._errPanelVM;
					if (errorsPanelViewModel != null)
					{
						// Assigning the opposite value first makes the final assignment a change
						// from a different value, whatever the previous state; the same pattern
						// ends at true further down.
						if (errorsPanelViewModel.ErrorCount == "0")
						{
							this.HasPersError = true;
							this.HasPersError = false;
						}
						else
						{
							bool isError = false;
							// An entry counts only while its element, or its child element when
							// present, still has HasError set. A non-zero count whose entries are
							// all cleared therefore ends at false here.
							foreach (ErrorPanelFields item in this._errPanelVM.ListOfErrors)
							{
								if (!(item.ErrObject as DataElementModel).HasError &&
								    (item.ErrChildObject == null || !(item.ErrChildObject as DataElementModel).HasError))
								{
									continue;
								}

								this.HasPersError = false;
								this.HasPersError = true;
								isError = true;
								break;
							}
							if (!isError)
							{
								this.HasPersError = true;
								this.HasPersError = false;
							}
						}
					}
				}
				else if (@global != null)
				{
					// With no active personality but global sets open, the panel is relabeled for
					// "Global Sets/Lists" and the window manager's tab header is updated to match.
					string header = SetErrorString(_errPanelVM.ErrorCount);
					_errPanelVM.DisplayName = header;
					_errPanelVM._personalityName = "Global Sets/Lists";
					_windowManager.SetTabHeader(SetPersErrorString(_errPanelVM._personalityName), header);
				}
				else if (activeUserProfile != null)
				{
					SeterrTabdetails(activeUserProfile.Name);
				}
				// This second pass sets HasPersError from ErrorCount alone, so its result replaces
				// the per-entry scan above.
				if (_errPanelVM != null)
				{
					if (_errPanelVM.ErrorCount == "0")
					{
						HasPersError = true;
						HasPersError = false;
					}
					else
					{
						HasPersError = false;
						HasPersError = true;
					}
				}
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, String.Empty);
			}
		}

		/// <summary>
		/// Copies override values into the personality model. Each override list is walked in
		/// order, and its i-th entry updates the i-th system of the matching type, so the lists
		/// must match the model's system order and count. A value is copied only when it is
		/// non-blank and, after culture conversion, converts to an integer above zero. A blank
		/// value or "0" leaves the model untouched. A non-numeric value makes Convert.ToInt32
		/// throw, and that exception is logged and rethrown.
		/// </summary>
		private void OverrideLIDData(PersonalityPanelViewModel pers, OverrideLIDAndSaveAsViewModel oLIDAndSaveAs)
		{
			try
			{
				OverrideLID p25ConvSystemData;
				if (oLIDAndSaveAs.P25ConvSystemsData != null && oLIDAndSaveAs.P25ConvSystemsData.Count > 0)
				{
					int Index = 0;
					IEnumerator<OverrideLID> enumerator = oLIDAndSaveAs.P25ConvSystemsData.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							p25ConvSystemData = enumerator.Current;
							if (p25ConvSystemData.UnitID != null && !string.IsNullOrEmpty(p25ConvSystemData.UnitID.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.UnitID)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>()[Index].UnitID = p25ConvSystemData.UnitID;
							}
							// The test reads the decimal MDC ID, but the formatted MDCID is what
							// gets stored.
							if (p25ConvSystemData.MDCIDDec != null && !string.IsNullOrEmpty(p25ConvSystemData.MDCIDDec.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.MDCIDDec)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<P25ConvSystemModel>()[Index].FormatedMDCID = p25ConvSystemData.MDCID;
							}
							// The index advances for every entry, copied or not, to keep the
							// positions aligned.
							Index = Index + 1;
						}
					}
					finally
					{
						if (enumerator != null)
						{
							enumerator.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.EdacsSystemsData != null && oLIDAndSaveAs.EdacsSystemsData.Count > 0)
				{
					int edacsSystemIndex = 0;
					IEnumerator<OverrideLID> enumerator1 = oLIDAndSaveAs.EdacsSystemsData.GetEnumerator();
					try
					{
						while (enumerator1.MoveNext())
						{
							p25ConvSystemData = enumerator1.Current;
							if (p25ConvSystemData.EdacsLID != null && !string.IsNullOrEmpty(p25ConvSystemData.EdacsLID.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.EdacsLID)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<EDACSSystemModel>()[edacsSystemIndex].LID = p25ConvSystemData.EdacsLID;
							}
							edacsSystemIndex = edacsSystemIndex + 1;
						}
					}
					finally
					{
						if (enumerator1 != null)
						{
							enumerator1.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.EdacsIpSystemsData != null && oLIDAndSaveAs.EdacsIpSystemsData.Count > 0)
				{
					int index = 0;
					IEnumerator<OverrideLID> enumerator2 = oLIDAndSaveAs.EdacsIpSystemsData.GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							p25ConvSystemData = enumerator2.Current;
							if (p25ConvSystemData.EdacsIpLID != null && !string.IsNullOrEmpty(p25ConvSystemData.EdacsIpLID.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.EdacsIpLID)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>()[index].LID = p25ConvSystemData.EdacsIpLID;
							}
							index = index + 1;
						}
					}
					finally
					{
						if (enumerator2 != null)
						{
							enumerator2.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.P25TrunkSystemsData != null && oLIDAndSaveAs.P25TrunkSystemsData.Count > 0)
				{
					int IndexTrunk = 0;
					IEnumerator<OverrideLID> enumerator3 = oLIDAndSaveAs.P25TrunkSystemsData.GetEnumerator();
					try
					{
						while (enumerator3.MoveNext())
						{
							p25ConvSystemData = enumerator3.Current;
							if (p25ConvSystemData.UnitID != null && !string.IsNullOrEmpty(p25ConvSystemData.UnitID.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.UnitID)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<RPM2_Model.P25TrunkSystemModel>()[IndexTrunk].HomeIdUnitID = p25ConvSystemData.UnitID;
							}
							IndexTrunk = IndexTrunk + 1;
						}
					}
					finally
					{
						if (enumerator3 != null)
						{
							enumerator3.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.BeOnSystemsData != null && oLIDAndSaveAs.BeOnSystemsData.Count > 0)
				{
					int indexBeOnTrunk = 0;
					IEnumerator<OverrideLID> enumerator4 = oLIDAndSaveAs.BeOnSystemsData.GetEnumerator();
					try
					{
						while (enumerator4.MoveNext())
						{
							p25ConvSystemData = enumerator4.Current;
							if (p25ConvSystemData.BeOnHomeUnitID != null && !string.IsNullOrEmpty(p25ConvSystemData.BeOnHomeUnitID.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.BeOnHomeUnitID)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<BeOnSystemModel>()[indexBeOnTrunk].HomeIdUnitID = p25ConvSystemData.BeOnHomeUnitID;
							}
							indexBeOnTrunk = indexBeOnTrunk + 1;
						}
					}
					finally
					{
						if (enumerator4 != null)
						{
							enumerator4.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.ConvSystemsData != null && oLIDAndSaveAs.ConvSystemsData.Count > 0)
				{
					int indexConvTrunk = 0;
					IEnumerator<OverrideLID> enumerator5 = oLIDAndSaveAs.ConvSystemsData.GetEnumerator();
					try
					{
						while (enumerator5.MoveNext())
						{
							p25ConvSystemData = enumerator5.Current;
							if (p25ConvSystemData.MDCIDDec != null && !string.IsNullOrEmpty(p25ConvSystemData.MDCIDDec.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.MDCIDDec)) > 0)
							{
								pers.CurrentPersonalityModel.GetSystems<ConvSystemModel>()[indexConvTrunk].FormatedMDCID = p25ConvSystemData.MDCID;
							}
							indexConvTrunk = indexConvTrunk + 1;
						}
					}
					finally
					{
						if (enumerator5 != null)
						{
							enumerator5.Dispose();
						}
					}
				}
				if (oLIDAndSaveAs.IndividualRSIData != null && oLIDAndSaveAs.IndividualRSIData.Count > 0)
				{
					int IndexOfIndividualRSI = 0;
					IEnumerator<OverrideLID> enumerator6 = oLIDAndSaveAs.IndividualRSIData.GetEnumerator();
					try
					{
						while (enumerator6.MoveNext())
						{
							p25ConvSystemData = enumerator6.Current;
							// Individual RSI also requires EnableIndividualRSI. It is stored as
							// the converted integer, not the string, in the matching keystore
							// entry.
							if (p25ConvSystemData.IndividualRSIValue != null && !string.IsNullOrEmpty(p25ConvSystemData.IndividualRSIValue.Trim()) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.IndividualRSIValue)) > 0 && p25ConvSystemData.EnableIndividualRSI)
							{
								(pers.CurrentPersonalityModel.GetOption<RPM2_Model.P25OTAROptionsModel>(ViewModelEnum.P25OTAR).KeystoreList[IndexOfIndividualRSI] as RPM2_Model.KeystoreEntryModel).IndividualRSI = Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(p25ConvSystemData.IndividualRSIValue));
							}
							IndexOfIndividualRSI = IndexOfIndividualRSI + 1;
						}
					}
					finally
					{
						if (enumerator6 != null)
						{
							enumerator6.Dispose();
						}
					}
				}
				// CreateOption supplies the data options model that the IP addresses are written
				// to.
				var DataOption = pers.CurrentPersonalityModel.CreateOption<DataOptionsModel>(ViewModelEnum.DATA);
                pers.CurrentPersonalityModel.CreateOption<ScanModel>(ViewModelEnum.SCAN);

                if (DataOption != null)
				{
					// Each of the four addresses is checked and copied on its own, so one rejected
					// value leaves the others unaffected.
					if (!string.IsNullOrEmpty(oLIDAndSaveAs.IPAddr0) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(oLIDAndSaveAs.IPAddr0)) > 0)
					{
						DataOption.RadioIPAdd0 = oLIDAndSaveAs.IPAddr0;
					}
					if (!string.IsNullOrEmpty(oLIDAndSaveAs.IPAddr1) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(oLIDAndSaveAs.IPAddr1)) > 0)
					{
						DataOption.RadioIPAdd1 = oLIDAndSaveAs.IPAddr1;
					}
					if (!string.IsNullOrEmpty(oLIDAndSaveAs.IPAddr2) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(oLIDAndSaveAs.IPAddr2)) > 0)
					{
						DataOption.RadioIPAdd2 = oLIDAndSaveAs.IPAddr2;
					}
					if (!string.IsNullOrEmpty(oLIDAndSaveAs.IPAddr3) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(oLIDAndSaveAs.IPAddr3)) > 0)
					{
						DataOption.RadioIPAdd3 = oLIDAndSaveAs.IPAddr3;
					}
				}

				ConvEmerHomeChanOptionsModel ConvEmerHomeChanOption = pers.CurrentPersonalityModel.CreateOption<ConvEmerHomeChanOptionsModel>(ViewModelEnum.CONVENTIONAL_EMERGENCY_HOME_CHANNEL);
				if (ConvEmerHomeChanOption != null)
				{
					if (!string.IsNullOrEmpty(oLIDAndSaveAs.GStarID) && Convert.ToInt32(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(oLIDAndSaveAs.GStarID)) > 0)
					{
						ConvEmerHomeChanOption.GSTARID = oLIDAndSaveAs.GStarID;
					}
					// The two G-STAR range flags are copied every time, unlike the ID, which is
					// copied only when positive.
					ConvEmerHomeChanOption.GSTARIDExtendedRange = oLIDAndSaveAs.IsExtendedGStar;
					ConvEmerHomeChanOption.GSTARIDStandardRange = oLIDAndSaveAs.IsStandardGStar;
				}
				// The active screen is told to refresh after the model has changed underneath it.
				pers.NotifyPropertyForActiveScreen();
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, Resources.ExceptionCommonMsg);
				throw;
			}
		}

		private void AddOverrid(PersonalityPanelViewModel perName, OverrideViewModel over)
		{
			try
			{
				Dictionary<PersonalityPanelViewModel, OverrideViewModel> personalityPanelViewModels = this._overrideDic;
				if (personalityPanelViewModels != null)
				{
					// Adds a new entry or replaces the existing one, so a panel keeps only its
					// latest override; nothing is done when the map is null.
					if (!personalityPanelViewModels.ContainsKey(perName))
					{
						this._overrideDic.Add(perName, over);
					}
					else
					{
						this._overrideDic[perName] = over;
					}
				}
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, String.Empty);
			}
		}

		private void ClearOverride(PersonalityPanelViewModel perName)
		{
			try
			{
				if (this._overrideDic != null)
				{
					if (this._overrideDic.ContainsKey(perName))
					{
						// The override view model is disposed before its entry is removed.
						OverrideViewModel overrideViewModel = this._overrideDic[perName];
						if (overrideViewModel != null)
						{
							overrideViewModel.Dispose();
						}
						this._overrideDic.Remove(perName);
					}
				}
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, String.Empty);
			}
		}

		
		private void UPCloseAllButThis()
        {
			if(userProfileCollection.Count > 0)
			{
				ObservableCollection<UserProfileViewModel> UserProfilesToRemove = new ObservableCollection<UserProfileViewModel>();
				// The loop walks backwards so RemoveAt does not shift the indexes still to be
				// visited. Each removed profile is also taken out of the radio operation's
				// selection.
				for (int i = userProfileCollection.Count - 1; i >= 0; i--)
                {
					// The cast assumes every item in userProfileCollection is a
					// UserProfileViewModel; any other item throws.
					UserProfileViewModel _userProfile = (UserProfileViewModel)userProfileCollection[i];
					if (_userProfile != activeUserProfile)
					{
						radioOperation.SelectedUserProfiles.Remove(_userProfile);
						userProfileCollection.RemoveAt(i);
					}
				}
			// The error-free list is rebuilt from the remaining profiles, and ClosePers is set
			// only when the collection was non-empty.
			UpdateErrorFreeUserProfiles();
			ClosePers = true;
			}
			
		}

		private void VACCloseAllButThis()
		{
			if(vaCollection.Count > 0)
			{
				ObservableCollection<VACViewModel> VACsToRemove = new ObservableCollection<VACViewModel>();
				// The VACs to close are collected first because removing from an
				// ObservableCollection during its foreach would throw.
				foreach(VACViewModel vac in vaCollection)
				{
					if(vac != activeVAC)
					{
						VACsToRemove.Add(vac);
					}
				}

				foreach(VACViewModel vac in VACsToRemove)
				{
					// Each VAC is marked for closing before it is removed from the collection.
					vac.CloseVAC = true;
					vaCollection.Remove(vac);
				}
			}
		}

		
		private OverrideViewModel GetOverride(PersonalityPanelViewModel perName)
		{
			OverrideViewModel overrideViewModel;
			try
			{
				if (this._overrideDic != null)
				{
					// A linear search comparing keys with ==; null is returned when the map is
					// null, when no key matches, or after a logged exception.
					foreach (KeyValuePair<PersonalityPanelViewModel, OverrideViewModel> overrideDic in this._overrideDic)
					{
						if (overrideDic.Key == perName)
						{
							overrideViewModel = overrideDic.Value;
							return overrideViewModel;
						}
					}
				}
				overrideViewModel = null;
				return overrideViewModel;
			}
			catch (Exception exception)
			{
				Log(RPMLogType.Error, this.GetType().FullName, exception, String.Empty);
			}
			return null;
		}

		private RoutedEventHandler _routedEventHandler;

        public bool IsBackButtonClicked;

		private static RoutedEventHandler _staticRoutedEventHandler1;

		private static RoutedEventHandler _staticRoutedEventHandler2;

		private static RoutedEventHandler _staticRoutedEventHandler3;

		private static EventHandler _staticEventHandler;

		private EventHandler _eventHandler;

		private RadioOperationChangedDelegate _radioOperationChangedHandler;

		public ApplicationPreferencesViewModel appRef;

		public bool IsCompatible;

		private static RoutedEventHandler _staticRoutedEventHandler4;

		public bool some;
		public PersonalityPanelViewModel _currentSelectedOverridePers;
	}
}
