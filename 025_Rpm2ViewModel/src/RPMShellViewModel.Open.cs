using RPM2_Model;
using RPM2_Utilities;
using RPM2_Utilities.Properties;
using System;
using System.IO;
using System.Windows;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Opening a personality file (.prsx) as a document, as itself or as a copy, and taking a
    /// personality read from a radio in as a document.
    /// </summary>
    public partial class RPMShellViewModel
    {
        /// <summary>
        /// Opens the file as a personality tab. A file already open is brought forward. With
        /// isWriteSelected the personality is written to the radio once the tab is shown.
        /// </summary>
        public void OpenPeronality(string openpath, bool isWriteSelected = false)
        {
            try
            {
                foreach (PersonalityPanelViewModel opened in _persnoalityPanelCollection)
                {
                    if (!string.IsNullOrEmpty(opened.SavePath) && string.Compare(Path.GetFullPath(opened.SavePath), Path.GetFullPath(openpath), true) == 0)
                    {
                        _windowManager.Activate(opened);
                        return;
                    }
                }
                if (OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                    return;
                }
                // An older .prs personality is converted by the personality manager helper; it has
                // no version line.
                if (string.Compare(Path.GetExtension(openpath), ".prs", true) == 0)
                {
                    OpenPRSPersonality(openpath);
                    return;
                }
                if (!IsVersionCompatible(openpath))
                    return;
                PersonalityPanelViewModel panel = LoadPersonality(openpath, Path.GetFileNameWithoutExtension(openpath));
                if (panel == null)
                    return;
                panel.SavePath = openpath;
                panel.IsPersonalityEdited = false;
                CommonFunctionalities.CurrentPersFilePath = openpath;
                isCopyOpen = false;
                Module1.WriteAfterOpenPending = isWriteSelected;
                ShowPersonality(panel);
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, Resources.ExceptionCommonMsg);
                throw;
            }
        }

        /// <summary>
        /// A .prs file converted by PMHelper.ConvertPRStoPRSX (which reports its own errors) is shown
        /// as an edited tab; its path ends in .prs, so Save asks for a new .prsx file. As a copy it is
        /// made as OpenCopyPeronality makes one: a unique name and no save path.
        /// </summary>
        private void OpenPRSPersonality(string openpath, bool isCopy = false)
        {
            isOpeningPRSFile = true;
            try
            {
                PMHelper helper = new PMHelper();
                if (!helper.ConvertPRStoPRSX(openpath, false))
                    return;
                PersonalityModel converted = helper.GetPersonalityModel();
                PersonalityViewModel convertedVM = helper.GetPersonalityViewModel();
                if (isCopy)
                    converted.Name = convertedVM.Name = CommonFunctionalities.GetUniqueName(personalityCollection, converted.Name);
                HandleErrorsPanelList errorList = convertedVM._errHandle;
                _errPanelVM.SetHandleErrorsPanelList(errorList);
                PersonalityPanelViewModel panel = new PersonalityPanelViewModel(convertedVM, converted, errorList._eventAggregator, _windowManager, errorList, converted.Name, new PropVsRadioCollection(), _errPanelVM);
                ((RPMEventAggregator)panel._eventAggregator).CurrentPersonalityViewModel = convertedVM;
                PersonalityDistributor._currentPersViewModel = convertedVM;
                PersonalityDistributor._currentPersModel = converted;
                panel.SavePath = isCopy ? string.Empty : openpath;
                panel.IsPersonalityEdited = true;
                CommonFunctionalities.CurrentPersFilePath = panel.SavePath;
                isCopyOpen = isCopy;
                ShowPersonality(panel);
            }
            finally
            {
                isOpeningPRSFile = false;
            }
        }

        /// <summary>
        /// Opens the file as a new, unsaved personality under a unique name; the file itself stays
        /// untouched and unlocked.
        /// </summary>
        public void OpenCopyPeronality(string openpath)
        {
            try
            {
                if (OpenedPersCount >= CommonFunctionalities.MaxPersCount)
                {
                    RPMMessageBox.Show(Translator.Translate.Translate("OpenedPersMaxLimit").ToString());
                    return;
                }
                if (string.Compare(Path.GetExtension(openpath), ".prs", true) == 0)
                {
                    OpenPRSPersonality(openpath, true);
                    return;
                }
                if (!IsVersionCompatible(openpath))
                    return;
                string persName = CommonFunctionalities.GetUniqueName(personalityCollection, Path.GetFileNameWithoutExtension(openpath));
                PersonalityPanelViewModel panel = LoadPersonality(openpath, persName);
                FileAccessRights.UnlockFile(openpath);
                if (panel == null)
                    return;
                panel.SavePath = string.Empty;
                panel.IsPersonalityEdited = true;
                CommonFunctionalities.CurrentPersFilePath = string.Empty;
                isCopyOpen = true;
                ShowPersonality(panel);
            }
            catch (Exception ex)
            {
                Log(RPMLogType.Error, GetType().FullName, ex, Resources.ExceptionCommonMsg);
                throw;
            }
        }

        /// <summary>
        /// A personality read from a radio (RadioOpertations.PersonalityAdded). The native
        /// personality is turned into a model by CPersonalityToViewModel and shown as a new, unsaved tab.
        /// </summary>
        public unsafe void Extractedpersonality(CPersonality* doc, Radios radioName, ref bool status)
        {
            status = false;
            if (doc == null)
                return;
            IntPtr pers = (IntPtr)doc;
            bool added = false;
            // Reads finish on a worker thread; the tab and the shared error panel belong to the UI thread.
            Application.Current.Dispatcher.Invoke(new Action(() => added = AddExtractedPersonality((CPersonality*)pers, radioName)));
            status = added;
        }

        private unsafe bool AddExtractedPersonality(CPersonality* doc, Radios radioName)
        {
            PersonalityPanelViewModel panel = NewPersonalityPanel(CommonFunctionalities.GetUniqueName(personalityCollection, Translator.Translate.Translate("NewPers").ToString(), default(int)));
            PersonalityViewModel persVM = panel.PersonalityViewModelObj;
            persVM.IsReadFromRadio = true;
            var converter = new CPersonalityToViewModel();
            converter.ConvertPersVMFromCpers(doc, persVM, panel.CurrentPersonalityModel, radioName, false);
            if (!converter.IsConvertSucessfull)
                return false;
            persVM.CreateOptions(panel.CurrentPersonalityModel, _windowManager);
            panel.IsPersonalityEdited = true;
            isCopyOpen = true;
            ShowPersonality(panel);
            return true;
        }

        /// <summary>Asks the open personality views to commit the edit in progress.</summary>
        protected static void raise_UpdatePersonality(object sender, RoutedEventArgs e)
        {
            UpdatePersonality?.Invoke(sender, e);
        }

        /// <summary>
        /// The personality's own error list, aggregator, model, synopsis, view model and panel,
        /// built as CreateNewPeronality builds them.
        /// </summary>
        private PersonalityPanelViewModel NewPersonalityPanel(string persName)
        {
            HandleErrorsPanelList errorList = new HandleErrorsPanelList();
            _errPanelVM.SetHandleErrorsPanelList(errorList);
            _errPanelVM.NotifyOfPropertyChange("RadioTypes");
            _errPanelVM.SelectedRadioType = "All";
            _errPanelVM.NotifyOfPropertyChange("SelectedRadioType");
            HasPersError = false;
            RPMEventAggregator eventAggregator = new RPMEventAggregator();
            errorList._eventAggregator = eventAggregator;
            PersonalityModel personality = new PersonalityModel(eventAggregator);
            PersonalitySynopsisViewModel synopsisVM = new PersonalitySynopsisViewModel(personality, _windowManager, eventAggregator, errorList, _errPanelVM);
            personality.PersonalitySynopsisModel = synopsisVM;
            PersonalityViewModel persVM = new PersonalityViewModel(synopsisVM, _errPanelVM, errorList, eventAggregator);
            persVM.Name = persName;
            personality.Name = persName;
            personality.OverridePersonality = new OverrideViewModel();
            PersonalityPanelViewModel panel = new PersonalityPanelViewModel(persVM, personality, eventAggregator, _windowManager, errorList, persName, new PropVsRadioCollection(), _errPanelVM);
            eventAggregator.CurrentPersonalityViewModel = persVM;
            PersonalityDistributor._currentPersModel = personality;
            return panel;
        }

        /// <summary>
        /// Reads the file into a new panel (YAMLPersSerializer.YAMLDeSerialization, which shows its
        /// own message for a file that is not a personality). Null when the file could not be read.
        /// </summary>
        private PersonalityPanelViewModel LoadPersonality(string openpath, string persName)
        {
            PersonalityPanelViewModel panel = NewPersonalityPanel(persName);
            PersonalityViewModel persVM = panel.PersonalityViewModelObj;
            PersonalityModel personality = panel.CurrentPersonalityModel;
            personality.AddErrorToList += panel.AddErrorToList;
            personality.isErrorUIUpdateNeeded = false;
            YAMLPersSerializer._currentPersViewModel = persVM;
            persVM.OpenInProgress = true;
            PersonalityModel loaded;
            try
            {
                loaded = new YAMLPersSerializer().YAMLDeSerialization(openpath, personality);
            }
            finally
            {
                persVM.OpenInProgress = false;
                if (YAMLPersSerializer._currentPersViewModel != null)
                    YAMLPersSerializer._currentPersViewModel.OpenInProgress = false;
                personality.isErrorUIUpdateNeeded = true;
                personality.AddErrorToList -= panel.AddErrorToList;
            }
            if (loaded == null)
            {
                persVM.Dispose();
                return null;
            }
            // A file in the current format brings its own personality view model, built by the
            // reader in place of the one made above; the tab takes that one.
            PersonalityViewModel loadedVM = YAMLPersSerializer._currentPersViewModel ?? persVM;
            loadedVM.Name = persName;
            loaded.Name = persName;
            if (loaded.OverridePersonality != null)
                (loaded.OverridePersonality as OverrideViewModel).CurrentPersonalityModel = loaded;
            panel.PersonalityViewModelObj = loadedVM;
            panel.CurrentPersonalityModel = loaded;
            ((RPMEventAggregator)panel._eventAggregator).CurrentPersonalityViewModel = loadedVM;
            PersonalityDistributor._currentPersViewModel = loadedVM;
            PersonalityDistributor._currentPersModel = loaded;
            loadedVM.CreateOptions(loaded, _windowManager);
            panel.ErrorList.RevalidateRailError();
            panel.pers1LevelClick();
            return panel;
        }

        private void ShowPersonality(PersonalityPanelViewModel panel)
        {
            personalityCollection.Add(panel.CurrentPersonalityModel);
            panel.CanClosePers = true;
            panel._eventAggregator.Subscribe(this);
            _persnoalityPanelCollection.Add(panel);
            activePersonality = panel;
            persopen = true;
            _windowManager.ShowDocumentWindow(panel, null, true, true, "Pers");
        }
    }
}
