/*
 * Code-behind for the personality summary screen, where band splits are added and deleted and
 * security keys are removed. The view model is resolved lazily through ViewModelLocator in each
 * handler, because any of them may run first. The Loaded handler copies saved preferences into
 * static flags, refreshes the view model and decides whether the Add button and the language info
 * icon apply. PersonalitySynopsis_Loaded runs the heavier setup once per view instance. That setup
 * seeds default radios from settings when none are selected, picks the selected radio type and
 * mirrors the band split list into AddedRadioBandSplitDefinition. The add and delete handlers edit
 * that list and set a CollectionMode, then refresh the view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using RPM2_Utilities;
using RPM2_ViewModel;
using RPM2_ModelHelper;
using RPM2_View.Views.Personality;

namespace RPM2_View.Views.PersonalitySynopsis
{
    /// <summary>
    /// This view shows the personality summary: author, description, radio types with their band splits, security keys and personality statistics.
    /// </summary>
    public partial class PersonalitySynopsisView
    {
        /// <summary>
        /// Set in the constructor and cleared by the first PersonalitySynopsis_Loaded call, so
        /// PersonalitySynopsis_Load runs only once for this view instance; it is separate from the
        /// view model's own IsPostBack.
        /// </summary>
        bool IsPostBack;

        /// <summary>
        /// Null until the first handler resolves it through ViewModelLocator.LocateForView; each
        /// handler checks for null before use.
        /// </summary>
        PersonalitySynopsisViewModel vm;

        public PersonalitySynopsisView()
        {
            try
            {
                // Add starts enabled; the Loaded handler and PersonalitySynopsis_Load may switch
                // it off afterwards.
                this.InitializeComponent();
                IsPostBack = true;
                this.btnAdd.IsEnabled = true;
                this.Loaded += new RoutedEventHandler(this.PersonalitySynopsisView_Loaded);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so construction failures
                // reach the caller unchanged.
                throw;
            }
        }

        private void PersonalitySynopsisView_Loaded(object sender, RoutedEventArgs e)
        {
            
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);


            // The match is case-insensitive and uses Contains, so any radio type whose text
            // includes "radio02", such as "Radio02", disables Add.
            if ((this.vm.SelectedRadioType != null && this.vm.SelectedRadioType.ToString().ToLowerInvariant().Contains("radio02")))
            {
                btnAdd.IsEnabled = false;
            }

            // The static flags are refreshed from saved settings on every load, before the view
            // model is refreshed.
            CommonFunctionalities.EnableSC5Files = Properties.Settings.Default.EnableSC5Files;
            CommonFunctionalities.IsRangeNew = Properties.Settings.Default.IsRangeNew;
            CommonFunctionalities.UseNPSPAC = Properties.Settings.Default.UseNPSPAC;
            CommonFunctionalities.ShowDeleteConfirmation = Properties.Settings.Default.ShowDeleteConfirmation;
            

            vm.PersYnopLoaded();

            if (this.vm != null && vm.IsPreferredSystemTabChanged)
            {
                // The warning is shown once; resetting the flag keeps later loads from repeating
                // it until the view model raises it again.
                RPMMessageBox.Show(Translator.Translate.Translate("PrefWanwarningmessage").ToString(), "RPM2", MessageBoxButton.OK);
                vm.IsPreferredSystemTabChanged = false;
            }

            // UniqueFrequency is reset to false every time this view loads.
            CommonFunctionalities.UniqueFrequency = false;
            
            txtAuthor.Focus();

            vm.LoadSecurityKeys();

            // Null when no personality is current, in which case the language check below is
            // skipped and the info icon keeps its previous visibility.
            var optionsGeneralVM = PersonalityDistributor._currentPersViewModel != null ? PersonalityDistributor._currentPersViewModel.optGeneralOpts : null;

            if (optionsGeneralVM != null)
            {
                // This is an exact string comparison, so any other language disables Add, even if
                // the radio type check above left it enabled.
                if (optionsGeneralVM.SelectedLanguage.ToString() != "English (en_US)")
                {
                    this.btnAdd.IsEnabled = false;
                    this.rectInfoIcon.Visibility = Visibility.Visible;
                }
                else
                {
                    this.rectInfoIcon.Visibility = Visibility.Collapsed;
                }
            }
            
            // Clears the selection in the parent panel's systems, sets and options lists while the
            // summary is shown; if the view has no such parent, nothing changes.
            PersonalityPanelView personalityPanel = CommonFunctionalities.FindParent<PersonalityPanelView>(this);
            if (personalityPanel != null)
            {
                personalityPanel.lvSystems.UnselectAll();
                personalityPanel.lvSets.UnselectAll();
                personalityPanel.lvOptions.UnselectAll();
            }
            // Assigning the property to itself runs its setter again without changing the value;
            // the delete handler does the same.
            vm.RadioSelectedTime = vm.RadioSelectedTime;
        }

        private void SetNPSPACStatus(bool status)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            // The view model property is written only when the preference actually differs;
            // SetIsRangeNew and SetShowDeleteConfirmStatus follow the same pattern.
            if (vm.IsNpspacEnabledInPreference != status)
            {
                vm.IsNpspacEnabledInPreference = status;
            }
        }
        private void SetIsRangeNew(bool range)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            if (vm.IsRangeNew != range)
            {
                vm.IsRangeNew = range;
            }
        }

        private void SetShowDeleteConfirmStatus(bool status)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            if (vm.IsDeleteConfirmEnabledInPreference != status)
            {
                vm.IsDeleteConfirmEnabledInPreference = status;
            }
        }
        private void SetSC5Files(bool status)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            if (vm.IsSC5FilesEnabledInPreferences != status)
            {
                vm.IsSC5FilesEnabledInPreferences = status;
                // When the SC5 preference changes, the general options re-validate the SC5 file
                // name with _validationFlag raised for the duration of that call, then lowered
                // again.
                if (PersonalityDistributor._currentPersViewModel != null && PersonalityDistributor._currentPersViewModel.optGeneralOpts != null)
                {
                    PersonalityDistributor._currentPersViewModel.optGeneralOpts._validationFlag = true;
                    PersonalityDistributor._currentPersViewModel.optGeneralOpts.ValidateSC5FileName(PersonalityDistributor._currentPersViewModel);
                    PersonalityDistributor._currentPersViewModel.optGeneralOpts._validationFlag = false;
                }
             }
        }
         
        /// <summary>
        /// The one-time setup of the band split grid; it is called only through
        /// PersonalitySynopsis_Loaded.
        /// </summary>
        private void PersonalitySynopsis_Load()
        {
            try
            {
                if (this.vm == null)
                    this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

                ObservableCollection<RadioBandSplitDefinitionViewModel> lstRadBandSplitDef = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
                if (vm.IsPostBack)
                {
                    // Defaults are seeded only when the view model is in post-back state and has
                    // no selected radios. Settings DefaultRadioTypes, DefaultRadioID and
                    // DefaultBandSplits are read in parallel at the same index, so the latter two
                    // need at least as many entries as the first.
                    if (vm.SelectedRadios.Count == 0)
                    {
                        vm.SelectedRadios.Clear();
                        if (RPM2_View.Properties.Settings.Default.DefaultRadioTypes != null)
                        {
                            for (int i = 0; i < RPM2_View.Properties.Settings.Default.DefaultRadioTypes.Count; i++)
                            {
                                RadioBandSplitDefinitionViewModel objBSplitDef = new RadioBandSplitDefinitionViewModel();
                                objBSplitDef.RadioName = RPM2_View.Properties.Settings.Default.DefaultRadioTypes[i].ToString();
                                // Convert.ToInt16 throws for text that is not numeric or lies
                                // outside the short range.
                                objBSplitDef.RadioID = Convert.ToInt16(RPM2_View.Properties.Settings.Default.DefaultRadioID[i].ToString());

                                RadioFrequency rf = new RadioFrequency(RPM2_View.Properties.Settings.Default.DefaultBandSplits[i].ToString());

                                // for xg-100P the default read will be obtained in 700 band vailidating and making the bandsplit to 850 just for new file.
                                if (rf.TxHigh == 861000000 && rf.TxLow == 136000000 && rf.RxLow == 136000000 && rf.RxHigh == 861000000)
                                {
                                    // Example: a default of 136000000 to 861000000 on both Tx and
                                    // Rx becomes 136000000 to 941000000; the low edges stay the
                                    // same.
                                    rf.TxHigh = 941000000;
                                    rf.RxHigh = 941000000;
                                    RPM2_View.Properties.Settings.Default.DefaultBandSplits[i].Replace("136000000 - 861000000 - 136000000 - 861000000 - 136000000 - 861000000", "136000000 - 941000000 - 136000000 - 941000000 - 136000000 - 941000000");
                                }

                                // Applied to every parsed default band split, after the widening
                                // above.
                                ViewModelUtilities.ValidateXL200BandSplit(rf);
                                objBSplitDef.RadioFrequencyList.Add(rf);
                                lstRadBandSplitDef.Add(objBSplitDef);

                                // Each band split gets its own grid row, but a radio name enters
                                // SelectedRadios only once, even if several defaults share it.
                                if (!vm.SelectedRadios.Contains(objBSplitDef.RadioName))
                                {
                                    vm.SelectedRadios.Add(objBSplitDef.RadioName);
                                }
                            }
                        }
                        // The view model's band split list is replaced only on this seeding path;
                        // otherwise the existing list is bound as is.
                        vm.SelectedRadiosBandSplits = lstRadBandSplitDef;

                    }
                }

                //For personality created from CPS, If one new band split added for same radio type then its selected radio type becomes empty in synopsis view,SelectedRadios is empty.
                if (vm.SelectedRadios.Count > 0 && vm.SelectedRadioType == null)
                {                
                    // defaultEnabledID chooses which radio is selected. For example, with three
                    // radios an ID of 1 picks SelectedRadios[1], while -1 or any ID of 3 or more
                    // falls back to SelectedRadios[0].
                    if (RPM2_View.Properties.Settings.Default.defaultEnabledID == -1 || vm.SelectedRadios.Count <= RPM2_View.Properties.Settings.Default.defaultEnabledID)
                    {
                        vm.SelectedRadioType = vm.SelectedRadios[0];
                    }
                    else
                    {
                        vm.SelectedRadioType = vm.SelectedRadios[RPM2_View.Properties.Settings.Default.defaultEnabledID];
                    }
                    
                    //Add selected radio type to error panel
                    vm.UpdateSelectedRadioTypesToErrPanel();
                    
                }

                // The grid is bound directly to the view model's collection, so later removals in
                // the delete handler show up in the grid.
                grdRadioTypeBandSplitDetails.ItemsSource = vm.SelectedRadiosBandSplits;

                // The effective band split is calculated here only when it is still empty, and
                // with a false argument; the delete handler recalculates it with no argument.
                if (vm.EffectiveBandSplit.Count <= 0)
                {
                    vm.CalculateEffectiveBandSplit(false);
                }

                //To maintain the order of current radio bandsplits and newly added radios data in distributor.
                vm.AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.Newfile;
                vm.GetAddedRadiosCount();

                // Rebuilds the added-radio collection in the same order as
                // SelectedRadiosBandSplits and marks the synopsis as loaded.
                if (!vm.IsSynLoaded || vm.AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection != new ObservableCollection<RadioBandSplitDefinitionViewModel>(vm.SelectedRadiosBandSplits.Cast<RadioBandSplitDefinitionViewModel>()))
                {
                    vm.AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Clear();
                    foreach (IRadioBandSplitDefinitionViewModel item in vm.SelectedRadiosBandSplits)
                    {
                        // The as cast yields null for any item that is not a
                        // RadioBandSplitDefinitionViewModel, and that null is still added.
                        vm.AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection.Add(item as RadioBandSplitDefinitionViewModel);
                    }
                    vm.IsSynLoaded = true;
                }
                
                //This code was added Because DataGridTemplatecollumn do not adjust with available size if grid is not scrollable so need to manually set size
                if (grdRadioTypeBandSplitDetails.Items.Count > 0)
                {
                    // Fixed widths of 225 and 200 pixels inside a 480-pixel grid; they are applied
                    // only when the grid has rows.
                    grdRadioTypeBandSplitDetails.Columns[0].Width = new DataGridLength(150+75);
                    grdRadioTypeBandSplitDetails.Columns[1].Width = new DataGridLength(170+30);


                    grdRadioTypeBandSplitDetails.Width = 480;
                }

                int enableBandsplitCount = vm.DisablebandSplitCount;

                int bandCount = vm.NoOfBandSplit;

                // Add is disabled once DisablebandSplitCount reaches or passes NoOfBandSplit; the
                // add handler tests only for equality.
                if (enableBandsplitCount >= bandCount)
                {
                    btnAdd.IsEnabled = false;
                }

                vm.PersYnopLoaded();
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    // These one-shot flags on the current personality are cleared after the
                    // summary has loaded, whichever way the personality was opened.
                    if (PersonalityDistributor._currentPersViewModel.IsConvertFromRadio)
                    { 
                        PersonalityDistributor._currentPersViewModel.IsConvertFromRadio = false;
                    }
                

                    if (PersonalityDistributor._currentPersViewModel.IsOpenPersinProgress)
                    { 
                        PersonalityDistributor._currentPersViewModel.IsOpenPersinProgress = false;
                    }

                    if (PersonalityDistributor._currentPersViewModel.IsReadFromRadio)
                    { 
                        PersonalityDistributor._currentPersViewModel.IsReadFromRadio = false;
                    }
                    
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block logs the open end time even if loading threw. The time is
                // written as HH:mm:ss.fff in invariant culture, for example 14:03:07.250, and
                // clearing the flag keeps it from being logged twice.
                if (CommonFunctionalities.PersTimeLoggingEnable && vm.IsOpenPersInProgress)
                {
                    Logger.Log(RPMLogType.Productive, vm.PersonalityName + " : Open end time : ", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                    vm.IsOpenPersInProgress = false;
                }               
            }
              
        }

        private void DeleteButtonIcon_Click(object sender, RoutedEventArgs e)
        {
            
            try
            {
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    Logger.Log(RPMLogType.Productive, "Removing Radiotype start time : ", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }

                if (this.vm == null)
                    this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

                // Deleting a row frees a slot, so Add is re-enabled before any of the checks below
                // can disable it again.
                btnAdd.IsEnabled = true;

                // The deleted row is the grid's currently selected item, not one taken from the
                // clicked button's data context.
                RadioBandSplitDefinitionViewModel deletedRadio = (RadioBandSplitDefinitionViewModel)grdRadioTypeBandSplitDetails.SelectedItem;

                // The row is recorded as PreviousRadioBandSplit before it is removed from the
                // list.
                vm.PreviousRadioBandSplit = deletedRadio;

                vm.SelectedRadiosBandSplits.Remove(deletedRadio);

                vm.RemoveErrorsForRadioType(deletedRadio.RadioName);
				
                // One radio type can have several band split rows, so its name leaves
                // SelectedRadios only when no remaining row shares it.
                bool radioHasOtherRows = false;
                foreach (RadioBandSplitDefinitionViewModel item in vm.SelectedRadiosBandSplits)
                {
                    if (item.RadioName == deletedRadio.RadioName)
                    {
                        radioHasOtherRows = true;
                        break;
                    }
                }

                if (!radioHasOtherRows)
                {
                    vm.SelectedRadios.Remove(deletedRadio.RadioName);
                }

                // The effective band split text is saved before recalculation, so the before and
                // after values choose between the two deletion modes below.
                string efbPrev = vm.EffectiveBandSplitStr;

                vm.CalculateEffectiveBandSplit();

                if (vm.EffectiveBandSplitStr.Equals(efbPrev)) //if effective BS is same it means after removing bandsplit effective band split is same only for all other radio types.
                {
                    vm.AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.BSDeletedEffBSUnch;
                }
                else  //if effective BS is changed it means one radio bandsplit is changed after deleting bandsplit.
                {
                    vm.AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.BSDelEffBSChanged;
                }

                vm.AddedRadioBandSplitDefinition.DeletedRadio = deletedRadio.RadioName;
                // A fresh collection snapshot of the remaining rows replaces the previous
                // added-radio collection.
                vm.AddedRadioBandSplitDefinition.AddedRadioBandSplitCollection = new ObservableCollection<RadioBandSplitDefinitionViewModel>(vm.SelectedRadiosBandSplits.Cast<RadioBandSplitDefinitionViewModel>());
                
                //below condition will change the selected radio type if the removed radio type was same as the selected radio type.
                //This change should be done after updating AddedRadioBandSplitDefinition bcz this may change on CombobBoxSeletedChanged if
                //current itemsource of combo is > 0 and currently selected radio type is removed from the combo item source.
                if(vm.SelectedRadios.Count >0)
                {
                    // Whenever radios remain, this mode replaces the one chosen just above, and
                    // the selection falls back to the first radio if the deleted radio was the
                    // selected one.
                    vm.AddedRadioBandSplitDefinition.CollectionMode = AddedRadioCollectionType.BSDelCmbChanged;
                    if (vm.SelectedRadioType.ToString().Equals(deletedRadio.RadioName))
                    {
                        vm.SelectedRadioType = vm.SelectedRadios[0];
                    }
                }

                // When the last row is gone, the effective band split shows "N/A" and a default
                // radio is added. The loop repeats until AddRadiosButtonClick reports success.
                while (vm.SelectedRadiosBandSplits.Count == 0) //if bandsplit count is zero means all bandsplit are removed then we add a default bandsplit
                {
                     vm.EffectiveBandSplit.Clear();
                     vm.EffectiveBandSplit.Add("N/A");

                     if (vm.AddRadiosButtonClick())
                     {
                         // This is an exact, case-insensitive match on "radio02", unlike the
                         // Contains check in the Loaded handler.
                         if (vm.SelectedRadioType.ToString().ToLowerInvariant().Equals("radio02"))
                         {
                             btnAdd.IsEnabled = false;
                         }
                         break;
                     }
                }

                vm.RadioSelectedTime = vm.RadioSelectedTime; // This will update the RadioSelcetedTime in combobox view model so that ref: first radio issue will be fixed

                // The personality is marked as edited before the refresh, so the parent combo and
                // the edit notification reflect the new radio selection.
                vm.IsEdited = true;

                vm.PersYnopLoaded();

                PersonalityPanelView personalityPanel = CommonFunctionalities.FindParent<PersonalityPanelView>(this);

                if (personalityPanel != null)
                {
                    // Keeps the parent panel's radio combo in step with the selected radio type,
                    // which may have changed above.
                    personalityPanel.comboSelectedRadios.SelectedValue = vm.SelectedRadioType;
                }
                vm.NotifyPersonalityEdited();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (CommonFunctionalities.PersTimeLoggingEnable)
                {
                    Logger.Log(RPMLogType.Productive, "Removing Radiotype end time : ", DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
        }

        private void PersonalitySynopsis_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The first Loaded event clears the flag before loading, so later Loaded events,
                // for example after the view is re-shown, do not repeat the setup.
                if (IsPostBack)
                {
                    IsPostBack = false;
                    PersonalitySynopsis_Load();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            
            try
            {
                if (this.vm == null)
                    this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

                // The follow-up runs only when the view model reports a successful add; the new
                // row is taken to be the last item, which is scrolled into view.
                if (vm.AddRadiosButtonClick())
                {
                     grdRadioTypeBandSplitDetails.ScrollIntoView(grdRadioTypeBandSplitDetails.Items[grdRadioTypeBandSplitDetails.Items.Count - 1]);
                     vm.GetAddedRadiosCount();
                     vm.PersYnopLoaded();

                     int enableBandsplitCount = vm.DisablebandSplitCount;

                     int bandCount = vm.NoOfBandSplit;
                     // When the band split counts match, Add is disabled; otherwise a radio02
                     // selection disables it too.
                     if (enableBandsplitCount == bandCount)
                     {
                         btnAdd.IsEnabled = false;
                     }
                     else
                     {
                         if (vm.SelectedRadioType.ToString().ToLowerInvariant().Equals("radio02"))
                         {
                             btnAdd.IsEnabled = false;
                         }
                     }
                 }
            }
            
            catch (Exception e1)
            {
                // Unlike the other handlers, which rethrow, this one logs the message and stack
                // trace and keeps the view running.
                Logger.Error(Logger.ScreenType.View, "Personality Synopsis View", e1.Message.ToString(), e1.StackTrace.ToString());
            }
        }

        private void btnOverrides_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            vm.OverridesButtonClick();
        }
		
        /// <summary>
        /// Removes the secuirty keys.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void RemoveSecurityKey(object sender, RoutedEventArgs e)
        {
            int i = -1;
            Button removeSK = sender as Button;
            // Each remove button's data context is its security key item, so its position in the
            // list gives the index that is passed to the view model; if the item is not found,
            // IndexOf returns -1 and nothing is removed.
            i = listSecurityKeys.Items.IndexOf(removeSK.DataContext);

            if (i < 0)
            {
                return;
            }

            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            vm.RemoveSecurityKeysFromSystems(i);
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (this.vm == null)
                this.vm = (PersonalitySynopsisViewModel)ViewModelLocator.LocateForView(this);

            // Export is handled entirely by the view model.
            vm.PersExpClick();
        }
    }
}
