/*
 * Pastes one trunk, conventional or P25 conventional set onto another. Each method copies the
 * source's settings into the target view model, merges the two channel lists by Order, and
 * rebuilds the target's channel view models. Target channels whose Order appears in the source
 * take the source's properties but keep their own RefID. Unmatched target channels are removed,
 * and source channels with Orders the target lacks are added to the target as the same object
 * instances. Frequency and band-split limits are copied only when IsGlobalPage is true. Each
 * method then stamps the file time from dirName, clears the edited flag, selects the first channel
 * and disposes the source view model; failures are logged and rethrown.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Linq;
using Jalvelin.PersonalityComparer.ModelComparer;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        // for trunk set

        /// <summary>
        /// Copy the trunk set
        /// </summary>
        /// <param name="set">Trunk set in which data is to be pasted</param>
        /// <param name="copy">Trunk set from which data is to be copied</param>
        /// <param name="dirName">Directory Name</param>
        public void CopyTrunkSet(TrunkSetViewModel set, TrunkSetViewModel copy, string dirName)
        {
            try
            {
                // The += adds one more IsNameUnique subscription on every call, and nothing here
                // removes an earlier one.
                set.IsNameUnique += viewModel_IsNameUnique;
                set.TypeOfSet = "TRUNK";
                set.Name = copy.Name;
                set.Scope = true;
                set.CcLimit = copy.CcLimit;
                // Channel view models are collected in the order they are built: matched target
                // channels first, in target list order, then appended source channels, in source
                // list order. The collection replaces TrunkChannels near the end.
                ObservableCollection<object> collection = new ObservableCollection<object>();
                set.BandWidth = copy.BandWidth;
                set.BaudRate = copy.BaudRate;
                // The band split and the Tx/Rx frequency limits are copied only on the global
                // page; elsewhere the target keeps its own values.
                if (IsGlobalPage)
                {
                    set.BandSplit = copy.BandSplit;
                    set.TxMaxFreq = copy.TxMaxFreq;
                    set.TxMinFreq = copy.TxMinFreq;
                    set.RxMaxFreq = copy.RxMaxFreq;
                    set.RxMinFreq = copy.RxMinFreq;
                }
                // This runs before any channel is touched, so it works on the target model as it
                // was before the paste.
                CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(set.CurrentTrunkSetModel);
                // A snapshot of the target's channels is walked instead of the live list, because
                // unmatched channels may be removed from the live list inside the loop.
                ObservableCollection<ChildDataElementModel> listOfElement = new ObservableCollection<ChildDataElementModel>();
                foreach (var item in set.CurrentTrunkSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                foreach (var element in listOfElement)
                {
                    bool pastElementFound = false;
                    foreach (var copyElement in copy.CurrentTrunkSetModel.ListOfChannelOrGroup)
                    {
                        // Every source channel visited before the match gets this view model's
                        // personality model if it has none. Later source channels are left for the
                        // append step.
                        if (copyElement.CurrentPersonalityModel == null)
                        copyElement.CurrentPersonalityModel = CurrentPersonalityModel;
                        // A view model is built only for the target channel whose Order matches,
                        // after the source's data has been copied into it.
                        // Channels are matched by their Order value, not by list position. A
                        // target channel with Order 4 takes the data of the source channel with
                        // Order 4, wherever each one sits in its list.
                        if (copyElement.Order == element.Order)
                        {
                            // The RefID is saved before CopyPropertiesTo and written back after
                            // it, so the target channel keeps its own RefID while the other copied
                            // properties come from the source.
                            int refIdForElement = ((TrunkChannelModel)element).RefID;
                            copyElement.CopyPropertiesTo(element);
                            ((TrunkChannelModel)element).RefID = refIdForElement;
                            // The view model wraps the target's existing channel object, which now
                            // holds the source data, and is re-parented to the target set and its
                            // personality model.
                            TrunkChannelViewModel viewModel = new TrunkChannelViewModel(element as TrunkChannelModel);
                            viewModel.CurrentTrunkChannelModel.ParentModel = set.CurrentTrunkSetModel;
                            viewModel.CurrentTrunkChannelModel.CurrentPersonalityModel = set.CurrentTrunkSetModel.CurrentPersonalityModel;
                            viewModel.ParentObject = set;
                            collection.Add(viewModel);
                            pastElementFound = true;
                            // Because of the break, if the source holds two channels with the same
                            // Order, the target channel takes the first one.
                            break;
                        }
                    }
                    // Example: with target Orders {1,2,3} and source Orders {2,3,4,5}, channel 1
                    // finds no match and is removed through the personality model, while 2 and 3
                    // were refilled above.
                    if (pastElementFound == false)
                    {
                        CurrentPersonalityModel.RemoveChannel<TrunkChannelModel>(set.CurrentTrunkSetModel, element);
                    }
                }
                // The snapshot is rebuilt from the live list, so the append step compares against
                // the channels that survived removal.
                listOfElement.Clear();
                foreach (var item in set.CurrentTrunkSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                // Appending runs only when the target now has fewer channels than the source. In
                // the example, 2 < 4, so source channels 4 and 5 are added. With target
                // {1,2,3,4,5} and source {2,3}, the target ends with 2 channels; 2 is not less
                // than 2, so nothing is added.
                if (set.CurrentTrunkSetModel.ListOfChannelOrGroup.Count < copy.CurrentTrunkSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (var element in copy.CurrentTrunkSetModel.ListOfChannelOrGroup)
                    {
                        if (element.CurrentPersonalityModel == null)
                            element.CurrentPersonalityModel = CurrentPersonalityModel;
                        // A view model is created for every source channel here, but it is kept
                        // only when no target channel has the same Order.
                        TrunkChannelViewModel viewModel = new TrunkChannelViewModel(element as TrunkChannelModel);
                        viewModel.CurrentTrunkChannelModel.ParentModel = set.CurrentTrunkSetModel;
                        viewModel.CurrentTrunkChannelModel.CurrentPersonalityModel = set.CurrentTrunkSetModel.CurrentPersonalityModel;
                        viewModel.ParentObject = set;
                        bool OriginalElementFound = false;
                        foreach (var pElement in listOfElement)
                        {
                            if (element.Order == pElement.Order)
                            {
                                OriginalElementFound = true;
                                break;
                            }
                        }
                        if (OriginalElementFound == false)
                        {
                            // The source channel object itself is added, not a copy, so it keeps
                            // the source's RefID and is also still listed in the source model.
                            set.CurrentTrunkSetModel.ListOfChannelOrGroup.Add(element);
                            collection.Add(viewModel);
                        }
                    }
                }
                set.TrunkChannels = collection;
                // Channels_Changed is subscribed only after the filled collection is assigned, so
                // building the collection above did not trigger it.
                set.TrunkChannels.CollectionChanged += set.Channels_Changed;
                // ItemsCount comes from the source's TrunkChannels count, not from the rebuilt
                // target collection.
                set.ItemsCount = Convert.ToString(copy.TrunkChannels.Count);
                // GsFileDateTime on the model is stamped with the last write time of the path
                // given in dirName.
                DateTime writeTime = File.GetLastWriteTime(dirName);
                set.CurrentTrunkSetModel.GsFileDateTime = writeTime;
                // IsEdited is cleared after every assignment above, so the paste leaves the set
                // marked as unedited.
                set.IsEdited = false;
                // The first channel is selected, or null when the merge leaves no channels.
                if (set.TrunkChannels.Count > 0)
                    set.SelectedTrunkChannel = (TrunkChannelViewModel)set.TrunkChannels[0];
                else
                    set.SelectedTrunkChannel = null;
                set.SelectedTrunkChannels.Clear();
                // The source view model is disposed last, after the channel objects appended above
                // were placed in the target's list.
                copy.Dispose();
            }
            catch (Exception ex)
            {
                // Nothing is rolled back: the target may be partly pasted when the exception is
                // rethrown to the caller.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Sets, "BaseSetsViewModel", "CopyTrunkSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        // for conventional set
        /// <summary>
        /// Method to copy conventional set
        /// </summary>
        /// <param name="set">Conventional set in which data is to be pasted</param>
        /// <param name="copy">Conventional set from which data is to be copied</param>
        /// <param name="dirName">Directory Name</param>
        public void CopyConvSet(ConvSetViewModel set, ConvSetViewModel copy, string dirName)
        {
            try
            {
                set.IsNameUnique += viewModel_IsNameUnique;
                // Unlike the trunk paste, CcLimit, BandWidth and BaudRate are not copied, and the
                // voting and priority settings are copied after the channel merge.
                set.TypeOfSet = "CONV";
                set.Name = copy.Name;
                ObservableCollection<object> collection = new ObservableCollection<object>();
                set.Scope = true;
                CurrentPersonalityModel.RemoveElementModelErrors<ConvSetModel>(set.CurrentConvSetModel);
                // A snapshot is needed because unmatched channels are removed directly from the
                // live list inside the loop. Removing from a list that a foreach is enumerating
                // would throw.
                ObservableCollection<ChildDataElementModel> listOfElement = new ObservableCollection<ChildDataElementModel>();
                foreach (var item in set.CurrentConvSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                foreach (var element in listOfElement)
                {
                    bool pastElementFound = false;
                    foreach (var copyElement in copy.CurrentConvSetModel.ListOfChannelOrGroup)
                    {
                        if (copyElement.CurrentPersonalityModel == null)
                            copyElement.CurrentPersonalityModel = CurrentPersonalityModel;
                        // Channels are paired by Order and keep the target RefID, as in
                        // CopyTrunkSet. These view models get a parent model and personality
                        // model, but no ParentObject.
                        if (copyElement.Order == element.Order)
                        {
                            int refIdForElement = ((ConvChannelModel)element).RefID;
                            copyElement.CopyPropertiesTo(element);
                            ((ConvChannelModel)element).RefID = refIdForElement;
                            ConvChannelViewModel viewModel = new ConvChannelViewModel(element as ConvChannelModel);
                            viewModel.CurrentConvChannelModel.ParentModel = set.CurrentConvSetModel;
                            viewModel.CurrentConvChannelModel.CurrentPersonalityModel = set.CurrentConvSetModel.CurrentPersonalityModel;
                            collection.Add(viewModel);
                            pastElementFound = true;
                            break;
                        }
                    }
                    if (pastElementFound == false)
                    {
                        // Unmatched target channels are removed straight from the model's list,
                        // not through RemoveChannel.
                        set.CurrentConvSetModel.ListOfChannelOrGroup.Remove(element);
                    }
                }
                listOfElement.Clear();
                foreach (var item in set.CurrentConvSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                // The same append rule applies: only when the target has fewer channels than the
                // source, and only source channels whose Order the target lacks are added, as the
                // same objects.
                if (set.CurrentConvSetModel.ListOfChannelOrGroup.Count < copy.CurrentConvSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (var element in copy.CurrentConvSetModel.ListOfChannelOrGroup)
                    {
                        if (element.CurrentPersonalityModel == null)
                            element.CurrentPersonalityModel = CurrentPersonalityModel;
                        ConvChannelViewModel viewModel = new ConvChannelViewModel(element as ConvChannelModel);
                        viewModel.CurrentConvChannelModel.ParentModel = set.CurrentConvSetModel;
                        viewModel.CurrentConvChannelModel.CurrentPersonalityModel = set.CurrentConvSetModel.CurrentPersonalityModel;
                        bool OriginalElementFound = false;
                        foreach (var pElement in listOfElement)
                        {
                            if (element.Order == pElement.Order)
                            {
                                OriginalElementFound = true;
                                break;
                            }
                        }
                        if (OriginalElementFound == false)
                        {
                            set.CurrentConvSetModel.ListOfChannelOrGroup.Add(element);
                            collection.Add(viewModel);
                        }
                    }
                }

                // The voting, threshold and RSSI settings are copied only after the channel merge
                // has finished.
                set.Scope = true;
                set.VoteScan = copy.VoteScan;
                set.VotingThershold = copy.VotingThershold;
                set.RSSIDelayTime = copy.RSSIDelayTime;
                set.ShowStrongestVotedChan = copy.ShowStrongestVotedChan;
                // The priority and alternate PTT selections are copied only when the source's
                // _validationFlag is false. They are first set to null, then assigned from the
                // source while set._validationflag is true.
                if (!copy._validationFlag)
                {
                    set.SelectedPriority1ChannelData = null;
                    set.SelectedPriority2ChannelData = null;
                    set.SelectedAlternatePTTChannelData = null;
                    set._validationflag = true;
                    set.SelectedPriority1ChannelData = copy.SelectedPriority1ChannelData;
                    set.SelectedPriority2ChannelData = copy.SelectedPriority2ChannelData;
                    set.SelectedAlternatePTTChannelData = copy.SelectedAlternatePTTChannelData;
                    set._validationflag = false;
                }
                // The flag is set to false on both paths, so it ends false whether or not the
                // selections were copied.
                set._validationflag = false;
                set.DataCCT = copy.DataCCT;
                set.IsMaxVoteScanError = copy.IsMaxVoteScanError;
                set.ShowRSSIDelayTimeToolTip = copy.ShowRSSIDelayTimeToolTip;
                // As in the trunk paste, the band and frequency limits are copied only on the
                // global page.
                if (IsGlobalPage)
                {
                    set.BandSplit = copy.BandSplit;
                    set.TxMaxFreq = copy.TxMaxFreq;
                    set.TxMinFreq = copy.TxMinFreq;
                    set.RxMaxFreq = copy.RxMaxFreq;
                    set.RxMinFreq = copy.RxMinFreq;
                }
                set.ConvChannels = collection;
                // VoteScan is assigned a second time after ConvChannels holds the rebuilt
                // collection, so this assignment happens with the final channel list in place.
                set.VoteScan = copy.VoteScan;
                // A new empty collection replaces any earlier multi-selection, before
                // Channels_Changed is attached to the channel list.
                set.SelectedConvChannels = new ObservableCollection<object>();
                set.ConvChannels.CollectionChanged += set.Channels_Changed;
                // ItemsCount comes from the rebuilt target collection here; in the trunk example
                // it would be 4.
                int itemsCount = set.ConvChannels.Count;
                set.ItemsCount = itemsCount.ToString();
                // The write time is read twice: once for the view model's GsFileDateTime and once
                // for the model's.
                DateTime writeTime = File.GetLastWriteTime(dirName);
                set.GsFileDateTime = writeTime;
                writeTime = File.GetLastWriteTime(dirName);
                set.CurrentConvSetModel.GsFileDateTime = writeTime;
                set.IsEdited = false;
                if (set.ConvChannels.Count > 0)
                    set.SelectedConvChannel = (ConvChannelViewModel)set.ConvChannels[0];
                else
                    set.SelectedConvChannel = null;
                // The source is disposed only after all of its values and channel objects have
                // been taken over.
                copy.Dispose();
            }
            catch (Exception ex)
            {
                // Failures are logged under the sets screen with this method's name and rethrown,
                // with no rollback of the target.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Sets, "BaseSetsViewModel", "CopyConvSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }

        // for P25 conventional set
        /// <summary>
        /// Method to copy P25 conventional set
        /// </summary>
        /// <param name="set">P25 Conventional set in which data is to be pasted</param>
        /// <param name="copy">P25 Conventional set from which data is to be copied</param>
        /// <param name="dirName">Directory Name</param>
        public void CopyP25ConvSet(P25ConvSetViewModel set, P25ConvSetViewModel copy, string dirName)
        {
            try
            {
                set.IsNameUnique += viewModel_IsNameUnique;
                set.TypeOfSet = "P25CONV";
                set.Name = copy.Name;
                set.Scope = true;
                // Unlike the conventional paste, the voting settings and priority data are copied
                // before the channel merge.
                set.VoteScan = copy.VoteScan;
                set.VotingThershold = copy.VotingThershold;
                set.RSSIDelayTime = copy.RSSIDelayTime;
                set.ShowStrongestVotedChan = copy.ShowStrongestVotedChan;
                // Priority1ChannelData and Priority2ChannelData are assigned from the source here.
                // The selected priority channel view models are remapped by Order after the merge.
                set.Priority1ChannelData = copy.Priority1ChannelData;
                set.Priority2ChannelData = copy.Priority2ChannelData;
                if (IsGlobalPage)
                {
                    set.BandSplit = copy.BandSplit;
                    set.TxMaxFreq = copy.TxMaxFreq;
                    set.TxMinFreq = copy.TxMinFreq;
                    set.RxMaxFreq = copy.RxMaxFreq;
                    set.RxMinFreq = copy.RxMinFreq;
                }
                // P25GroupSetData is assigned while _validationFlag is false, and the flag is left
                // true afterwards.
                set._validationFlag = false;
                set.P25GroupSetData = copy.P25GroupSetData;
                set._validationFlag = true;
                ObservableCollection<object> collection = new ObservableCollection<object>();
                set.Scope = true;
                // The channel merge follows CopyTrunkSet: match by Order, keep the target RefID,
                // remove unmatched target channels, and append source channels whose Orders are
                // missing.
                CurrentPersonalityModel.RemoveElementModelErrors<P25ConvSetModel>(set.CurrentP25ConvSetModel);
                ObservableCollection<ChildDataElementModel> listOfElement = new ObservableCollection<ChildDataElementModel>();
                foreach (var item in set.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                // The loop walks the snapshot, because unmatched channels are removed from the
                // live list inside it.
                foreach (var element in listOfElement)
                {
                    bool pastElementFound = false;
                    foreach (var copyElement in copy.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                    {
                        if (copyElement.CurrentPersonalityModel == null)
                            copyElement.CurrentPersonalityModel = CurrentPersonalityModel;
                        if (copyElement.Order == element.Order)
                        {
                            int refIdForElement = ((P25ConvChannelModel)element).RefID;
                            copyElement.CopyPropertiesTo(element);
                            ((P25ConvChannelModel)element).RefID = refIdForElement;
                            P25ConvChannelViewModel viewModel = new P25ConvChannelViewModel(element as P25ConvChannelModel);
                            viewModel.CurrentP25ConvChannelModel.ParentModel = set.CurrentP25ConvSetModel;
                            viewModel.CurrentP25ConvChannelModel.CurrentPersonalityModel = set.CurrentP25ConvSetModel.CurrentPersonalityModel;
                            viewModel.ParentObject = set;
                            collection.Add(viewModel);
                            pastElementFound = true;
                            break;
                        }
                    }
                    if (pastElementFound == false)
                    {
                        // As in the conventional paste, removal goes straight to the model's list
                        // rather than through RemoveChannel.
                        set.CurrentP25ConvSetModel.ListOfChannelOrGroup.Remove(element);
                    }
                }
                listOfElement.Clear();
                foreach (var item in set.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                {
                    listOfElement.Add(item);
                }
                // Appending runs only when the target has fewer channels than the source after
                // removal. Only Orders missing from the target are added, as the source's own
                // objects.
                if (set.CurrentP25ConvSetModel.ListOfChannelOrGroup.Count < copy.CurrentP25ConvSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (var element in copy.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                    {
                        if (element.CurrentPersonalityModel == null)
                            element.CurrentPersonalityModel = CurrentPersonalityModel;
                        P25ConvChannelViewModel viewModel = new P25ConvChannelViewModel(element as P25ConvChannelModel);
                        viewModel.CurrentP25ConvChannelModel.ParentModel = set.CurrentP25ConvSetModel;
                        viewModel.CurrentP25ConvChannelModel.CurrentPersonalityModel = set.CurrentP25ConvSetModel.CurrentPersonalityModel;
                        viewModel.ParentObject = set;
                        bool OriginalElementFound = false;
                        foreach (var pElement in listOfElement)
                        {
                            if (element.Order == pElement.Order)
                            {
                                OriginalElementFound = true;
                                break;
                            }
                        }
                        if (OriginalElementFound == false)
                        {
                            set.CurrentP25ConvSetModel.ListOfChannelOrGroup.Add(element);
                            collection.Add(viewModel);
                        }
                    }
                }
                // VoteScan is assigned again once P25ConvChannels holds the rebuilt collection.
                set.P25ConvChannels = collection;
                set.VoteScan = copy.VoteScan;
                // The selected priority channel is found in the target collection by the Order
                // value of the source's selected channel.
                if (copy.SelectedPriority1Channel != null)
                {
                    // FirstOrDefault gives null when no target channel has that Order, so the
                    // selection is cleared rather than pointing at a source view model. If the
                    // source has no selection, the target's current one is left unchanged.
                    set.SelectedPriority1Channel = set.P25ConvChannels.Cast<P25ConvChannelViewModel>().FirstOrDefault(c => c.CurrentP25ConvChannelModel.Order == ((P25ConvChannelViewModel)copy.SelectedPriority1Channel).CurrentP25ConvChannelModel.Order);
                }
                // The second priority channel uses the same Order mapping as the first.
                if (copy.SelectedPriority2Channel != null)
                {
                    set.SelectedPriority2Channel = set.P25ConvChannels.Cast<P25ConvChannelViewModel>().FirstOrDefault(c => c.CurrentP25ConvChannelModel.Order == ((P25ConvChannelViewModel)copy.SelectedPriority2Channel).CurrentP25ConvChannelModel.Order);
                }
                // A new empty collection replaces the multi-selection before Channels_Changed is
                // attached.
                set.SelectedP25ConvChannels = new ObservableCollection<object>();
                set.P25ConvChannels.CollectionChanged += set.Channels_Changed;
                // As in the conventional paste, ItemsCount reflects the rebuilt target collection.
                int itemsCount = set.P25ConvChannels.Count;
                set.ItemsCount = itemsCount.ToString();
                // The same write time of dirName is stamped on both the view model and the model.
                DateTime writeTime = File.GetLastWriteTime(dirName);
                set.GsFileDateTime = writeTime;
                writeTime = File.GetLastWriteTime(dirName);
                set.CurrentP25ConvSetModel.GsFileDateTime = writeTime;
                set.IsEdited = false;
                // The first merged channel is selected, or null when the merge leaves the set
                // empty.
                if (set.P25ConvChannels.Count > 0)
                    set.SelectedP25ConvChannel = (P25ConvChannelViewModel)set.P25ConvChannels[0];
                else
                    set.SelectedP25ConvChannel = null;
                // The source is disposed last; any channels appended from it now also belong to
                // the target's list.
                copy.Dispose();
            }
            catch (Exception ex)
            {
                // Logged under the sets screen and rethrown; earlier assignments to the target
                // stay in place.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.Sets, "BaseSetsViewModel", "CopyP25ConvSet()", ex.Message, ex.StackTrace);
                throw;
            }
        }
    }
}
