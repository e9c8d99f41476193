/*
 * Replaces the contents of an existing P25 group, IDEN or individual call set with those of
 * another set of the same kind, then discards the source set. Each method first copies set-level
 * values. It then snapshots the target's element models, overwrites each one with its counterpart
 * from the source while keeping its RefID, removes target elements that have no counterpart, and
 * appends source elements the target lacks. P25 and IDEN elements are paired by their Order value,
 * while individual calls are paired by list position. New wrappers are built on the resulting
 * models, the change handler is attached only after the merge, the timestamp comes from dirName,
 * the set is marked unedited, and the source set is passed to RemoveSet and disposed; any
 * exception is logged and rethrown.
 */
namespace RPM2_ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using RPM2_Utilities;
    using System.IO;

    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region Methods
        /// <summary>
        /// Merges copy into set in place, so the target's element models and their RefIDs survive.
        /// copy is disposed at the end, so it should not be used once this returns.
        /// </summary>
        public void CopyP25GroupSet(P25GroupSet set, P25GroupSet copy, string dirName)
        {
            try
            {
                // The handler is added on every call; nothing here removes an earlier
                // subscription.
                set.IsNameUnique += this.viewModel_IsNameUnique;
                set.TypeOfSet = "P25G";
                set.Name = copy.Name;
                set.Scope = true;
                set.AnnounceGroupID = copy.AnnounceGroupID;
                set.SystemId = copy.SystemId;
                set.SystemIdHex = copy.SystemIdHex;
                set.SystemIDHexBase = copy.SystemIDHexBase;
                set.IsConvEmerHomeSys = copy.IsConvEmerHomeSys; 

                // Only the wrappers are disposed; the group models stay in the set, so the merge
                // below matches them by Order and keeps their record IDs.
                foreach (P25Group p25group in set.P25Groups)
                {
                    IDisposable disposableGroup = p25group;
                    if (disposableGroup != null)
                    {
                        disposableGroup.Dispose();
                    }
                }
                if (set.P25Groups != null)
                {
                    // ObservableCollection<object> removes the object
                    for (var i = 0; i < set.P25Groups.Count;)
                    {
                        // Index i stays 0 because each Remove shortens the list, so the loop
                        // always reads the first item and ends once Count reaches zero.
                        var obj = set.P25Groups[i];
                        set.P25Groups.Remove(obj);
                        var disposable = obj as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                // Collects the new wrappers: matched elements in the target's order first, then
                // appended source elements in the source's order. It replaces P25Groups only after
                // the merge.
                ObservableCollection<object> p25GroupList = new ObservableCollection<object>();

                CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.P25GroupSetModel>(set.CurrentP25GroupSetModel);

                // Snapshot of the target's element models. The loop below enumerates this
                // snapshot, which lets it remove from the live ListOfChannelOrGroup without
                // disturbing the enumeration.
                ObservableCollection<RPM2_Model.ChildDataElementModel> copyList = new ObservableCollection<RPM2_Model.ChildDataElementModel>();

                foreach (var model in set.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                // Example: target Orders 1,2,3 and source Orders 1,2,4,5. Elements 1 and 2 are
                // overwritten from the source, and 3 has no partner and is removed. The target
                // then holds 2 elements against 4, so the block further down appends 4 and 5.
                foreach (var model in copyList)
                {
                    bool isMatch = false;
                    foreach (var copyModel in copy.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                    {
                        if (copyModel.CurrentPersonalityModel == null)
                        {
                            // Source elements without a personality model get the current one
                            // before their properties are copied over.
                            copyModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        if (copyModel.Order == model.Order)
                        {
                            int saveIDCopy;
                            // RefID is saved and restored around CopyPropertiesTo so the target
                            // element keeps its own ID instead of the source's. A model that is
                            // not a P25GroupModel makes the cast yield null and the RefID read
                            // throw, which the catch logs and rethrows.
                            saveIDCopy = (model as RPM2_Model.P25GroupModel).RefID;
                            copyModel.CopyPropertiesTo(model);
                            (model as RPM2_Model.P25GroupModel).RefID = saveIDCopy;
                            // The wrapper is built on the kept model, which the set holds.
                            P25Group p25Group1 = new P25Group(model as RPM2_Model.P25GroupModel);
                            // The wrapper's model is the target's own element, so it is pointed
                            // back at the target set and its personality model.
                            p25Group1.CurrentP25GroupModel.ParentModel = set.CurrentP25GroupSetModel;
                            p25Group1.CurrentP25GroupModel.CurrentPersonalityModel = set.CurrentP25GroupSetModel.CurrentPersonalityModel;
                            p25GroupList.Add(p25Group1);
                            isMatch = true;
                            // Only the first source element with an equal Order is used.
                            break;
                        }
                       
                    } // end search

                   if (!isMatch)
                    {
                        // Target elements whose Order the source lacks are dropped from the live
                        // list.
                        set.CurrentP25GroupSetModel.ListOfChannelOrGroup.Remove(model);
                    }
                } // orig set loop

                // Re-snapshot after the removals so the extras check sees only the Orders that
                // survived.
                copyList.Clear();

                foreach (var model in set.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                // After the removals the target holds only Orders the source also has. With
                // distinct Orders, a smaller count therefore means the source has elements still
                // to add.
                if (set.CurrentP25GroupSetModel.ListOfChannelOrGroup.Count < copy.CurrentP25GroupSetModel.ListOfChannelOrGroup.Count)
                {
                    // add anything extra
                    foreach (var model in copy.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                    {
                        if (model.CurrentPersonalityModel == null)
                        {
                            model.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        // A wrapper is built for every source element, but only those whose Order
                        // is missing from the target reach the list.
                        P25Group world = new P25Group(model as RPM2_Model.P25GroupModel);
                        world.CurrentP25GroupModel.ParentModel = set.CurrentP25GroupSetModel;
                        world.CurrentP25GroupModel.CurrentPersonalityModel = set.CurrentP25GroupSetModel.CurrentPersonalityModel;

                        bool isMatch = false;
                        foreach (var copyModel in copyList)
                        {
                            if (model.Order == copyModel.Order)
                            {
                                isMatch = true;
                                break;
                            }
                        }
                        if (!isMatch)
                        {
                            // The source's own model object joins the target list, with its parent
                            // and personality already pointed at the target set.
                            set.CurrentP25GroupSetModel.ListOfChannelOrGroup.Add(model);
                            p25GroupList.Add(world);
                        }
                    }
                }

                // The new list replaces the old collection, which was emptied above.
                set.P25Groups = p25GroupList;

                // Each selection is cleared first and then taken from the source only where the
                // source has one, so each ends up equal to the source's value.
                set.SelectedP25Groups = new ObservableCollection<object>();
                set.SelectedEmergencyHomeGroupData = null;
                set.SelectedPriority1GroupData = null;
                set.SelectedPriority2GroupData = null;
                set.SelectedPriorityTalkGroupData = null;
                set.SelectedDynamicGroupData = null;
                set.SelectedMultiGroupData = null;
                if( copy.SelectedEmergencyHomeGroupData != null)
                {
                    set.SelectedEmergencyHomeGroupData = copy.SelectedEmergencyHomeGroupData;
                }
                if( copy.SelectedPriority1GroupData != null)
                {
                    set.SelectedPriority1GroupData = copy.SelectedPriority1GroupData;
                }
                if( copy.SelectedPriority2GroupData != null)
                {
                    set.SelectedPriority2GroupData = copy.SelectedPriority2GroupData;
                }
                if( copy.SelectedPriorityTalkGroupData != null)
                {
                    set.SelectedPriorityTalkGroupData = copy.SelectedPriorityTalkGroupData;
                }
                if( copy.SelectedDynamicGroupData != null)
                {
                    set.SelectedDynamicGroupData = copy.SelectedDynamicGroupData;
                }
                if( copy.SelectedMultiGroupData != null)
                {
                    set.SelectedMultiGroupData = copy.SelectedMultiGroupData;
                }

                // Names and the dynamic and emergency home groups are copied unconditionally,
                // including null values.
                set.SelectedPriority1GroupName = copy.SelectedPriority1GroupName;
                set.SelectedPriority2GroupName = copy.SelectedPriority2GroupName;
                set.DynamicGroup = copy.DynamicGroup;
                set.EmergencyHomeGroup = copy.EmergencyHomeGroup;

                // The handler is attached only now, so the Adds made during the merge never reach
                // SetsCollection_Changed. ItemsCount holds the count as text, for example "4" for
                // four groups.
                set.P25Groups.CollectionChanged += new NotifyCollectionChangedEventHandler(set.SetsCollection_Changed);
                set.ItemsCount = Convert.ToString(set.P25Groups.Count);
                // The stored timestamp is the last write time of the file or directory named by
                // dirName.
                DateTime lastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentP25GroupSetModel.GsFileDateTime = lastWriteTime;

                // The merge itself does not count as an edit.
                set.IsEdited = false;

                // selected p25 group
                if (set.P25Groups.Count > 0)
                {
                   // The first group becomes the selection; an empty set has none.
                   set.SelectedP25Group = (P25Group)set.P25Groups[0];
                }
                else
                {
                    set.SelectedP25Group = null;
                }
                // The source set's model is passed to RemoveSet before the source wrapper is
                // disposed.
                CurrentPersonalityModel.RemoveSet<RPM2_Model.P25GroupSetModel>(copy.CurrentP25GroupSetModel);

                IDisposable disposableCopy = copy;
                if (disposableCopy != null)
                {
                    disposableCopy.Dispose();
                }
         
            } // end try
            catch (Exception err)
            {
                // Logs the method name, message and stack trace, then uses a bare throw so the
                // original stack is kept and the caller still sees the failure.
                Object[] args = { "CopyP25GroupSet()", err.Message, err.StackTrace };
                Logger.Error(RPM2_Utilities.Logger.ScreenType.BaseSets, "BaseSetsViewModel", args);
                throw;
            }
        }

        /// <summary>
        /// Same Order-based merge as CopyP25GroupSet, with some differences. The old channel
        /// wrappers are replaced without being disposed, wrappers are added straight into
        /// set.IdenChannels, and no selection is reset.
        /// </summary>
        public void CopyIDENSet(IdenSetViewModel set, IdenSetViewModel copy, string dirName)
        {
            try
            {
                set.IsNameUnique += this.viewModel_IsNameUnique;
                set.TypeOfSet = "IDEN";
                set.Name = copy.Name;
                set.Scope = true;

                CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.DefaultChannelIdenSetModel>(set.CurrentIdenSetModel);

                // A fresh collection replaces the old wrappers. It has no handler yet, so the Adds
                // during the merge raise nothing on the set.
                set.IdenChannels = new ObservableCollection<object>();

                ObservableCollection<RPM2_Model.ChildDataElementModel> copyList = new ObservableCollection<RPM2_Model.ChildDataElementModel>();

                // Snapshot so that unmatched channels can be removed from the live list while the
                // loop enumerates the copy.
                foreach (var model in set.CurrentIdenSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                foreach (var model in copyList)
                {
                    bool isMatch = false;

                    foreach (var copyModel in copy.CurrentIdenSetModel.ListOfChannelOrGroup)
                    {
                        if (copyModel.CurrentPersonalityModel == null)
                        {
                            copyModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        if (copyModel.Order == model.Order)
                        {
                            int saveIDCopy;
                            // The RefID is kept across CopyPropertiesTo so the target channel
                            // keeps its identity. A model of another type makes the cast yield
                            // null, and the resulting exception is logged and rethrown.
                            saveIDCopy = (model as RPM2_Model.DefaultChannelIdenElementModel).RefID;
                            copyModel.CopyPropertiesTo(model);
                            (model as RPM2_Model.DefaultChannelIdenElementModel).RefID = saveIDCopy;
                            IdenElementViewModel idenChannel = new IdenElementViewModel(model as RPM2_Model.DefaultChannelIdenElementModel);
                            idenChannel.CurrentIdenChannelModel.ParentModel = set.CurrentIdenSetModel;
                            idenChannel.CurrentIdenChannelModel.CurrentPersonalityModel = set.CurrentIdenSetModel.CurrentPersonalityModel;
                            set.IdenChannels.Add(idenChannel);
                            isMatch = true;
                            break;
                        }
                    } // end search

                    if (!isMatch)
                    {
                        // Channels whose Order the source lacks are dropped.
                        set.CurrentIdenSetModel.ListOfChannelOrGroup.Remove(model);
                    }
                } // end set search

                copyList.Clear();
                // Re-snapshot of the surviving channels for the extras check.
                foreach (var model in set.CurrentIdenSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                // A shortfall after the removals means the source holds Orders the target does
                // not.
                if (set.CurrentIdenSetModel.ListOfChannelOrGroup.Count < copy.CurrentIdenSetModel.ListOfChannelOrGroup.Count)
                {
                    // add anything extra
                    foreach (var model in copy.CurrentIdenSetModel.ListOfChannelOrGroup)
                    {
                        if (model.CurrentPersonalityModel == null)
                        {
                            model.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        // Built for every source channel, but only added when its Order is missing
                        // from the target.
                        IdenElementViewModel idenChannel = new IdenElementViewModel(model as RPM2_Model.DefaultChannelIdenElementModel);
                        idenChannel.CurrentIdenChannelModel.ParentModel = set.CurrentIdenSetModel;
                        idenChannel.CurrentIdenChannelModel.CurrentPersonalityModel = set.CurrentIdenSetModel.CurrentPersonalityModel;

                        bool isMatch = false;
                        foreach (var copyModel in copyList)
                        {
                            if (model.Order == copyModel.Order)
                            {
                                isMatch = true;
                                break;
                            }
                        }
                        if (!isMatch)
                        {
                            set.CurrentIdenSetModel.ListOfChannelOrGroup.Add(model);
                            set.IdenChannels.Add(idenChannel);
                        }
                    } // end for
                }

                // Attached after the merge, so the Adds above do not reach Channels_Changed.
                set.IdenChannels.CollectionChanged += new NotifyCollectionChangedEventHandler(set.Channels_Changed);
                set.ItemsCount = Convert.ToString(set.IdenChannels.Count);
                // The same last write time is stored on both the view model and its model, read
                // through two separate GetLastWriteTime calls.
                DateTime theTime = File.GetLastWriteTime(dirName);
                set.GsFileDateTime = theTime;

                DateTime lastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentIdenSetModel.GsFileDateTime = lastWriteTime;
                set.IsEdited = false;
                // The source set's model is passed to RemoveSet, and the source is then disposed.
                CurrentPersonalityModel.RemoveSet<RPM2_Model.DefaultChannelIdenSetModel>(copy.CurrentIdenSetModel);

                IDisposable disposableCopy = copy;
                if (disposableCopy != null)
                {
                    disposableCopy.Dispose();
                }
               
            } // end try
            catch (Exception err)
            {
                // Logged with the method name, then rethrown with the original stack.
                Object[] args = { "CopyIDENSet()", err.Message, err.StackTrace};
                Logger.Error(RPM2_Utilities.Logger.ScreenType.BaseSets, "BaseSetsViewModel", args);
                throw;
            }

        }

        /// <summary>
        /// Unlike the other two merges, individual calls are paired by their 1-based position in
        /// the list rather than by Order. Unpaired target calls go through RemoveChannel on the
        /// personality model instead of a direct list removal.
        /// </summary>
        public void CopyICALLSet(IndividualCallSet set, IndividualCallSet copy, string dirName)
        {
            try
            {
                set.IsNameUnique += this.viewModel_IsNameUnique;
                set.TypeOfSet = "ICALL";
                set.Name = copy.Name;
                set.Scope = true;

                ObservableCollection<object> indivCallList = new ObservableCollection<object>();
            
                CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.IndividualCallSetModel>(set.CurrentICallSetModel);

                ObservableCollection<RPM2_Model.ChildDataElementModel> copyList = new ObservableCollection<RPM2_Model.ChildDataElementModel>();

                foreach (var model in set.CurrentICallSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                // origOrder is the 1-based position of the current target call in the snapshot,
                // and order counts positions in the source list, so the nth target call takes the
                // nth source call's properties. Example: with 5 target and 3 source calls,
                // positions 1 to 3 are overwritten, and 4 and 5 find no partner and are removed.
                int origOrder = 1;
                foreach (var model in copyList)
                {
                    bool isMatch = false;           
                    int order = 1;

                    foreach (var copyModel in copy.CurrentICallSetModel.ListOfChannelOrGroup)
                    {
                        if (copyModel.CurrentPersonalityModel == null)
                        {
                            copyModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        if (order == origOrder)
                        {
                            int saveIDCopy;
                            // The RefID is kept across CopyPropertiesTo, as in the other merges.
                            saveIDCopy = (model as RPM2_Model.IndividualCallModel).RefID;
                            copyModel.CopyPropertiesTo(model);
                            (model as RPM2_Model.IndividualCallModel).RefID = saveIDCopy;
                            IndividualCall indiv = new IndividualCall(model as RPM2_Model.IndividualCallModel);
                            indiv.CurrentICallModel.ParentModel = set.CurrentICallSetModel;
                            indiv.CurrentICallModel.CurrentPersonalityModel = set.CurrentICallSetModel.CurrentPersonalityModel;
                            indivCallList.Add(indiv);
                            isMatch = true;
                            break;
                        }
                       
                        // order advances past each source call that is not at the target's
                        // position; on a match the loop breaks first.
                        order++;
                    }
                    if (!isMatch)
                    {
                        // Reached only when the source is shorter than the target's position.
                        CurrentPersonalityModel.RemoveChannel<RPM2_Model.IndividualCallModel>(set.CurrentICallSetModel, model);
                    }

                    // Advances for every target call, matched or removed, so positions follow the
                    // snapshot rather than the shrinking live list.
                    origOrder++;
                }

                copyList.Clear();

                foreach (var model in set.CurrentICallSetModel.ListOfChannelOrGroup)
                {
                    copyList.Add(model);
                }

                // Example: with 2 target and 4 source calls, positions 1 and 2 are overwritten,
                // the target then has 2 against 4, and the source calls at positions 3 and 4 are
                // appended.
                if (set.CurrentICallSetModel.ListOfChannelOrGroup.Count < copy.CurrentICallSetModel.ListOfChannelOrGroup.Count)
                {
                    // add anything extra
                    int order2 = 1;
                    foreach (var model in copy.CurrentICallSetModel.ListOfChannelOrGroup)
                    {
                        if (model.CurrentPersonalityModel == null)
                        {
                            model.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        }
                        // Built for every source call, but only kept for positions the target
                        // lacks.
                        IndividualCall indiv = new IndividualCall(model as RPM2_Model.IndividualCallModel);
                        indiv.CurrentICallModel.ParentModel = set.CurrentICallSetModel;
                        indiv.CurrentICallModel.CurrentPersonalityModel = set.CurrentICallSetModel.CurrentPersonalityModel;

                        bool isMatch = false;
                        int order = 1;
                        foreach (var copyModel in copyList)
                        {
                            // A source position counts as matched when the target snapshot has an
                            // element at that position, that is, when order2 is at most
                            // copyList.Count.
                            if (order == order2)
                            {
                                isMatch = true;
                                break;
                            }

                            order++;
                        }
                        if (!isMatch)
                        {
                            set.CurrentICallSetModel.ListOfChannelOrGroup.Add(model);
                            indivCallList.Add(indiv);
                        }

                        order2++;
                    }
                }

                // Matched wrappers come first, in target order, followed by appended ones in
                // source order.
                set.IndividualCalls = indivCallList;

                // Hooked up only after the list is complete, so building it raised nothing on
                // SetsCollection_Changed.
                set.IndividualCalls.CollectionChanged += new NotifyCollectionChangedEventHandler(set.SetsCollection_Changed);
                set.ItemsCount = Convert.ToString(set.IndividualCalls.Count);
                DateTime theTime = File.GetLastWriteTime(dirName);
                set.GsFileDateTime = theTime;
                DateTime lastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentICallSetModel.GsFileDateTime = lastWriteTime;
                set.IsEdited = false;
                // The source set's model is passed to RemoveSet, and the source is then disposed.
                CurrentPersonalityModel.RemoveSet<RPM2_Model.IndividualCallSetModel>(copy.CurrentICallSetModel);

                IDisposable disposableCopy = copy;
                if (disposableCopy != null)
                {
                    disposableCopy.Dispose();
                }

            } // end try
            catch (Exception err)
            {
                // Logged with the method name, message and stack trace, then rethrown unchanged.
                Object[] args = { "CopyICALLSet()", err.Message, err.StackTrace };
                Logger.Error(RPM2_Utilities.Logger.ScreenType.BaseSets, "BaseSetsViewModel", args);
                throw;
            }
        }
        #endregion Methods

    } // end class
}
