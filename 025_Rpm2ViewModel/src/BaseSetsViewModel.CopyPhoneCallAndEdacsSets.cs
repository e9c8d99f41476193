/*
 * Merges a freshly loaded copy of a phone-call, EDACS group or EDACS IP group set into the set
 * already on screen, matching elements by Order. Each Copy method snapshots the set's element list
 * and updates matched elements in place, keeping their own RefID. It drops elements whose Order
 * the copy lacks and appends copy elements with new orders. It then rebuilds the set's wrapper
 * collection, selection and item count, stamps the model with the given path's last write time,
 * and disposes the copy. Helpers raise HasSets, prune a radio type from the error handler when no
 * listed error mentions it, and find P25 group sets and groups by name.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region "methods"

        /// <summary>
        /// Merges copy into set by Order. Example: set orders 1,2,3 with copy orders 2,3,4,5
        /// removes 1, updates 2 and 3 in place with their own RefIDs, and adds the copy's elements
        /// 4 and 5, so PhoneCalls ends as 2,3,4,5. Any exception is logged and rethrown, so set
        /// keeps whatever steps had already run.
        /// </summary>
        public void CopyPCALLSet(PhoneCallSet set, PhoneCallSet copy, string dirName)
        {
            try
            {
                // The handler is added on every call, so calling this twice on one set subscribes
                // viewModel_IsNameUnique twice.
                set.IsNameUnique += new EventHandler<ValidStringEventArgs>(this.viewModel_IsNameUnique);
                set.TypeOfSet = "PHONE";
                set.Name = copy.Name;
                set.Scope = true;
                PhoneCall p;
                ObservableCollection<object> lstphonecalls = new ObservableCollection<object>();

                // Errors recorded for the set's model are cleared before its elements are
                // replaced.
                this.CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.PhoneCallSetModel>(set.CurrentPCallSetModel);
                // _list is a snapshot, so elements can be removed from ListOfChannelOrGroup inside
                // the loop below without changing the collection being enumerated, which would
                // throw.
                ObservableCollection<ChildDataElementModel> _list = new ObservableCollection<ChildDataElementModel>();
                foreach (ChildDataElementModel chnlgrp in set.CurrentPCallSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }
                foreach (ChildDataElementModel sgrpB in _list)
                {
                    bool orderFound = false;
                    // Linear search of the copy for the same Order; the first match wins, so a
                    // second copy element with the same Order is never matched here.
                    foreach (ChildDataElementModel sgrpA in copy.CurrentPCallSetModel.ListOfChannelOrGroup)
                    {
                        // Copy elements may lack a personality model; they get this view model's
                        // before their values are used.
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;

                        if (sgrpA.Order == sgrpB.Order)
                        {
                            // CopyPropertiesTo can overwrite RefID, so the kept element's RefID is
                            // saved here and restored after, while it takes the copy's other
                            // values.
                            int o = (sgrpB as PhoneCallModel).RefID;
                            sgrpA.CopyPropertiesTo(sgrpB);
                            (sgrpB as PhoneCallModel).RefID = o;
                            // The wrapper is built on the kept element, which the set holds, so
                            // it shows the kept RefID and later edits reach the set.
                            p = new PhoneCall(sgrpB as PhoneCallModel);
                            // Parent and personality point at the set's model, not the copy's, so
                            // the wrapper belongs to set.
                            p.CurrentPCallModel.ParentModel = set.CurrentPCallSetModel;
                            p.CurrentPCallModel.CurrentPersonalityModel = set.CurrentPCallSetModel.CurrentPersonalityModel;
                            lstphonecalls.Add(p);

                            orderFound = true;
                            break;
                        }
                    }
                    // An element whose Order the copy lacks is dropped from the set's model and
                    // gets no wrapper.
                    if (!orderFound)
                    {
                        set.CurrentPCallSetModel.ListOfChannelOrGroup.Remove(sgrpB);
                    }

                }

                // The snapshot is rebuilt from the pruned list, so the add step checks orders
                // against kept elements only.
                _list.Clear();
                foreach (ChildDataElementModel chnlgrp in set.CurrentPCallSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }

                // The add step runs only when fewer elements were kept than the copy holds; with
                // unique orders that is exactly when the copy has orders the set lacks.
                if (set.CurrentPCallSetModel.ListOfChannelOrGroup.Count < copy.CurrentPCallSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (ChildDataElementModel sgrpA in copy.CurrentPCallSetModel.ListOfChannelOrGroup)
                    {
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        // A wrapper is built for every copy element, but only wrappers for
                        // unmatched orders are kept in lstphonecalls.
                        p = new PhoneCall(sgrpA as PhoneCallModel);
                        p.CurrentPCallModel.ParentModel = set.CurrentPCallSetModel;
                        p.CurrentPCallModel.CurrentPersonalityModel = set.CurrentPCallSetModel.CurrentPersonalityModel;
                        bool orderFound = false;
                        foreach (ChildDataElementModel sgrpB in _list)
                        {
                            if (sgrpA.Order == sgrpB.Order)
                            {
                                orderFound = true;

                                break;
                            }
                        }
                        if (!orderFound)
                        {
                            // A new order takes the copy's own element object, with the copy's
                            // RefID, appended after the kept elements.
                            set.CurrentPCallSetModel.ListOfChannelOrGroup.Add(sgrpA);
                            lstphonecalls.Add(p);
                        }
                    }
                }
                // The new list replaces PhoneCalls: kept elements in the set's former order, then
                // new ones in the copy's order.
                set.PhoneCalls = lstphonecalls;

                set.SelectedPhoneCalls = new ObservableCollection<object>();
                // Subscribed after the list is filled, so building it sent no change notifications
                // to the set.
                set.PhoneCalls.CollectionChanged += set.SetsCollection_Changed;
                set.ItemsCount = (set.PhoneCalls.Count).ToString();

                // GetLastWriteTime returns a fixed default time instead of throwing when the path
                // does not exist, so a missing path still stamps a value.
                DateTime gsLastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentPCallSetModel.GsFileDateTime = gsLastWriteTime;
                // Cleared after all the assignments above, so the set ends the merge as unedited
                // whatever they did to the flag.
                set.IsEdited = false;
                // copy is disposed only after all its elements and values have been read; the
                // caller should not use it afterwards.
                if (copy != null)
                {
                    ((IDisposable)copy).Dispose();
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, then throw; rethrows the same exception
                // with its original stack trace.
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel,
                "BaseSetsViewModel", new object[] { "CopyPCALSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Same merge as CopyPCALLSet, for EDACS group sets. It also copies the emergency-home and
        /// priority group selections from the copy. Each matched wrapper is built on the kept
        /// element, so the wrapper and the model agree.
        /// </summary>
        public void CopyEDACSGroupSet(EDACSGroupSet set, EDACSGroupSet copy, string dirName)
        {
            try
            {


                // Unlike the phone-call merge, no name-uniqueness handler is attached and
                // TypeOfSet is left unchanged.
                set.Name = copy.Name;
                EDACSGroup p;
                ObservableCollection<object> lstgrps = new ObservableCollection<object>();
                set.Scope = true;
                this.CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.EdacsGroupSetModel>(set.CurrentEdacsGroupSetModel);

                // Snapshot of the current elements, so removing from the model's list inside the
                // loop does not touch the collection being enumerated.
                ObservableCollection<ChildDataElementModel> _list = new ObservableCollection<ChildDataElementModel>();
                foreach (ChildDataElementModel chnlgrp in set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }
                foreach (ChildDataElementModel sgrpB in _list)
                {
                    bool orderFound = false;
                    foreach (ChildDataElementModel sgrpA in copy.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                    {
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;

                        if (sgrpA.Order == sgrpB.Order)
                        {
                            // RefID is saved and restored around CopyPropertiesTo, so the kept
                            // element keeps its own RefID.
                            int o = (sgrpB as EdacsGroupModel).RefID;
                            sgrpA.CopyPropertiesTo(sgrpB);
                            (sgrpB as EdacsGroupModel).RefID = o;
                            // The wrapper is built on the kept element, which the set holds, so
                            // later edits reach the set.
                            p = new EDACSGroup(sgrpB as EdacsGroupModel);
                            p.CurrentEdacsGroupModel.ParentModel = set.CurrentEdacsGroupSetModel;
                            p.CurrentEdacsGroupModel.CurrentPersonalityModel = set.CurrentEdacsGroupSetModel.CurrentPersonalityModel;
                            // Each wrapper asks its set whether a group ID is already present.
                            p.IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(set.IsGroupIdPresent);

                            lstgrps.Add(p);

                            orderFound = true;
                            break;
                        }
                    }
                    // Elements with no matching Order in the copy are dropped from the set's model
                    // and get no wrapper.
                    if (!orderFound)
                    {
                        set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Remove(sgrpB);
                    }

                }

                _list.Clear();
                foreach (ChildDataElementModel chnlgrp in set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }

                // New orders are added only when fewer elements were kept than the copy holds,
                // checked against the pruned snapshot.
                if (set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Count < copy.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (ChildDataElementModel sgrpA in copy.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                    {
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        p = new EDACSGroup(sgrpA as EdacsGroupModel);
                        p.CurrentEdacsGroupModel.ParentModel = set.CurrentEdacsGroupSetModel;
                        p.CurrentEdacsGroupModel.CurrentPersonalityModel = set.CurrentEdacsGroupSetModel.CurrentPersonalityModel;
                        // New wrappers get the same group-ID check handler as matched ones, so
                        // every wrapper in EDACSGroups asks this set.
                        p.IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(set.IsGroupIdPresent);
                        bool orderFound = false;
                        foreach (ChildDataElementModel sgrpB in _list)
                        {
                            if (sgrpA.Order == sgrpB.Order)
                            {
                                orderFound = true;

                                break;
                            }
                        }
                        if (!orderFound)
                        {
                            set.CurrentEdacsGroupSetModel.ListOfChannelOrGroup.Add(sgrpA);
                            lstgrps.Add(p);
                        }
                    }
                }
                set.EDACSGroups = lstgrps;
                set.SelectedEDACSGroups = new ObservableCollection<object>();
                // The flag is raised only around the four selection assignments and lowered right
                // after, so whatever the setters do with it applies to them alone.
                set._validationflag = true;
                // The four selections are taken straight from copy's properties, not looked up
                // among the new wrappers.
                set.SelectedEmergencyHomeGroupData = copy.SelectedEmergencyHomeGroupData;
                set.SelectedPriority1GroupData = copy.SelectedPriority1GroupData;
                set.SelectedPriority2GroupData = copy.SelectedPriority2GroupData;
                set.SelectedPriorityTalkGroupData = copy.SelectedPriorityTalkGroupData;
                set._validationflag = false;
                set.EDACSGroups.CollectionChanged += set.SetsCollection_Changed;
                set.ItemsCount = Convert.ToString(set.EDACSGroups.Count);

                DateTime gsLastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentEdacsGroupSetModel.GsFileDateTime = gsLastWriteTime;
                set.IsEdited = false;
                // The first wrapper becomes the selected group, or none when the merged set is
                // empty.
                if (set.EDACSGroups.Count > 0)
                {
                    set.SelectedEDACSGroup = (EDACSGroup)set.EDACSGroups[0];
                }
                else
                {
                    set.SelectedEDACSGroup = null;
                }
                if (copy != null)
                {
                    ((IDisposable)copy).Dispose();
                }
            }
            catch (Exception ex)
            {
                RPM2_Utilities.Logger.Error(RPM2_Utilities.Logger.ScreenType.ViewModel,
                "BaseSetsViewModel", new object[] { "CopyEDACSGroupSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Same merge for EDACS IP group sets: matched elements keep their RefID, each wrapper gets
        /// the set's group-ID check handler, and the four group selections are copied from copy.
        /// Any exception is logged and rethrown, leaving set with the steps already run.
        /// </summary>
        public void CopyEdacsIpGroupSet(EdacsIpGroupSet set, EdacsIpGroupSet copy, string dirName)
        {
            try
            {


                set.Name = copy.Name;
                set.Scope = true;
                EdacsIpGroup p;
                ObservableCollection<object> lstgrps = new ObservableCollection<object>();
                set.Scope = true;
                // Errors recorded for the set's model are cleared before its elements are
                // replaced.
                this.CurrentPersonalityModel.RemoveElementModelErrors<RPM2_Model.EdacsIpGroupSetModel>(set.CurrentIPEdacsGroupSetModel);
                // Snapshot of the current elements, so removal inside the loop does not change the
                // collection being enumerated.
                ObservableCollection<ChildDataElementModel> _list = new ObservableCollection<ChildDataElementModel>();
                foreach (ChildDataElementModel chnlgrp in set.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }
                foreach (ChildDataElementModel sgrpB in _list)
                {
                    bool orderFound = false;
                    foreach (ChildDataElementModel sgrpA in copy.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                    {
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        if (sgrpA.Order == sgrpB.Order)
                        {
                            // RefID is saved and restored around CopyPropertiesTo, so the kept
                            // element keeps its own RefID.
                            int o = (sgrpB as EdacsIpGroupModel).RefID;
                            sgrpA.CopyPropertiesTo(sgrpB);
                            (sgrpB as EdacsIpGroupModel).RefID = o;
                            // The wrapper is built on the kept element, which the set's model
                            // holds, so later edits reach the set.
                            p = new EdacsIpGroup(sgrpB as EdacsIpGroupModel);
                            p.CurrentEdacsIPGroupModel.ParentModel = set.CurrentIPEdacsGroupSetModel;
                            p.CurrentEdacsIPGroupModel.CurrentPersonalityModel = set.CurrentIPEdacsGroupSetModel.CurrentPersonalityModel;
                            p.IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(set.IsGroupIdPresent);
                            lstgrps.Add(p);

                            orderFound = true;

                            break;
                        }
                    }
                    if (!orderFound)
                    {
                        // An element whose Order the copy lacks is dropped from the set's model
                        // and gets no wrapper.
                        set.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Remove(sgrpB);
                    }

                }

                _list.Clear();
                foreach (ChildDataElementModel chnlgrp in set.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                {
                    _list.Add(chnlgrp);
                }

                // New orders are added only when fewer elements were kept than the copy holds,
                // checked against the pruned snapshot.
                if (set.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Count < copy.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Count)
                {
                    foreach (ChildDataElementModel sgrpA in copy.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                    {
                        if (sgrpA.CurrentPersonalityModel == null)
                            sgrpA.CurrentPersonalityModel = this.CurrentPersonalityModel;
                        p = new EdacsIpGroup(sgrpA as EdacsIpGroupModel);
                        p.CurrentEdacsIPGroupModel.ParentModel = set.CurrentIPEdacsGroupSetModel;
                        p.CurrentEdacsIPGroupModel.CurrentPersonalityModel = set.CurrentIPEdacsGroupSetModel.CurrentPersonalityModel;
                        p.IsGroupIdPresent += new EventHandler<ValidateSubGroupOfMGEventArgs>(set.IsGroupIdPresent);
                        bool orderFound = false;
                        foreach (ChildDataElementModel sgrpB in _list)
                        {
                            if (sgrpA.Order == sgrpB.Order)
                            {
                                orderFound = true;

                                break;
                            }
                        }
                        if (!orderFound)
                        {
                            // A new order takes the copy's own element object and its wrapper is
                            // appended after the kept ones.
                            set.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup.Add(sgrpA);
                            lstgrps.Add(p);
                        }
                    }
                }
                set.EdacsIpGroups = lstgrps;
                set.SelectedEdacsIpGroups = new ObservableCollection<object>();
                // The flag is raised only around the four selection assignments and lowered right
                // after.
                set._validationflag = true;
                set.SelectedEmergencyHomeGroupData = copy.SelectedEmergencyHomeGroupData;
                set.SelectedPriority1GroupData = copy.SelectedPriority1GroupData;
                set.SelectedPriority2GroupData = copy.SelectedPriority2GroupData;
                set.SelectedPriorityTalkGroupData = copy.SelectedPriorityTalkGroupData;
                set._validationflag = false;
                set.EdacsIpGroups.CollectionChanged += set.SetsCollection_Changed;
                set.ItemsCount = Convert.ToString(set.EdacsIpGroups.Count);
                // The path's write time is read twice, once for the set's own GsFileDateTime and
                // once for its model's.
                DateTime gsLastWriteTime = File.GetLastWriteTime(dirName);
                set.GsFileDateTime = gsLastWriteTime;
                DateTime perLastWriteTime = File.GetLastWriteTime(dirName);
                set.CurrentIPEdacsGroupSetModel.GsFileDateTime = perLastWriteTime;
                set.IsEdited = false;
                // The first wrapper becomes the selected group, or none when the merged set is
                // empty.
                if (set.EdacsIpGroups.Count > 0)
                {
                    set.SelectedEdacsIpGroup = (EdacsIpGroup)set.EdacsIpGroups[0];
                }
                else
                {
                    set.SelectedEdacsIpGroup = null;
                }
                // copy is disposed only after its elements and selections have been read.
                if (copy != null)
                {
                    ((IDisposable)copy).Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.ViewModel,
                "BaseSetsViewModel", new object[] { "CopyEdacsIpGroupSet()", ex.Message, ex.StackTrace });
                throw;
            }
        }

        /// <summary>
        /// Raises HasSets on this view model when a collection it is attached to changes; the Copy
        /// methods attach each set's own SetsCollection_Changed, not this one.
        /// </summary>
        void SetsCollection_Changed(Object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.NotifyOfPropertyChange("HasSets");
        }

        /// <summary>
        /// Removes radioType from the error handler's RadioTypes unless some error in the panel
        /// still mentions it; "All" is never removed.
        /// </summary>
        private void RemoveRadioFromErrorPanelCollection(string radioType)
        {
            if (radioType != "All")
            {

                bool found = false;

                // A null or empty error list skips the search, so the radio type is then removed.
                if (PersonalityDistributor._currentPersViewModel._errPanelVM1.ListOfErrors != null
                    && PersonalityDistributor._currentPersViewModel._errPanelVM1.ListOfErrors.Count > 0)
                {
                    foreach (ErrorPanelFields dat in PersonalityDistributor._currentPersViewModel._errPanelVM1.ListOfErrors)
                    {
                        if (dat.RadioType != null)
                        {
                            // Substring match: an error whose RadioType is "AB" keeps radio type
                            // "A" in place.
                            if (dat.RadioType.Contains(radioType))
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found)
                        return;
                }

                // Contains is checked first, so Remove runs only when the type is present.
                if (PersonalityDistributor._currentPersViewModel._errHandle.RadioTypes.Contains(radioType))
                    PersonalityDistributor._currentPersViewModel._errHandle.RadioTypes.Remove(radioType);

            }
        }

        /// <summary>
        /// Returns the first P25 group set model whose Name equals name exactly, case-sensitive, or
        /// null; the result is typed object.
        /// </summary>
        private object GetGroupSetFromName(string name)
        {
            P25GroupSetModel setMatch = null;
            // The sets are copied into a new collection before the search.
            ObservableCollection<P25GroupSetModel> sets = new ObservableCollection<P25GroupSetModel>(CurrentPersonalityModel.GetSets<RPM2_Model.P25GroupSetModel>());
            foreach (P25GroupSetModel set in sets)
            {
                if (set.Name == name)
                {
                    setMatch = set;
                    break;
                }
            }
            return setMatch;
        }

        /// <summary>
        /// Matches the label Order, a space, then ChannelName: a group with Order 3 and ChannelName
        /// "North" matches "3 North". Returns the first match in P25Groups order, or null.
        /// </summary>
        private P25Group GetP25GroupFromName(P25GroupSet set, string name)
        {
            P25Group p25grp = null;
            foreach (P25Group grp in set.P25Groups)
            {
                if (grp.Order + " " + grp.ChannelName == name)
                {
                    p25grp = grp;
                    break;
                }
            }
            if (p25grp != null)
                return p25grp;
            return null;
        }
        #endregion "methods"
    }
}
