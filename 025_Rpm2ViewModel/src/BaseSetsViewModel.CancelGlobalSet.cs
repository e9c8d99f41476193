/*
 * Restores a global set to its saved file when its edit is cancelled, and rebuilds the P25 group
 * set list from the global-set folder. For each set type, CancelGlobalSet builds the file path
 * from the folder, the set name and the type's extension, and deserializes the file into a fresh
 * model and view model. It copies that model into the edited set while UIUpdateRequired is raised,
 * removes the temporary model from the personality again, and re-runs business rules and
 * validation on the edited set. When no file exists, the set is removed instead.
 * LoadP25GroupSetsFromDir loads every .pgx file, temporarily loading trunk sets for reference
 * lookup when the global personality has none.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Timer = System.Timers.Timer;
using System.Windows.Threading;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Represent the BaseSet Class
    /// </summary>
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region Public Methods

        /// <summary>
        /// Cancels the global set.
        /// </summary>
        /// <param name="object">The object.</param>
        public void CancelGlobalSet(Object @object)
        {
            try
            {
                // The cast throws InvalidCastException for any object that is not a
                // BaseSetViewModel, and the catch below logs and rethrows it.
                switch (((BaseSetViewModel)@object).Type)
                {
                    case SetType.TRUNK:
                        TrunkSetViewModel trunkSetModel = @object as TrunkSetViewModel;
                        // Both the global-set folder and the set name must be non-empty. Otherwise
                        // nothing is restored or removed, and only IsEdited is cleared after the
                        // switch.
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(trunkSetModel.Name))
                        {
                            // The path is the folder, a backslash, the name and the type's
                            // extension; "D:\GS" and "T1" give "D:\GS\T1.trx". The other branches
                            // differ only in their extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + trunkSetModel.Name + ".trx";
                            // A set with no saved file is removed through RemoveSet instead of
                            // being restored.
                            if (File.Exists(sFilePath))
                            {
                                // The deserialized model is attached to the current personality
                                // before a view model is built over it.
                                TrunkSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as TrunkSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                // The temporary view model's BaseSet is the set being cancelled.
                                TrunkSetViewModel trunkSet = new TrunkSetViewModel(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                ((BaseSetViewModel)@object).IsEdited = false;

                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // UIUpdateRequired is true only for the copy into the edited set
                                // and is cleared right after it.
                                CopyTrunkSet(trunkSetModel, trunkSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;


                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<TrunkSetModel>(trunkSet.CurrentTrunkSetModel);

                                // After the copy, every channel or group of the edited set re-runs
                                // its business rules. Then the set validates its children and
                                // raises its property-changed event.
                                foreach (ChildDataElementModel channelModel in trunkSetModel.CurrentSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                trunkSetModel.CurrentSetModel.ValidateChildElementsForParent();
                                trunkSetModel.CurrentSetModel.RaisePropertyChangedEvent();

                            }
                            else
                            {
                                // No saved file exists, so the trunk set is removed.
                                RemoveSet(trunkSetModel);
                            }
                        }
                        break;
                    case SetType.CONV:
                        ConvSetViewModel convSetModel = @object as ConvSetViewModel;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(convSetModel.Name))
                        {
                            // Conventional sets use the .cvx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + convSetModel.Name + ".cvx";
                            if (File.Exists(sFilePath))
                            {
                                ConvSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as ConvSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                ConvSetViewModel convSet = new ConvSetViewModel(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                // Only this branch raises _validationFlag, and only on the
                                // temporary view model, for the copy; it is lowered right after.
                                // IsEdited is not cleared here, only after the switch.
                                convSet._validationFlag = true;

                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // UIUpdateRequired is raised only around the copy, as in the other
                                // branches.
                                CopyConvSet(convSetModel, convSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;
                                convSet._validationFlag = false;


                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<ConvSetModel>(convSet.CurrentConvSetModel);

                                // Works on CurrentConvSetModel, where the trunk branch uses
                                // CurrentSetModel.
                                foreach (ChildDataElementModel channelModel in convSetModel.CurrentConvSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                convSetModel.CurrentConvSetModel.ValidateChildElementsForParent();
                                convSetModel.CurrentConvSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                // No .cvx file exists, so the conventional set is removed.
                                RemoveSet(convSetModel);
                            }
                        }
                        break;
                    case SetType.EGROUP:
                        EDACSGroupSet edacsSetModel = @object as EDACSGroupSet;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsSetModel.Name))
                        {
                            // EDACS group sets use the .egx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsSetModel.Name + ".egx";
                            if (File.Exists(sFilePath))
                            {
                                EdacsGroupSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as EdacsGroupSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                EDACSGroupSet edacsSet = new EDACSGroupSet(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                ((BaseSetViewModel)@object).IsEdited = false;

                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // The saved EDACS group set is copied into the edited one.
                                CopyEDACSGroupSet(edacsSetModel, edacsSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;

                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<EdacsGroupSetModel>(edacsSet.CurrentEdacsGroupSetModel);

                                // The same restore order as the trunk branch: each child's rules
                                // run, then the parent validates its children and raises its
                                // event.
                                foreach (ChildDataElementModel channelModel in edacsSetModel.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                edacsSetModel.CurrentEdacsGroupSetModel.ValidateChildElementsForParent();
                                edacsSetModel.CurrentEdacsGroupSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(edacsSetModel);
                            }
                        }
                        break;
                    case SetType.PHONE:
                        PhoneCallSet phoneCallModel = @object as PhoneCallSet;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(phoneCallModel.Name))
                        {
                            // Phone call sets use the .phx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + phoneCallModel.Name + ".phx";
                            if (File.Exists(sFilePath))
                            {
                                PhoneCallSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as PhoneCallSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                PhoneCallSet phoneCallSet = new PhoneCallSet(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                ((BaseSetViewModel)@object).IsEdited = false;

                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // The saved phone call set is copied into the edited one.
                                CopyPCALLSet(phoneCallModel, phoneCallSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;

                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<PhoneCallSetModel>(phoneCallSet.CurrentPCallSetModel);

                                // Rules, validation and the property-changed event run on
                                // CurrentPCallSetModel.
                                foreach (ChildDataElementModel channelModel in phoneCallModel.CurrentPCallSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                phoneCallModel.CurrentPCallSetModel.ValidateChildElementsForParent();
                                phoneCallModel.CurrentPCallSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(phoneCallModel);
                            }
                        }
                        break;
                    case SetType.ICALL:
                        IndividualCallSet individualCallSet = @object as IndividualCallSet;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(individualCallSet.Name))
                        {
                            // Individual call sets use the .icx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + individualCallSet.Name + ".icx";
                            if (File.Exists(sFilePath))
                            {
                                IndividualCallSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as IndividualCallSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                IndividualCallSet iCallSet = new IndividualCallSet(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // Here IsEdited is cleared after the copy, whereas the other
                                // branches clear it before the copy.
                                CopyICALLSet(individualCallSet, iCallSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;
                                ((BaseSetViewModel)@object).IsEdited = false;

                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<IndividualCallSetModel>(iCallSet.CurrentICallSetModel);

                                // Business rules run once on the set model rather than per child,
                                // and ValidateChildElementsForParent is not called.
                                individualCallSet.CurrentICallSetModel.RunBusinessRule();
                                individualCallSet.CurrentICallSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(individualCallSet);
                            }
                        }
                        break;
                    // Transmit, Select, Scan and PhoneBook sets have no restore step; for them
                    // only IsEdited is cleared after the switch.
                    case SetType.Transmit:
                        break;
                    case SetType.Select:
                        break;
                    case SetType.Scan:
                        break;
                    case SetType.P25CONV:
                        P25ConvSetViewModel p25ConvSetModel = @object as P25ConvSetViewModel;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25ConvSetModel.Name))
                        {
                            // P25 conventional sets use the .pcx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25ConvSetModel.Name + ".pcx";
                            if (File.Exists(sFilePath))
                            {
                                P25ConvSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as P25ConvSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;

                                //To read faulty set, and perform cancel edit.
                                currentModel.AssignP25GroupSetOnRefID();
                                // The group-set references are assigned for the whole set first.
                                // Then each channel gets the personality and its parent before its
                                // talk-group reference is assigned.
                                foreach (P25ConvChannelModel channelModel in currentModel.ListOfChannelOrGroup)
                                {
                                    channelModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                    channelModel.ParentModel = currentModel;
                                    channelModel.AssignTalkGroupOnRefId();
                                }


                                // Unlike the other branches, this temporary view model gets no
                                // BaseSet.
                                P25ConvSetViewModel p25ConvSet = new P25ConvSetViewModel(currentModel);

                                ((BaseSetViewModel)@object).IsEdited = false;
                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // The saved P25 conventional set is copied into the edited one.
                                CopyP25ConvSet(p25ConvSetModel, p25ConvSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;

                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<P25ConvSetModel>(p25ConvSet.CurrentP25ConvSetModel);

                                // Rules, validation and the property-changed event run on
                                // CurrentP25ConvSetModel.
                                foreach (ChildDataElementModel channelModel in p25ConvSetModel.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                p25ConvSetModel.CurrentP25ConvSetModel.ValidateChildElementsForParent();
                                p25ConvSetModel.CurrentP25ConvSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(p25ConvSetModel);
                            }
                        }
                        break;
                    case SetType.P25GROUP:
                        P25GroupSet p25GroupModel = @object as P25GroupSet;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25GroupModel.Name))
                        {
                            // P25 group sets use the .pgx extension, the same files that
                            // LoadP25GroupSetsFromDir reads.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25GroupModel.Name + ".pgx";
                            if (File.Exists(sFilePath))
                            {
                                P25GroupSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as P25GroupSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;

                                //To read faulty set, and perform cancel edit.
                                foreach (P25GroupModel p25GroupChannelModel in currentModel.ListOfChannelOrGroup)
                                {
                                    // Each group gets the personality and its parent before its
                                    // trunked frequency set and channel references are assigned,
                                    // in that order.
                                    p25GroupChannelModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                    p25GroupChannelModel.ParentModel = currentModel;
                                    p25GroupChannelModel.AssignTrunkedFrequencySetOnRefID();
                                    p25GroupChannelModel.AssignTrunkedFrequencyChannelOnRefID();
                                }


                                P25GroupSet p25GroupSet = new P25GroupSet(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                ((BaseSetViewModel)@object).IsEdited = false;


                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // The saved P25 group set is copied into the edited one.
                                CopyP25GroupSet(p25GroupModel, p25GroupSet, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;
                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(p25GroupSet.CurrentP25GroupSetModel);

                                // Works on CurrentSetModel, as the trunk branch does.
                                foreach (ChildDataElementModel channelModel in p25GroupModel.CurrentSetModel.ListOfChannelOrGroup)
                                {
                                    channelModel.RunBusinessRule();
                                }

                                p25GroupModel.CurrentSetModel.ValidateChildElementsForParent();
                                p25GroupModel.CurrentSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(p25GroupModel);
                            }
                        }
                        break;
                    case SetType.EAGROUP:
                        {
                            EdacsIpGroupSet edacsIpGroupModel = @object as EdacsIpGroupSet;
                            if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsIpGroupModel.Name))
                            {
                                // EDACS IP group sets use the .eigx extension.
                                string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsIpGroupModel.Name + ".eigx";
                                if (File.Exists(sFilePath))
                                {
                                    EdacsIpGroupSetModel currnetSerializedSet = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as EdacsIpGroupSetModel;
                                    currnetSerializedSet.CurrentPersonalityModel = CurrentPersonalityModel;

                                    EdacsIpGroupSet edacsIpGroupCurrentModel = new EdacsIpGroupSet(currnetSerializedSet) { BaseSet = (BaseSetViewModel)@object };
                                    ((BaseSetViewModel)@object).IsEdited = false;

                                    //Fix to avoid property changed while copying global set info to selected set
                                    CommonFunctionalities.UIUpdateRequired = true;
                                    // The saved EDACS IP group set is copied into the edited one.
                                    CopyEdacsIpGroupSet(edacsIpGroupModel, edacsIpGroupCurrentModel, sFilePath);
                                    CommonFunctionalities.UIUpdateRequired = false;

                                    // Remove the Duplicated Set
                                    CurrentPersonalityModel.RemoveSet<EdacsIpGroupSetModel>(edacsIpGroupCurrentModel.CurrentIPEdacsGroupSetModel);

                                    // Rules, validation and the property-changed event run on
                                    // CurrentIPEdacsGroupSetModel.
                                    foreach (ChildDataElementModel channelModel in edacsIpGroupModel.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                                    {
                                        channelModel.RunBusinessRule();

                                    }

                                    edacsIpGroupModel.CurrentIPEdacsGroupSetModel.ValidateChildElementsForParent();
                                    edacsIpGroupModel.CurrentIPEdacsGroupSetModel.RaisePropertyChangedEvent();
                                }
                                else
                                {
                                    RemoveSet(edacsIpGroupModel);
                                }
                            }
                            break;
                        }
                    case SetType.PhoneBook:
                        break;
                    case SetType.IDEN:
                        IdenSetViewModel idenScan = @object as IdenSetViewModel;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(idenScan.Name))
                        {
                            // IDEN sets use the .dcx extension.
                            string sFilePath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + idenScan.Name + ".dcx";
                            if (File.Exists(sFilePath))
                            {
                                DefaultChannelIdenSetModel currentModel = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(sFilePath) as DefaultChannelIdenSetModel;
                                currentModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                IdenSetViewModel idenSetViewModel = new IdenSetViewModel(currentModel) { BaseSet = (BaseSetViewModel)@object };
                                ((BaseSetViewModel)@object).IsEdited = false;

                                //Fix to avoid property changed while copying global set info to selected set
                                CommonFunctionalities.UIUpdateRequired = true;
                                // The saved IDEN set is copied into the edited one.
                                CopyIDENSet(idenScan, idenSetViewModel, sFilePath);
                                CommonFunctionalities.UIUpdateRequired = false;

                                // Remove the Duplicated Set
                                CurrentPersonalityModel.RemoveSet<DefaultChannelIdenSetModel>(idenSetViewModel.CurrentIdenSetModel);

                                // The edited set's children are pointed at the temporary view
                                // model's model as their parent, and at the current personality.
                                // This is a separate pass that finishes before any business rule
                                // runs.
                                foreach (ChildDataElementModel model in idenScan.CurrentIdenSetModel.ListOfChannelOrGroup)
                                {
                                    model.ParentModel = idenSetViewModel.CurrentIdenSetModel;
                                    model.CurrentPersonalityModel = CurrentPersonalityModel;
                                }

                                // Business rules run only after every child has its parent and
                                // personality set.
                                foreach (ChildDataElementModel model in idenScan.CurrentIdenSetModel.ListOfChannelOrGroup)
                                {
                                    model.RunBusinessRule();
                                }
                                // Only this branch re-parents the children before validation.
                                idenScan.CurrentIdenSetModel.ValidateChildElementsForParent();
                                idenScan.CurrentIdenSetModel.RaisePropertyChangedEvent();
                            }
                            else
                            {
                                RemoveSet(idenScan);
                            }
                        }

                        break;
                }
                ((BaseSetViewModel)@object).IsEdited = false;
            }
            catch (Exception ex)
            {
                // The error is logged with the screen, class and method names, then rethrown with
                // throw, which keeps the original stack trace.
                Logger.Error(Logger.ScreenType.B, "BaseSetsViewModel", "CancelGlobalSet(Object^ object)", ex.Message, ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// Loads the P25 groups in directory.
        /// </summary>
        public void LoadP25GroupSetsFromDir()
        {
            // Once set it stays true for later files. The trunk sets are removed after each file,
            // so every later file reloads them as well.
            bool trunkSetsLoaded = false;
            try
            {
                // Only .pgx files are listed.
                string[] vFilter = { "pgx" };

                // ** Perform for creating the GlobalSet (PGX) Directory Path
                if (!String.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !Directory.Exists(CommonFunctionalities.DefaultGlobalSetDir))
                    Directory.CreateDirectory(CommonFunctionalities.DefaultGlobalSetDir);

                string[] listDirectory = CommonFunctionalities.GetGlobalSetFileNames(CommonFunctionalities.DefaultGlobalSetDir, vFilter);
                // Perform for cleaning the Sets Collection
                _p25GroupSets.Clear();

                //Parse the Current Directory and Get the PGX files list
                for (int i = 0; i < listDirectory.Length; i++)
                {
                    // The set name is the file name without its extension, upper-cased;
                    // "north.pgx" becomes "NORTH".
                    string sSetName = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(listDirectory[i])).ToUpper();
                    // A file that deserializes to any other type is skipped by the type test
                    // below.
                    Object modelObjP25GroupSet = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(listDirectory[i]);

                    //Converts to Model            
                    if (modelObjP25GroupSet is P25GroupSetModel)
                    {
                        // The model used below is the copy that DuplicateSet makes in the current
                        // personality under the P25G type, not the deserialized object.
                        P25GroupSetModel currentModel = CurrentPersonalityModel.DuplicateSet<P25GroupSetModel>(modelObjP25GroupSet as P25GroupSetModel, "P25G", true) as P25GroupSetModel;

                        GlobalViewModel _GlobalViewModelObj = GlobalViewModel.Instance;

                        // When the global personality has no trunk sets, they are loaded from the
                        // folder before the group references are assigned.
                        if (_GlobalViewModelObj.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>().Count == 0)
                        {
                            _GlobalViewModelObj.GlobalSetsViewModelObj.LoadTrunkSetsFromDir();
                            trunkSetsLoaded = true;
                        }

                        P25GroupSet p25GroupSet = new P25GroupSet(currentModel);

                        //To read faulty set, and perform cancel edit.
                        foreach (P25GroupModel p25GroupModel in currentModel.ListOfChannelOrGroup)
                        {
                            // Parent and personality are set before the trunked frequency set and
                            // channel references are resolved.
                            p25GroupModel.ParentModel = currentModel;
                            p25GroupModel.CurrentPersonalityModel = CurrentPersonalityModel;
                            p25GroupModel.AssignTrunkedFrequencySetOnRefID();
                            p25GroupModel.AssignTrunkedFrequencyChannelOnRefID();
                        }

                        p25GroupSet.TypeOfSet = "P25G";
                        // IsLoadingGlobalPage stays true only while the set is configured and
                        // added, and is then reset.
                        p25GroupSet.IsLoadingGlobalPage = true;
                        p25GroupSet.BaseSet = this;
                        p25GroupSet.Name = sSetName;
                        // Business rules run after the type, BaseSet and name are assigned.
                        // IsEdited is cleared afterwards, so each loaded set starts out unedited.
                        p25GroupSet.RunGlobalSetBussinessRules();
                        p25GroupSet.IsEdited = false;
                        p25GroupSet.GlobalSetFilePath = listDirectory[i];
                        // Each file becomes SelectedSet in turn, so the last file loaded ends up
                        // selected.
                        SelectedSet = p25GroupSet;
                        _p25GroupSets.Add(p25GroupSet);
                        _setsCollection.Add(p25GroupSet);
                        p25GroupSet.IsLoadingGlobalPage = false;
                        (p25GroupSet as IDisposable)?.Dispose();


                        // Trunk sets that were loaded only for this lookup are removed again,
                        // their errors first, so the global personality has no trunk sets
                        // afterwards.
                        if (trunkSetsLoaded)
                        {
                            foreach (TrunkSetModel trunkSetModel in _GlobalViewModelObj.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>())
                            {
                                _GlobalViewModelObj.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(trunkSetModel);
                                _GlobalViewModelObj.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveSet<TrunkSetModel>(trunkSetModel);
                            }
                        }
                    }
                }

                // The count properties are raised once, after all files have loaded.
                RaisePropertyChanged("SetsCollectionCount");
                RaisePropertyChanged("HasGlobalSets");
                RaisePropertyChanged("TrunkSetCount");
                RaisePropertyChanged("ConVFreqSetCount");
                RaisePropertyChanged("P25GroupSetsCount");
                RaisePropertyChanged("EdacsIpGroupSetsCount");
                RaisePropertyChanged("IndividualCallSetCount");
                RaisePropertyChanged("P25ConvFreqSetCount");
                RaisePropertyChanged("PhoneCallSetCount");
                RaisePropertyChanged("IDENSetCount");
                RaisePropertyChanged("EDACSGroupSetsCount");
                RaisePropertyChanged("EdacsIpGroupSetsCount");

            }
            catch (Exception ex)
            {
                // The error is logged and rethrown unchanged, as in CancelGlobalSet.
                Logger.Error(Logger.ScreenType.B, "BaseSetsViewModel", "LoadP25GroupSetsFromDir()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        #endregion
    }
}
