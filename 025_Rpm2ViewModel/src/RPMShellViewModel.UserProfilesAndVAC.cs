/*
 * Manages the shell's open user profile and VAC documents. It creates new ones up to fixed limits,
 * opens profiles from gzip-compressed XML files or from values taken out of a radio's mission
 * plan, and saves them back. Every profile view model gets a fresh error list and event
 * aggregator, which are bound to the one shared _errPanelVM before the view model is added to
 * userProfileCollection and shown as a document window. Opening a file whose path is already open
 * activates the existing window instead of adding a second one. Failures go through the static Log
 * helpers, which can also show a message box.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
namespace RPM2_ViewModel
{
	public partial class RPMShellViewModel : Screen, IShell, IHandle<PersonalityStatus>, IHandle<OverrideViewModel>, IHandle<OverridesEventAgregator>, IHandle<FileWatcherEventAgg>
	{
		/// <summary>
		/// Builds a new unsaved profile in the same way as HandleOpenUserProfile and gives it a
		/// unique name. It marks the profile as edited, adds it to the collection and opens its
		/// document window. When OpenedUPCount has reached CommonFunctionalities.MaxUPCount, only a
		/// message is shown.
		/// </summary>
		public void CreateNewUserProfile()
		{
			HandleErrorsPanelList handle = null;
			string UP_Name = null;
			RPMEventAggregator ea = null;
			Exception ex;
			try
			{
				UserProfileViewModel userProfileViewModel;
				if (OpenedUPCount >= CommonFunctionalities.MaxUPCount)
				{
					RPMMessageBox.Show(Translate.Translate("OpenedUPMaxLimit").ToString());
				}
				else
				{
					handle = new HandleErrorsPanelList();
					_errPanelVM.SetHandleErrorsPanelList(handle);
					_errPanelVM.NotifyOfPropertyChange("RadioTypes");
					_errPanelVM.SelectedRadioType = "All";
					_errPanelVM.NotifyOfPropertyChange("SelectedRadioType");
					HasPersError = false;
					ea = new RPMEventAggregator();
					userProfileViewModel = new UserProfileViewModel(_errPanelVM, handle, ea);
					// The aggregator is given to the handle list only after the view model is
					// built, so the view model and its error list share one per-profile
					// aggregator.
					handle._eventAggregator = ea;
					UP_Name = CommonFunctionalities.GetUniqueName(userProfileCollection, Translate.Translate("NewUPF").ToString(), 0);
					userProfileViewModel.Name = UP_Name;
					userProfileViewModel.DisplayName = UP_Name;
					userProfileViewModel.IsUserProfileEdited = true;
					// The error panel title is rebuilt from the count of the freshly assigned,
					// empty handle list.
					string str_error = SetErrorString(_errPanelVM.ErrorCount);
					_errPanelVM.DisplayName = str_error;
					ErrorsPanelViewModel errorsPanelViewModel = _errPanelVM;
					if (errorsPanelViewModel != null)
					{
						// HasPersError mirrors the new handle list, which has just replaced the
						// previous profile's list on the shared panel.
						HasPersError = errorsPanelViewModel.GetHandleErrorsPanelList().HasUserProfileErrors;
					}
					else
					{
						HasPersError = false;
					}
					_errPanelVM._personalityName = userProfileViewModel.Name;
					// The profile is added to the collection before the error-free list is
					// recomputed and before the window opens, so both see it.
					userProfileCollection.Add(userProfileViewModel);
					UpdateErrorFreeUserProfiles();
					_windowManager.ShowDocumentWindow(userProfileViewModel, null, true, true, "UserProfile");
				}
			}
			catch (Exception ex2)
			{
				ex = ex2;
				// Log is given a display message, so the user sees a message box before the
				// exception is rethrown to the caller.
				RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex, Resources.ExceptionCommonMsg);
				throw;
			}
		}

		/// <summary>
		/// Unlike CreateNewUserProfile, failures here are logged and shown but not rethrown.
		/// </summary>
		public void CreateNewVAC()
		{
			VACViewModel viewModel = null;
			try
			{
				if (OpenedVACCount >= CommonFunctionalities.MaxVACCount)
				{
					RPMMessageBox.Show(Translate.Translate("OpenedVAMaxLimit").ToString());
				}
				else
				{
					string va_Name = CommonFunctionalities.GetUniqueName(vaCollection, Translate.Translate("NewVC").ToString(), 3);
					viewModel = new VACViewModel(va_Name, string.Empty);
					vaCollection.Add(viewModel);
					_windowManager.ShowDocumentWindow(viewModel, null, true, true, "VAC");
				}
			}
			catch (Exception exception)
			{
				RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, exception, Resources.ExceptionCommonMsg);
			}
		}

		/// <summary>
		/// Opens profile data that did not come from a file, such as values read from a radio.
		/// FilePath stays unset and IsUserProfileEdited is true, so a later save asks for a path.
		/// Errors are logged and shown, and none reach the caller.
		/// </summary>
		public void OpenUserProfile(UserProfileData _userprofileData, string _profileName)
		{
			Exception ex = null;
			try
			{
				UserProfileViewModel userProfileViewModel = HandleOpenUserProfile();
				if (userProfileViewModel != null)
				{
					userProfileViewModel.UserprofileData = _userprofileData;
					// SetDefaultValues runs after UserprofileData is assigned, so it works on the
					// supplied data.
					userProfileViewModel.SetDefaultValues();
					userProfileViewModel.Name = _profileName;
					userProfileViewModel.DisplayName = _profileName;
					userProfileViewModel.IsUserProfileEdited = true;
					userProfileViewModel.ErrorCount = Convert.ToInt32(userProfileViewModel._errPanelVM1.ErrorCount);
					userProfileCollection.Add(userProfileViewModel);
					try
					{
						// Dispatcher.Invoke runs the tab opening synchronously on the UI thread,
						// so this method can be called from another thread. The profile is already
						// in the collection when the tab opens.
						Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<UserProfileViewModel>(OpenUserProfileInTabUsingDispatcher), userProfileViewModel);
					}
					catch (Exception ex2)
					{
						// A failure while opening the tab is only logged, with no message box, and
						// the profile stays in the collection.
						RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex2, string.Empty);
					}
				}
			}
			catch (Exception ex3)
			{
				ex = ex3;
				RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex, Resources.ExceptionCommonMsg);
			}
		}

		/// <summary>
		/// Loads a saved profile by reading the gzip file and deserializing UserProfileData from
		/// it. If that path is already open, the existing window is activated and the new view
		/// model is dropped. Otherwise the profile is added, shown and reported to the recent-files
		/// list.
		/// </summary>
		public void OpenUserProfile(string _filePath)
		{
			try
			{
				UserProfileViewModel userProfileViewModel = HandleOpenUserProfile();
				if (userProfileViewModel != null)
				{
					UserProfileData userProfileData = RPMXMLSerializer<UserProfileData>.DeSerialize(CommonFunctionalities.ReadGZipFile(_filePath));
					// The stored value "NONE" is mapped to the BL_OFF description before the view
					// model sees it.
					if (userProfileData != null && userProfileData.FrontBackLight == "NONE")
					{
						userProfileData.FrontBackLight = CommonFunctionalities.GetDescriptionFromEnumValue(BackLightMode.BL_OFF);
					}
					userProfileViewModel.UserprofileData = userProfileData;
					userProfileViewModel.SetDefaultValues();
					FileInfo fi = new FileInfo(_filePath);
					userProfileViewModel.FilePath = fi.FullName;
					string FileName = Path.GetFileNameWithoutExtension(fi.FullName);
					userProfileViewModel.Name = FileName;
					userProfileViewModel.DisplayName = FileName;
					// A profile that has just been loaded from disk matches its file, so it starts
					// as not edited.
					userProfileViewModel.IsUserProfileEdited = false;
					userProfileViewModel.ErrorCount = Convert.ToInt32(userProfileViewModel._errPanelVM1.ErrorCount);
					using (IEnumerator<object> enumerator = userProfileCollection.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							// The cast requires every entry in userProfileCollection to be a
							// UserProfileViewModel. Any other entry throws, and the catch below
							// logs the exception and rethrows it.
							UserProfileViewModel openedProfile = (UserProfileViewModel)enumerator.Current;
							if (openedProfile.FilePath == userProfileViewModel.FilePath)
							{
								_windowManager.Activate(openedProfile);
								openedProfile.Refresh();
								this.raise_UpdateRecentUPData(openedProfile, null);
								return;
							}
						}
					}
					userProfileCollection.Add(userProfileViewModel);
					UpdateErrorFreeUserProfiles();
					_windowManager.ShowDocumentWindow(userProfileViewModel, null, true, true, "UserProfile");
					this.raise_UpdateRecentUPData(userProfileViewModel, null);
				}
			}
			catch (Exception ex)
			{
				RPMShellViewModel.Log(RPMLogType.Error, GetType().FullName, ex, Resources.ExceptionCommonMsg);
				Logger.Error(Logger.ScreenType.UIScreen, "RPMShellViewModel", new object[]
				{
					"OpenUserProfile(String^ _filePath)",
					"throw Exception"
				});
				throw;
			}
		}

		public void OpenUserProfileInTabUsingDispatcher(UserProfileViewModel _userProfileViewModel)
		{
			UpdateErrorFreeUserProfiles();
			_windowManager.ShowDocumentWindow(_userProfileViewModel, null, true, true, "UserProfile");
		}

		/// <summary>
		/// Prepares an unattached profile view model. The shared error panel is switched to a new
		/// empty error list with the "All" radio filter, and HasPersError is cleared. Callers must
		/// add the result to userProfileCollection and show it themselves.
		/// </summary>
		public UserProfileViewModel HandleOpenUserProfile()
		{
			HandleErrorsPanelList handleErrorsPanelList = new HandleErrorsPanelList();
			_errPanelVM.SetHandleErrorsPanelList(handleErrorsPanelList);
			_errPanelVM.NotifyOfPropertyChange("RadioTypes");
			_errPanelVM.SelectedRadioType = "All";
			_errPanelVM.NotifyOfPropertyChange("SelectedRadioType");
			HasPersError = false;
			RPMEventAggregator eventAggregator = new RPMEventAggregator();
			UserProfileViewModel userProfileViewModel = new UserProfileViewModel(_errPanelVM, handleErrorsPanelList, eventAggregator);
			handleErrorsPanelList._eventAggregator = eventAggregator;
			return userProfileViewModel;
		}

		/// <summary>
		/// Maps a radio mission plan XML into UserProfileData and opens it through
		/// OpenUserProfile(UserProfileData, string). Status is only ever set to false, and only
		/// when an exception occurs. If the XML deserializes to null, nothing is opened.
		/// </summary>
		public void RadioUPExtracted(XmlDocument doc, string name, bool isRequireSound, Radios radioName, ref bool Status, string upName)
		{
			try
			{
				missionPlan missionPlanFromXML = RPMXMLSerializer<missionPlan>.DeSerialize(doc.InnerXml);
				UserProfileData userProfileData = new UserProfileData();
				if (missionPlanFromXML != null)
				{
					userProfileData.Speaker = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.Speaker) == "ON");
					userProfileData.Tones = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.Tones) == "ON");
					userProfileData.NoiseCancellation = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.NoiseCancellation) == "ON");
					userProfileData.SpeakerMinimumVolume = missionPlanFromXML.profile.platformConfig.audioConfig.SpeakerMinimumVolume;
					// Microphone entry 0 fills the external settings and entry 1 the internal
					// ones. A plan with fewer than two microphones throws.
					userProfileData.ExternalALC = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.microphones[0].AlcRadio) == "ON");
					// int.Parse throws on a gain that is not an integer string. That sets Status
					// to false and rethrows the exception.
					userProfileData.ExternalMicGaindB = int.Parse(missionPlanFromXML.profile.platformConfig.audioConfig.microphones[0].Gain);
					userProfileData.InternalALC = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.microphones[1].AlcRadio) == "ON");
					userProfileData.InternalMicGaindB = int.Parse(missionPlanFromXML.profile.platformConfig.audioConfig.microphones[1].Gain);
					Type typeFromHandle = typeof(BackLightMode);
					if (missionPlanFromXML.profile.platformConfig.miscConfig.FrontBackLight == "BL_NONE")
					{
						userProfileData.FrontBackLight = CommonFunctionalities.GetDescriptionFromEnumValue(BackLightMode.BL_OFF);
					}
					else
					{
						// Enum.Parse takes member names such as "BL_OFF" and throws on any value
						// that is not a BackLightMode member name.
						BackLightMode eFBL = (BackLightMode)Enum.Parse(typeFromHandle, missionPlanFromXML.profile.platformConfig.miscConfig.FrontBackLight);
						userProfileData.FrontBackLight = CommonFunctionalities.GetDescriptionFromEnumValue(eFBL);
					}
					userProfileData.FrontBrightness = missionPlanFromXML.profile.platformConfig.miscConfig.FrontBrightness;
					string FBT;
					if (!string.IsNullOrEmpty(missionPlanFromXML.profile.platformConfig.miscConfig.FBT))
					{
						FBT = Convert.ToString(Convert.ToDouble(missionPlanFromXML.profile.platformConfig.miscConfig.FBT) * 0.5);
					}
					else
					{
						FBT = "0";
					}
					userProfileData.FBT = FBT;
					BackLightMode eTopBL = (BackLightMode)Enum.Parse(typeFromHandle, missionPlanFromXML.profile.platformConfig.miscConfig.TopBackLight);
					userProfileData.TopBackLight = CommonFunctionalities.GetDescriptionFromEnumValue(eTopBL);
					userProfileData.TopBrightness = missionPlanFromXML.profile.platformConfig.miscConfig.TopBrightness;
					string TBT;
					if (!string.IsNullOrEmpty(missionPlanFromXML.profile.platformConfig.miscConfig.TBT))
					{
						TBT = Convert.ToString(Convert.ToDouble(missionPlanFromXML.profile.platformConfig.miscConfig.TBT) * 0.5);
					}
					else
					{
						TBT = "0";
					}
					userProfileData.TBT = TBT;
					userProfileData.IndicatorLED = missionPlanFromXML.profile.platformConfig.miscConfig.IndicatorLED;
					userProfileData.KeypadTones = (Convert.ToString(missionPlanFromXML.profile.platformConfig.miscConfig.KeypadTones) == "ON");
					userProfileData.EnableVoiceAnnunciation = (Convert.ToString(missionPlanFromXML.profile.platformConfig.audioConfig.voiceAnnunciation.Enable) == "ON");
					// upName is a value parameter, so this assignment is not seen by the caller.
					// The plan name is upper-cased, for example "Field.xml" gives "FIELD.XML" and
					// then "FIELD".
					upName = missionPlanFromXML.rpmInfo.planInfo.Name.ToUpper();
					if (upName.Contains(".XML"))
					{
						upName = upName.Remove(upName.LastIndexOf(".XML"));
					}
					this.OpenUserProfile(userProfileData, upName);
				}
			}
			catch (Exception ex)
			{
				Status = false;
				Logger.Error(Logger.ScreenType.UIScreen, "RPMShellViewModel", new object[]
				{
					"RadioUPExtracted()",
					ex.Message,
					ex.StackTrace
				});
				throw;
			}
		}

		/// <summary>
		/// Writes the profile only when result is Yes and the last save location passes
		/// CheckReadOnlyFile. Every path that does not throw returns false.
		/// </summary>
		public bool SaveUserProfile(UserProfileViewModel userProfile, MessageBoxResult result, string lastsavepath)
		{
			bool result2;
			try
			{
				if (!this.CheckReadOnlyFile(userProfile.FilePath, lastsavepath))
				{
					result2 = false;
				}
				else
				{
					if (result == MessageBoxResult.Yes)
					{
						string UPName_ = userProfile.Name;
						string message = Translate.Translate("SavingUPFiles").ToString();
						if (userProfile.FilePath != null && userProfile.FilePath.ToUpper() == "SAVEAS")
						{
							message = Translate.Translate("SaveUserProfileAs").ToString();
						}
						// A name such as "Radio1 *" is cut back to "Radio1", so the edit marker
						// does not reach the save dialog's default name.
						if (UPName_.Contains(" *"))
						{
							UPName_ = userProfile.Name.Remove(userProfile.DisplayName.LastIndexOf(" *"));
						}
						if (string.IsNullOrEmpty(userProfile.FilePath))
						{
							userProfile.FilePath = CommonFunctionalities.SaveDlg(UPName_, true, "", "upc");
						}
						else if (userProfile.FilePath != null && userProfile.FilePath == "Saveas")
						{
							userProfile.FilePath = CommonFunctionalities.SaveDlg(UPName_, true, "", "upc");
						}
						// An empty path, for example after the dialog returns nothing, skips the
						// write and leaves the profile unchanged.
						if (!string.IsNullOrEmpty(userProfile.FilePath))
						{
							// A path ending in ".UPC" passes because the extension is lower-cased
							// first. "a.xml" becomes "a.xml.upc", and the profile's name then
							// becomes "a.xml".
							if (userProfile.FilePath.Substring(userProfile.FilePath.LastIndexOf(".")).ToLower() != ".upc")
							{
								userProfile.FilePath += ".upc";
							}
							ProgressBar.ShowProgressBar(message);
							string filename = Path.GetFileNameWithoutExtension(userProfile.FilePath);
							userProfile.Name = filename;
							userProfile.DisplayName = filename;
							userProfile.IsUserProfileEdited = false;
							// The profile is written as XML compressed with gzip, the same format
							// that OpenUserProfile(string) reads back.
							CommonFunctionalities.WriteGZipFile(RPMXMLSerializer<UserProfileData>.Serialize(userProfile.UserprofileData), userProfile.FilePath);
							this.raise_UpdateRecentUPData(userProfile, null);
							ProgressBar.StopProgressbar();
						}
					}
					result2 = false;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(Logger.ScreenType.UIScreen, "RPMShellViewModel", new object[]
				{
					"SaveUserProfile()",
					ex.Message,
					ex.StackTrace
				});
				// The progress bar is stopped here as well, so it does not stay open when the
				// write fails.
				ProgressBar.StopProgressbar();
				throw;
			}
			return result2;
		}

		/// <summary>
		/// Fails, with a message box, only when FileAccessRights reports an error and lastsavepath
		/// can be read neither by canRead nor by canReadData. Every other case returns true.
		/// </summary>
		public bool CheckReadOnlyFile(string filePath, string lastsavepath)
		{
			if (!string.IsNullOrEmpty(filePath))
			{
				_ = new FileInfo(filePath).IsReadOnly;
			}
			FileAccessRights fileRights = new FileAccessRights(lastsavepath);
			if (fileRights != null && fileRights.HasError && !fileRights.canRead() && !fileRights.canReadData())
			{
				RPMMessageBox.Show("Unable to read the file from the location : " + lastsavepath, "Unable to Access File", MessageBoxButton.OK);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compared with CommonFunctionalities.MaxUPCount in CreateNewUserProfile.
		/// </summary>
		public int OpenedUPCount
		{
			get
			{
				return userProfileCollection.Count;
			}
		}

		/// <summary>
		/// Compared with CommonFunctionalities.MaxVACCount in CreateNewVAC.
		/// </summary>
		public int OpenedVACCount
		{
			get
			{
				return vaCollection.Count;
			}
		}

		/// <summary>Logs an error without showing a message.</summary>
		public static void Log(string methodName, Exception ex)
		{
			Log(RPMLogType.Error, methodName, ex, string.Empty);
		}

		/// <summary>
		/// Writes the exception message, inner exception and stack trace to Logger. A message box
		/// is shown only when displayErrorMessage is not empty. Anything thrown while logging is
		/// swallowed, so it cannot replace the exception that a calling catch block rethrows.
		/// </summary>
		public static void Log(RPMLogType logType, string methodName, Exception ex, string displayErrorMessage = "")
		{
			try
			{
				string errorMessage = string.Concat(new object[]
				{
					"Error in ",
					methodName,
					"\n",
					ex.Message,
					"\nInner Exception :\n",
					ex.InnerException,
					"\nStack Trace : \n",
					ex.StackTrace
				});
				Logger.Log(logType, methodName, errorMessage);
				if (displayErrorMessage != string.Empty)
				{
					RPMMessageBox.Show(displayErrorMessage);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Static, so this collection is shared by every RPMShellViewModel instance.
		/// </summary>
		public static ObservableCollection<object> personalityCollection = new ObservableCollection<object>();

		/// <summary>
		/// Also static and shared by every RPMShellViewModel instance.
		/// </summary>
		public static ObservableCollection<PersonalityPanelViewModel> _persnoalityPanelCollection = new ObservableCollection<PersonalityPanelViewModel>();
	}
}
