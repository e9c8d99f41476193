/*
 * Reconciles the open personality's global-scope sets with the shared set files kept in
 * CommonFunctionalities.DefaultGlobalSetDir. A snapshot of the sets whose Scope is true is walked
 * once. For each set, the model and its children are linked to the personality and wrapped in the
 * matching view model, and a file path is built from the set name plus a fixed extension for its
 * type. The file's last write time is compared with GsFileDateTime, and the view model's
 * IsEditable is checked, to place each view model in a changed, unauthorized or missing group. The
 * groups are then handled in that order: changed sets get a Yes/No prompt and, on Yes, are
 * refreshed in place from the deserialized file, while unauthorized and missing sets are switched
 * to local scope without reading any file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region Supporting function

        #region Comparer Code


        /// <summary>
        /// Checks each global-scope set in the open personality against its shared file in
        /// DefaultGlobalSetDir, then sorts it into one of three groups: changed, unauthorized or
        /// missing. Changed sets are reloaded only if the user answers Yes. When
        /// DefaultGlobalSetDir is null or empty, the method does nothing: no set is checked and
        /// IsUseGlobalOperation is left as it was. Any exception is logged and rethrown, and
        /// IsUseGlobalOperation then stays true.
        /// </summary>
        public void VerifyPersonalityGlobalSets()
        {
            // Declared outside the try block and reset again before the sorting loop. Every set
            // type builds it the same way: DefaultGlobalSetDir, a backslash, the set name and a
            // fixed extension. Both the sorting loop and each reload case overwrite it before
            // using it.
            string filepath = "";
            // One try covers the snapshot, the sorting, all three message steps and every reload.
            // An exception in one set therefore stops every set after it from being processed.
            // Nothing already done to earlier sets is undone, such as a Scope switched off or data
            // copied in.
            try
            {
                // The directory is only tested for null or empty here, never for existence. If the
                // directory is absent, every File.Exists call below returns false, and every
                // global set ends up in missingSets.
                if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir))
                {
                    // Stays true for the whole check and is cleared only after all three groups
                    // have been handled. An exception on the way leaves it true.
                    IsUseGlobalOperation = true;

                    // Every item in SetList is cast to SetModel. An element of any other type
                    // throws InvalidCastException here, and the whole check aborts.
                    ObservableCollection<DataElementModel> currentDataElementCollection = CurrentPersonalityModel.SetList;

                    // Snapshot of the global-scope sets taken before any Scope flag is changed
                    // below. Later steps switch Scope off and on again and call RemoveSet on the
                    // personality, so looping over SetList directly would see those changes while
                    // it runs.
                    ObservableCollection<DataElementModel> tmpDataElementCollection = new ObservableCollection<DataElementModel>();

                    // Walks the full SetList in its current order. The snapshot keeps that order,
                    // so sets of one type are later checked, grouped and named in the messages in
                    // the order they appear in the personality.
                    foreach (var tmpDataElement in currentDataElementCollection)
                    {

                        // A direct cast, unlike the "as" casts used per type below. An entry that
                        // is not a SetModel fails here at once instead of becoming null.
                        SetModel tmpSetModel = (SetModel)tmpDataElement;

                        // Only sets marked global are copied. Local sets are left out of every
                        // later step, so they are never compared with a file, reloaded or named in
                        // a message.
                        if (tmpSetModel.Scope == true)
                        {
                            // The snapshot holds the same SetModel references as SetList, not
                            // copies. Any change made later to these sets is a change to the sets
                            // the personality holds.
                            tmpDataElementCollection.Add(tmpSetModel);

                        }
                    }

                    // All three groups hold view models typed as object, because each set type has
                    // its own view model class. Each later loop casts the entries back to
                    // BaseSetViewModel to read Type, Name and Scope.
                    ObservableCollection<object> changedSets = new ObservableCollection<object>();
                    // Receives sets whose shared file does not exist at the built path. These are
                    // later switched to local scope, and no file is read for them.
                    ObservableCollection<object> missingSets = new ObservableCollection<object>();
                    // Receives sets whose file date differs but whose view model reports
                    // IsEditable false. Such sets are never deserialized or offered for reload.
                    ObservableCollection<object> unauthorizedSets = new ObservableCollection<object>();

                    // One serializer is created per call and reused for every set reloaded after a
                    // Yes answer. The sorting loop itself does not use it, because sorting reads
                    // only file dates.
                    YAMLPersSerializer yamlPersSerializer = new YAMLPersSerializer();

                    // Holds the path built for the current set. A set type with no branch below
                    // keeps the previous set's path, and tmpMainView stays null for it.
                    filepath = "";
                    // Each pass handles one set completely: it links the model to the personality,
                    // builds the view model, then tests the file. Nothing is written to disk and
                    // no set is reloaded inside this loop.
                    foreach (var tmpDataElement in tmpDataElementCollection)
                    {

                        // Cast again from the snapshot. Every entry already passed the direct cast
                        // when the snapshot was built.
                        SetModel tmpSetModel = (SetModel)tmpDataElement;

                        // Repeats the Scope test used to build the snapshot, so a set whose Scope
                        // has turned false since then is skipped.
                        if (tmpSetModel.Scope == true)
                        {
                            // The view model built for this set. It is the object placed in
                            // changedSets, unauthorizedSets or missingSets, so the later steps
                            // work through view models, not the raw models.
                            object tmpMainView = null;
                            // These branches test the model's ModelSetType. The message and reload
                            // steps further down test the view model's SetType instead.
                            if (tmpSetModel.Type == ModelSetType.TRUNK)
                            {
                                // With DefaultGlobalSetDir "Shared" and a trunk set named "Alpha",
                                // the path becomes "Shared\Alpha.trx". The TRUNK reload case
                                // builds the same string, so the file that is dated here is the
                                // file that is loaded there.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name + ".trx";
                                // An "as" cast. If Type says TRUNK but the object is another
                                // class, trunkSetModel is null, and the next line throws
                                // NullReferenceException, which the catch logs and rethrows.
                                TrunkSetModel trunkSetModel = tmpSetModel as TrunkSetModel;
                                // Each child channel or group gets its parent and the personality
                                // attached before the view model is built. The view model and the
                                // licence check that follows can then resolve against the open
                                // personality.
                                trunkSetModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                // The children are updated in place. Nothing is added to or
                                // removed from ListOfChannelOrGroup here.
                                foreach (var tmpChannel in trunkSetModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = trunkSetModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }
                                // Built only after every child is linked. Its IsEditable is the
                                // value read by the licence check if the file date turns out to
                                // differ.
                                tmpMainView = new TrunkSetViewModel(trunkSetModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.CONV)
                            {
                                // Conventional sets use the ".cvx" extension. The CONV reload case
                                // builds the same name from the view model's Name.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".cvx";
                                // Same "as" pattern as the trunk branch. A mismatched class gives
                                // null and a NullReferenceException on the next line.
                                ConvSetModel tmpConvSetModel = tmpSetModel as ConvSetModel;
                                tmpConvSetModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                // The loop variable is declared as ChildDataElementModel, so each
                                // list item is converted to that type as it is read. An item of an
                                // incompatible type throws InvalidCastException.
                                foreach (ChildDataElementModel tmpChannel in tmpConvSetModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpConvSetModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                    // Only the conventional branch runs business rules while
                                    // sorting; the other branches run them later, and only for
                                    // sets that are reloaded.
                                    tmpChannel.RunBusinessRule();
                                }
                                // The set's own rules run after every child's rules, so they see
                                // children that are already updated. The reload steps below keep
                                // the same child-first order.
                                tmpConvSetModel.RunBusinessRule();

                                // Created only after the rules have run on the children and on the
                                // set. This view model is what is placed in one of the groups.
                                tmpMainView = new ConvSetViewModel(tmpConvSetModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.P25CONV)
                            {
                                // Unlike the trunk and conventional branches, this P25CONV branch
                                // neither walks the children nor sets their ParentModel. Only the
                                // set itself gets the personality.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".pcx";
                                // An "as" cast like the others. A model whose class does not match
                                // its Type becomes null here.
                                P25ConvSetModel tmpConvSetModel = tmpSetModel as P25ConvSetModel;
                                tmpConvSetModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                // During sorting this view model is used only as an object to
                                // place in a group. It is cast back only to BaseSetViewModel when
                                // the groups are handled.
                                tmpMainView = new P25ConvSetViewModel(tmpConvSetModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.P25GROUP)
                            {
                                // P25GROUP sets use ".pgx". The reload case for that type builds
                                // the same file name.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".pgx";
                                // Same "as" cast pattern. The children below are linked before the
                                // view model is created.
                                P25GroupSetModel tmpP25GroupSetModel = tmpSetModel as P25GroupSetModel;
                                tmpP25GroupSetModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                foreach (var tmpChannel in tmpP25GroupSetModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpP25GroupSetModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }

                                // P25GroupSet is the view model class for this type. Its
                                // IsEditable is read by the licence check when the file date
                                // differs.
                                tmpMainView = new P25GroupSet(tmpP25GroupSetModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.EAGROUP)
                            {
                                // EAGROUP sets use the four-letter ".eigx" extension, and the
                                // EAGROUP reload case builds the same name.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".eigx";
                                // An "as" cast to EdacsIpGroupSetModel. A mismatch gives null and
                                // fails on the next line.
                                EdacsIpGroupSetModel tmpModel = tmpSetModel as EdacsIpGroupSetModel;
                                tmpModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                foreach (var tmpChannel in tmpModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }

                                // EdacsIpGroupSet is what goes into a group, and later its
                                // IsEditable and Scope are read and set.
                                tmpMainView = new EdacsIpGroupSet(tmpModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.IDEN)
                            {
                                // IDEN sets are matched to ".dcx" files, the same name the IDEN
                                // reload case opens.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".dcx";
                                // The model class for the IDEN type is DefaultChannelIdenSetModel.
                                // It is cast with "as" like the others.
                                DefaultChannelIdenSetModel tmpModel = tmpSetModel as DefaultChannelIdenSetModel;
                                tmpModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                foreach (var tmpChannel in tmpModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }

                                // IdenSetViewModel is the view model for this type. Its IsEditable
                                // decides between changedSets and unauthorizedSets when the date
                                // differs.
                                tmpMainView = new IdenSetViewModel(tmpModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.ICALL)
                            {
                                // The existence and date checks for an individual call set use
                                // the ".icx" name, the same file the reload below opens.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                     ".icx";
                                // Like the P25CONV branch, this ICALL branch does not walk the
                                // children. Only the set gets the personality.
                                IndividualCallSetModel tmpModel = tmpSetModel as IndividualCallSetModel;
                                tmpModel.CurrentPersonalityModel = this.CurrentPersonalityModel;

                                // IndividualCallSet is the view model class for ICALL sets and is
                                // the object placed in a group.
                                tmpMainView = new IndividualCallSet(tmpModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.PHONE)
                            {
                                // PHONE sets use ".phx", and the PHONE reload case uses the same
                                // extension.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".phx";
                                // An "as" cast to PhoneCallSetModel. A class that does not match
                                // the Type yields null and fails on the next line.
                                PhoneCallSetModel tmpModel = tmpSetModel as PhoneCallSetModel;
                                tmpModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                foreach (var tmpChannel in tmpModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }
                                // PhoneCallSet wraps the model. It is the object whose Scope is
                                // switched and whose data is refreshed later.
                                tmpMainView = new PhoneCallSet(tmpModel);
                            }
                            else if (tmpSetModel.Type == ModelSetType.EGROUP)
                            {
                                // EGROUP sets use ".egx". The reload case for EGROUP builds the
                                // same name.
                                filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tmpSetModel.Name +
                                           ".egx";
                                // An "as" cast to EdacsGroupSetModel. A mismatch fails on the line
                                // that follows.
                                EdacsGroupSetModel tmpEdacsGroupSetModel = tmpSetModel as EdacsGroupSetModel;
                                tmpEdacsGroupSetModel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                foreach (var tmpChannel in tmpEdacsGroupSetModel.ListOfChannelOrGroup)
                                {
                                    tmpChannel.ParentModel = tmpEdacsGroupSetModel;
                                    tmpChannel.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                }
                                // EDACSGroupSet is the view model for EGROUP sets. Its IsEditable
                                // is tested if the date differs.
                                tmpMainView = new EDACSGroupSet(tmpEdacsGroupSetModel);
                            }

                            // A missing file puts the set in missingSets no matter how its date
                            // compares. A set type not matched above also reaches this check,
                            // using whatever path is left from an earlier set.
                            if (System.IO.File.Exists(filepath))
                            {
                                // File.GetLastWriteTime returns local time. GsFileDateTime
                                // therefore has to hold the same local value for the two strings
                                // below to be equal.
                                DateTime dateModified = File.GetLastWriteTime(filepath);

                                // GsFileDateTime is the time kept on the set model itself. It is
                                // compared with the file time and is not changed anywhere in this
                                // method.
                                DateTime dateCur = tmpSetModel.GsFileDateTime;

                                // Compares the file's last write time with the time stored on the
                                // set, both in string form, so only differences that show up in
                                // DateTime.ToString() for the current culture count. Any
                                // difference, earlier or later, marks the set as changed. An equal
                                // string means the set is in none of the three groups and is left
                                // untouched.
                                if (dateCur.ToString() != dateModified.ToString())
                                {
                                    // Starts false for every changed set. Only the IsEditable
                                    // tests below can set it to true.
                                    bool isUnauthorized = false;
                                    #region License Restriction Code

                                    // Only an already-changed set reaches this licence check. A
                                    // view model that reports IsEditable false moves the set to
                                    // unauthorizedSets, so it is never offered for reload.
                                    // Conventional, P25 conventional and phone call sets have no
                                    // check here, so they always go to changedSets.
                                    if (tmpSetModel.Type == ModelSetType.TRUNK)
                                    {
                                        // The cast matches the view model built for TRUNK in the
                                        // sorting branch, because both tests read the same Type.
                                        if (!((TrunkSetViewModel)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }
                                    else if (tmpSetModel.Type == ModelSetType.P25GROUP)
                                    {
                                        // Same test for P25GROUP. A non-editable set is reported
                                        // with the licence message instead of the reload prompt.
                                        if (!((P25GroupSet)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }
                                    else if (tmpSetModel.Type == ModelSetType.EAGROUP)
                                    {
                                        // Same test for EAGROUP, read from the EdacsIpGroupSet
                                        // built above.
                                        if (!((EdacsIpGroupSet)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }
                                    else if (tmpSetModel.Type == ModelSetType.IDEN)
                                    {
                                        // Same test for IDEN sets, read from the IdenSetViewModel
                                        // built above.
                                        if (!((IdenSetViewModel)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }
                                    else if (tmpSetModel.Type == ModelSetType.ICALL)
                                    {
                                        // Same test for ICALL sets. A non-editable individual call
                                        // set never reaches the reload cases.
                                        if (!((IndividualCallSet)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }
                                    else if (tmpSetModel.Type == ModelSetType.EGROUP)
                                    {
                                        // Same test for EGROUP sets, read from the EDACSGroupSet
                                        // built above.
                                        if (!((EDACSGroupSet)tmpMainView).IsEditable)
                                            isUnauthorized = true;
                                    }

                                    #endregion

                                    // Each set whose date differs goes into exactly one of the two
                                    // groups, never both.
                                    if (isUnauthorized)
                                        unauthorizedSets.Add(tmpMainView);
                                    else
                                        changedSets.Add(tmpMainView);
                                }

                            }
                            else
                            {
                                // Reached when the file does not exist. A missing set skips both
                                // the date and the licence check, so even a non-editable set is
                                // reported as missing rather than unauthorized.
                                missingSets.Add(tmpMainView);
                            }
                        }
                    }
                    // Every changed set gets Scope set to false while the message is built,
                    // whatever the user answers next. Within each type, names are joined as "A, B,
                    // " and the last two characters are cut off. For example, "Alpha, Beta, "
                    // becomes "Alpha, Beta". A string that was never built stays null and its line
                    // is skipped.
                    if (changedSets.Count > 0)
                    {
                        // Builds the Yes/No prompt text: a header, one line for each set type that
                        // has changed sets, then the two lines that explain the answers.
                        var tmpStringBuilder = new StringBuilder();

                        // The header is always the first line of the prompt, whatever types
                        // follow.
                        tmpStringBuilder.AppendLine("The following Global sets are modified:");

                        // One list per set type, each gathering names in the order they were
                        // found. The lines below print in a fixed order that differs from the
                        // order the types are tested in this loop.
                        string strCon = null;
                        // Each list starts as null. Joining null with a string yields the string,
                        // so the first name needs no special case: null + "Alpha" + ", " gives
                        // "Alpha, ".
                        string corSet = null, pcSet = null, lteSet = null, bkSet = null, ipSet = null, gSet = null, coSet = null, lbSet = null;
                        // Walks changedSets in the order the sets were found. Each set has Scope
                        // switched off and its name added to its type's list.
                        foreach (var tmpChangedSet in changedSets)
                        {
                            // A direct cast. Every entry is a view model built in the sorting
                            // loop.
                            BaseSetViewModel view = (BaseSetViewModel)tmpChangedSet;
                            // Switching Scope off here is undone only for sets the Yes branch
                            // reloads, where each case sets it back to true. After No, and for the
                            // types with empty cases, the set stays local.
                            view.Scope = false;
                            // A SetType not tested in this chain still has its Scope switched off,
                            // but adds no name to the message.
                            if (view.Type == SetType.TRUNK)
                            {
                                // Trunk names go into lbSet, which is printed near the end under
                                // the trunk label.
                                lbSet = lbSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.CONV)
                            {
                                // Conventional names go into strCon, which is printed first.
                                strCon = strCon + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25CONV)
                            {
                                pcSet = pcSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25GROUP)
                            {
                                bkSet = bkSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EAGROUP)
                            {
                                ipSet = ipSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.IDEN)
                            {
                                corSet = corSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.ICALL)
                            {
                                gSet = gSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.PHONE)
                            {
                                coSet = coSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EGROUP)
                            {
                                lteSet = lteSet + view.Name + ", ";
                            }
                        }
                        // Lines print in a fixed order: conventional first, then P25 conventional,
                        // IDEN, P25 group, EAGROUP, individual call and phone call, with trunk and
                        // EGROUP last. For example, a changed trunk set is listed below a changed
                        // IDEN set.
                        if (!string.IsNullOrEmpty(strCon))
                        {
                            // Remove(Length - 2) drops the trailing ", ". A list holding one name,
                            // "Alpha, ", becomes "Alpha". A non-empty list always ends in ", ", so
                            // its length is at least two.
                            strCon = strCon.Remove(strCon.Length - 2);
                            tmpStringBuilder.AppendLine("Global Conventional Set - " + strCon);
                        }

                        // The P25 conventional line is added only if at least one such set
                        // changed.
                        if (!string.IsNullOrEmpty(pcSet))
                        {
                            pcSet = pcSet.Remove(pcSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Conventional Set - " + pcSet);
                        }
                        // IDEN names from corSet are printed under the IDEN label.
                        if (!string.IsNullOrEmpty(corSet))
                        {
                            corSet = corSet.Remove(corSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global IDEN Set - " + corSet);
                        }
                        // P25 group names from bkSet are printed under the P25 group label.
                        if (!string.IsNullOrEmpty(bkSet))
                        {
                            bkSet = bkSet.Remove(bkSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Group Set - " + bkSet);
                        }
                        // EAGROUP names from ipSet are printed under their own label.
                        if (!string.IsNullOrEmpty(ipSet))
                        {
                            ipSet = ipSet.Remove(ipSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Edacs Ip Group Set - " + ipSet);
                        }

                        // Individual call names from gSet are printed under their own label.
                        if (!string.IsNullOrEmpty(gSet))
                        {
                            gSet = gSet.Remove(gSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Individual Call Set - " + gSet);
                        }

                        // Phone call names from coSet are printed under their own label.
                        if (!string.IsNullOrEmpty(coSet))
                        {
                            coSet = coSet.Remove(coSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Phone Call Set - " + coSet);
                        }
                        // Trunk names from lbSet are printed under the "Global Trunk Call Set"
                        // label.
                        if (!string.IsNullOrEmpty(lbSet))
                        {
                            lbSet = lbSet.Remove(lbSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Trunk Call Set - " + lbSet);
                        }

                        // EGROUP names from lteSet are the last type line before the closing text.
                        if (!string.IsNullOrEmpty(lteSet))
                        {
                            lteSet = lteSet.Remove(lteSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global EDACS Group Set - " + lteSet);
                        }
                        // These two closing lines are added whichever types were listed above.
                        tmpStringBuilder.AppendLine("on clicking ‘Yes’, the modified Global sets will be reloaded;");
                        tmpStringBuilder.AppendLine("on clicking ‘No’, the local copy of the sets will be used in the personality.");

                        // Only Yes reloads anything. No and Cancel fall into the branch below,
                        // which just refreshes bindings.
                        MessageBoxResult result = RPMMessageBox.Show(tmpStringBuilder.ToString(), "Global/Local", MessageBoxButton.YesNo);

                        // The reload runs for all changed sets together. No set can be reloaded
                        // alone.
                        if (result == MessageBoxResult.Yes)
                        {
                            // Each case uses the same steps. It deserializes the shared file into
                            // a temporary global model and view model, then copies it into the
                            // existing local view model. It reattaches the personality, reruns the
                            // business rules on the children first and then on the set, then
                            // validates and links duplicate channels, and sets Scope back to true.
                            // Last, it removes the temporary global model from the personality and
                            // disposes it.
                            foreach (var tmpChangedSet in changedSets)
                            {
                                // Dispatches on the view model's SetType. Each handled case
                                // rebuilds the path from the view model's Name with the same
                                // extension the sorting loop used.
                                switch (((BaseSetViewModel)tmpChangedSet).Type)
                                {
                                    case SetType.TRUNK:
                                        // The same path the trunk sorting branch dated, rebuilt
                                        // from the view model's Name.
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".trx";

                                        // The result is cast with "as", so a file that
                                        // deserializes to another type yields null. The next line
                                        // then throws NullReferenceException, and the catch logs
                                        // and rethrows it.
                                        object tmpObjectTrunkSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        TrunkSetModel globalTrunkSetModel = tmpObjectTrunkSetModel as TrunkSetModel;
                                        globalTrunkSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // This temporary view model serves only as the source
                                        // passed to CopyTrunkSet.
                                        TrunkSetViewModel globalTrunkSetViewModel = new TrunkSetViewModel(globalTrunkSetModel);

                                        // The local view model already sits in the personality and
                                        // stays the one kept; the global copy serves only as the
                                        // source of the data.
                                        CopyTrunkSet((TrunkSetViewModel)tmpChangedSet, globalTrunkSetViewModel, filepath);

                                        // The same object as tmpChangedSet, cast with "as" to
                                        // reach CurrentTrunkSetModel. The direct cast on the copy
                                        // line has already confirmed the type.
                                        TrunkSetViewModel tmpLC = tmpChangedSet as TrunkSetViewModel;
                                        // Scope is held false while the personality is reattached
                                        // and the rules are rerun, and set back to true only after
                                        // the duplicate-channel links are assigned.
                                        tmpLC.Scope = false;
                                        tmpLC.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // The local set's children now hold the copied data. Each
                                        // one gets the personality and reruns its rules before the
                                        // set's own rules run.
                                        foreach (var item in tmpLC.CurrentTrunkSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLC.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        // The set's rules run after all of its children's rules,
                                        // the same order the conventional sorting branch uses.
                                        tmpLC.CurrentTrunkSetModel.RunBusinessRule();

                                        // Validation runs after all rules, so it checks the final
                                        // state of the children.
                                        tmpLC.CurrentTrunkSetModel.ValidateChildElementsForParent();
                                        // Duplicate-channel links are assigned after validation.
                                        // This is the last step before Scope goes back to true.
                                        tmpLC.CurrentTrunkSetModel.AssignDuplicateChannelReference();
                                        tmpLC.Scope = true;

                                        // The temporary global model is handed to RemoveSet only
                                        // after its data has been copied, so anything that
                                        // building it added to the personality is taken out again.
                                        CurrentPersonalityModel.RemoveSet<TrunkSetModel>(globalTrunkSetViewModel.CurrentTrunkSetModel);

                                        (globalTrunkSetModel as IDisposable)?.Dispose();
                                        (tmpObjectTrunkSetModel as IDisposable)?.Dispose();

                                        // Clearing the local variable only drops this method's
                                        // reference to the deserialized object.
                                        tmpObjectTrunkSetModel = null;
                                        break;

                                    // The CONV case follows the trunk steps in the same order:
                                    // deserialize, wrap, copy, relink, rerun rules, validate, link
                                    // duplicates, restore Scope, then remove and dispose.
                                    case SetType.CONV:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".cvx";

                                        // Reads the ".cvx" file whose date differed during
                                        // sorting.
                                        object tmpObjectConvSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast. A file that deserializes to another type
                                        // yields null, and the next line throws.
                                        ConvSetModel globalConvSetModel = tmpObjectConvSetModel as ConvSetModel;
                                        globalConvSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        ConvSetViewModel globalConvSetViewModel = new ConvSetViewModel(globalConvSetModel);

                                        // CopyConvSet gets the local view model, the temporary
                                        // global one and the path. The local view model keeps its
                                        // place in the personality.
                                        CopyConvSet((ConvSetViewModel)tmpChangedSet, globalConvSetViewModel, filepath);

                                        ConvSetViewModel tmpLCConv = tmpChangedSet as ConvSetViewModel;
                                        // Scope stays false while the copied data is relinked and
                                        // checked.
                                        tmpLCConv.Scope = false;
                                        tmpLCConv.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Each conventional child is linked to the personality and
                                        // reruns its rules on the copied data.
                                        foreach (var item in tmpLCConv.CurrentConvSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCConv.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        // The set's rules run after all of its children's rules.
                                        tmpLCConv.CurrentConvSetModel.RunBusinessRule();

                                        // Validation runs on the final state of the children.
                                        tmpLCConv.CurrentConvSetModel.ValidateChildElementsForParent();

                                        tmpLCConv.CurrentConvSetModel.AssignDuplicateChannelReference();
                                        // Scope is restored only after the duplicate links are
                                        // assigned.
                                        tmpLCConv.Scope = true;

                                        // The temporary conventional model is handed to RemoveSet
                                        // after its data has been copied.
                                        CurrentPersonalityModel.RemoveSet<ConvSetModel>(globalConvSetViewModel.CurrentConvSetModel);

                                        (globalConvSetModel as IDisposable)?.Dispose();
                                        (tmpObjectConvSetModel as IDisposable)?.Dispose();

                                        // Drops this method's reference to the deserialized
                                        // object.
                                        tmpObjectConvSetModel = null;
                                        break;
                                    // The EGROUP case reads the ".egx" file and repeats the same
                                    // steps through EDACSGroupSet and CurrentEdacsGroupSetModel.
                                    case SetType.EGROUP:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".egx";
                                        object tmpObjectedacsgroupModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast. A file holding another type gives null and
                                        // a NullReferenceException on the next line.
                                        EdacsGroupSetModel globalEDACSGroupSetModel = tmpObjectedacsgroupModel as EdacsGroupSetModel;
                                        globalEDACSGroupSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        EDACSGroupSet globalEDACSGroupSetView = new EDACSGroupSet(globalEDACSGroupSetModel);

                                        // CopyEDACSGroupSet fills the local EDACSGroupSet from the
                                        // temporary global view model.
                                        CopyEDACSGroupSet((EDACSGroupSet)tmpChangedSet, globalEDACSGroupSetView, filepath);

                                        EDACSGroupSet tmpLCEgx = tmpChangedSet as EDACSGroupSet;
                                        // Scope is held false while the local set is relinked and
                                        // its rules rerun.
                                        tmpLCEgx.Scope = false;
                                        tmpLCEgx.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Children are relinked and their rules rerun before the
                                        // set's rules.
                                        foreach (var item in tmpLCEgx.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCEgx.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        tmpLCEgx.CurrentEdacsGroupSetModel.RunBusinessRule();

                                        // Validation follows all rules, and duplicate links follow
                                        // validation.
                                        tmpLCEgx.CurrentEdacsGroupSetModel.ValidateChildElementsForParent();

                                        tmpLCEgx.CurrentEdacsGroupSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true only once the set is fully
                                        // rechecked.
                                        tmpLCEgx.Scope = true;

                                        // The temporary EGROUP model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<EdacsGroupSetModel>(globalEDACSGroupSetView.CurrentEdacsGroupSetModel);

                                        (globalEDACSGroupSetModel as IDisposable)?.Dispose();
                                        (tmpObjectedacsgroupModel as IDisposable)?.Dispose();

                                        tmpObjectedacsgroupModel = null;
                                        break;
                                    // The PHONE case reads the ".phx" file. During sorting, PHONE
                                    // sets skip the licence check, so every changed phone call set
                                    // reaches this case.
                                    case SetType.PHONE:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".phx";

                                        object tmpobjPCalGlobal = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast to PhoneCallSetModel. A mismatch fails on
                                        // the next line.
                                        PhoneCallSetModel globalPhonecallSetModel = tmpobjPCalGlobal as PhoneCallSetModel;
                                        globalPhonecallSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        PhoneCallSet globalPhonecallSetView = new PhoneCallSet(globalPhonecallSetModel);

                                        // CopyPCALLSet copies the global data into the local
                                        // PhoneCallSet.
                                        CopyPCALLSet((PhoneCallSet)tmpChangedSet, globalPhonecallSetView, filepath);

                                        PhoneCallSet tmpLCPhonecallSetView = tmpChangedSet as PhoneCallSet;
                                        // Scope is held false during relinking and rule checks.
                                        tmpLCPhonecallSetView.Scope = false;
                                        tmpLCPhonecallSetView.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Phone call children are linked to the personality and
                                        // rerun their rules first.
                                        foreach (var item in tmpLCPhonecallSetView.CurrentPCallSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCPhonecallSetView.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        // The set's own rules run after its children's.
                                        tmpLCPhonecallSetView.CurrentPCallSetModel.RunBusinessRule();

                                        tmpLCPhonecallSetView.CurrentPCallSetModel.ValidateChildElementsForParent();

                                        tmpLCPhonecallSetView.CurrentPCallSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true after validation and duplicate
                                        // linking.
                                        tmpLCPhonecallSetView.Scope = true;

                                        // The temporary phone call model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<PhoneCallSetModel>(globalPhonecallSetView.CurrentPCallSetModel);

                                        (globalPhonecallSetModel as IDisposable)?.Dispose();
                                        (tmpobjPCalGlobal as IDisposable)?.Dispose();

                                        tmpobjPCalGlobal = null;
                                        break;
                                    // The ICALL case reads the ".icx" file, the same name the
                                    // sorting loop checked.
                                    case SetType.ICALL:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".icx";

                                        object tmpObjICalModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast to IndividualCallSetModel. A file of
                                        // another type fails on the next line.
                                        IndividualCallSetModel globalIndividualCallSetModel = tmpObjICalModel as IndividualCallSetModel;
                                        globalIndividualCallSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        IndividualCallSet globalIndividualCallSetView = new IndividualCallSet(globalIndividualCallSetModel);

                                        // CopyICALLSet fills the local IndividualCallSet from the
                                        // temporary global view model.
                                        CopyICALLSet((IndividualCallSet)tmpChangedSet, globalIndividualCallSetView, filepath);

                                        IndividualCallSet tmpLCIndividualSetView = tmpChangedSet as IndividualCallSet;
                                        // Scope is held false while the set is relinked and
                                        // checked.
                                        tmpLCIndividualSetView.Scope = false;
                                        tmpLCIndividualSetView.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Children are linked to the personality here, even though
                                        // the ICALL sorting branch did not link them.
                                        foreach (var item in tmpLCIndividualSetView.CurrentICallSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCIndividualSetView.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        // The set's rules run after all of its children's.
                                        tmpLCIndividualSetView.CurrentICallSetModel.RunBusinessRule();

                                        tmpLCIndividualSetView.CurrentICallSetModel.ValidateChildElementsForParent();

                                        tmpLCIndividualSetView.CurrentICallSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true after duplicate links are
                                        // assigned.
                                        tmpLCIndividualSetView.Scope = true;

                                        // The temporary individual call model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<IndividualCallSetModel>(globalIndividualCallSetView.CurrentICallSetModel);

                                        (globalIndividualCallSetModel as IDisposable)?.Dispose();
                                        (tmpObjICalModel as IDisposable)?.Dispose();

                                        tmpObjICalModel = null;
                                        break;
                                    // These set types are never sorted into changedSets above, so
                                    // the cases only keep the switch complete. The
                                    // property-changed event below still fires for them.
                                    case SetType.ACallSet:
                                        break;
                                    case SetType.GenericSet:
                                        break;
                                    case SetType.XcmpGroupSet:
                                        break;
                                    // The P25CONV case comes after the empty cases. The order of
                                    // cases in a switch does not change which one runs.
                                    case SetType.P25CONV:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".pcx";
                                        // Reads the ".pcx" file whose date differed during
                                        // sorting.
                                        object tmpObjectP25ConvSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast to P25ConvSetModel. A file of another type
                                        // yields null and fails on the next line.
                                        P25ConvSetModel globalP25ConvSetModel = tmpObjectP25ConvSetModel as P25ConvSetModel;
                                        globalP25ConvSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        P25ConvSetViewModel globalP25ConvSetViewModel = new P25ConvSetViewModel(globalP25ConvSetModel);

                                        // CopyP25ConvSet copies the global data into the local
                                        // P25ConvSetViewModel.
                                        CopyP25ConvSet((P25ConvSetViewModel)tmpChangedSet, globalP25ConvSetViewModel, filepath);

                                        P25ConvSetViewModel tmpLCP25Conv = tmpChangedSet as P25ConvSetViewModel;
                                        // Scope is held false while the local set is relinked and
                                        // checked.
                                        tmpLCP25Conv.Scope = false;
                                        tmpLCP25Conv.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Children are linked to the personality here. The P25CONV
                                        // sorting branch linked only the set.
                                        foreach (var item in tmpLCP25Conv.CurrentP25ConvSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCP25Conv.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        // The set's rules run after its children's.
                                        tmpLCP25Conv.CurrentP25ConvSetModel.RunBusinessRule();

                                        tmpLCP25Conv.CurrentP25ConvSetModel.ValidateChildElementsForParent();

                                        tmpLCP25Conv.CurrentP25ConvSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true after duplicate links are
                                        // assigned.
                                        tmpLCP25Conv.Scope = true;

                                        // The temporary P25 conventional model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<P25ConvSetModel>(globalP25ConvSetViewModel.CurrentP25ConvSetModel);

                                        (tmpObjectP25ConvSetModel as IDisposable)?.Dispose();
                                        (globalP25ConvSetModel as IDisposable)?.Dispose();

                                        // Drops this method's reference to the deserialized
                                        // object.
                                        tmpObjectP25ConvSetModel = null;

                                        break;
                                    // The P25GROUP case reads the ".pgx" file and repeats the same
                                    // steps through P25GroupSet.
                                    case SetType.P25GROUP:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".pgx";
                                        object tmpObjectP25GroupSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast. A file that holds another type gives null
                                        // and a NullReferenceException on the next line.
                                        P25GroupSetModel globalP25GroupSetModel = tmpObjectP25GroupSetModel as P25GroupSetModel;
                                        globalP25GroupSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        P25GroupSet globalP25GroupSetView = new P25GroupSet(globalP25GroupSetModel);

                                        // CopyP25GroupSet copies the global data into the local
                                        // P25GroupSet.
                                        CopyP25GroupSet((P25GroupSet)tmpChangedSet, globalP25GroupSetView, filepath);

                                        P25GroupSet tmpLCP25GroupSetView = tmpChangedSet as P25GroupSet;
                                        // Scope is held false during relinking and rule checks.
                                        tmpLCP25GroupSetView.Scope = false;
                                        tmpLCP25GroupSetView.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Children rerun their rules on the copied data before the
                                        // set does.
                                        foreach (var item in tmpLCP25GroupSetView.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCP25GroupSetView.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        tmpLCP25GroupSetView.CurrentP25GroupSetModel.RunBusinessRule();

                                        tmpLCP25GroupSetView.CurrentP25GroupSetModel.ValidateChildElementsForParent();

                                        tmpLCP25GroupSetView.CurrentP25GroupSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true after validation and duplicate
                                        // linking.
                                        tmpLCP25GroupSetView.Scope = true;

                                        // The temporary P25 group model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(globalP25GroupSetView.CurrentP25GroupSetModel);

                                        (globalP25GroupSetModel as IDisposable)?.Dispose();
                                        (tmpObjectP25GroupSetModel as IDisposable)?.Dispose();

                                        tmpObjectP25GroupSetModel = null;
                                        break;
                                    // The EAGROUP case reads the ".eigx" file and repeats the same
                                    // steps through EdacsIpGroupSet and
                                    // CurrentIPEdacsGroupSetModel.
                                    case SetType.EAGROUP:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".eigx";
                                        object tmpObjectEdacsIPGroupSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast to EdacsIpGroupSetModel. A mismatch fails
                                        // on the next line.
                                        EdacsIpGroupSetModel globalEdacsIPGroupSetModel = tmpObjectEdacsIPGroupSetModel as EdacsIpGroupSetModel;
                                        globalEdacsIPGroupSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        EdacsIpGroupSet globalEdacsIPGroupSetView = new EdacsIpGroupSet(globalEdacsIPGroupSetModel);

                                        // CopyEdacsIpGroupSet copies the global data into the
                                        // local EdacsIpGroupSet.
                                        CopyEdacsIpGroupSet((EdacsIpGroupSet)tmpChangedSet, globalEdacsIPGroupSetView, filepath);

                                        EdacsIpGroupSet tmpLCEdacsIpGroupSetView = tmpChangedSet as EdacsIpGroupSet;
                                        // Scope is held false while the set is relinked and
                                        // rechecked.
                                        tmpLCEdacsIpGroupSetView.Scope = false;
                                        tmpLCEdacsIpGroupSetView.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // Children are relinked and rerun their rules first.
                                        foreach (var item in tmpLCEdacsIpGroupSetView.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCEdacsIpGroupSetView.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }
                                        tmpLCEdacsIpGroupSetView.CurrentIPEdacsGroupSetModel.RunBusinessRule();

                                        tmpLCEdacsIpGroupSetView.CurrentIPEdacsGroupSetModel.ValidateChildElementsForParent();

                                        tmpLCEdacsIpGroupSetView.CurrentIPEdacsGroupSetModel.AssignDuplicateChannelReference();
                                        // Scope returns to true after duplicate links are
                                        // assigned.
                                        tmpLCEdacsIpGroupSetView.Scope = true;

                                        // The temporary EAGROUP model is removed from the
                                        // personality after the copy.
                                        CurrentPersonalityModel.RemoveSet<EdacsIpGroupSetModel>(globalEdacsIPGroupSetView.CurrentIPEdacsGroupSetModel);

                                        (globalEdacsIPGroupSetModel as IDisposable)?.Dispose();
                                        (tmpObjectEdacsIPGroupSetModel as IDisposable)?.Dispose();

                                        tmpObjectEdacsIPGroupSetModel = null;
                                        break;
                                    // TurboControlSet also has an empty case, so a set of that
                                    // type would only receive the property-changed event.
                                    case SetType.TurboControlSet:
                                        break;
                                    // The IDEN case reads the ".dcx" file and works through
                                    // IdenSetViewModel and CurrentIdenSetModel.
                                    case SetType.IDEN:
                                        filepath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + ((BaseSetViewModel)tmpChangedSet).Name + ".dcx";
                                        object tmpObjectDCIdenSetModel = yamlPersSerializer.GlobalSetYAMLDeSerialization(filepath);

                                        // An "as" cast to DefaultChannelIdenSetModel. A file of
                                        // another type yields null and fails on the next line.
                                        DefaultChannelIdenSetModel globalDefaultChannelIdenSetModel = tmpObjectDCIdenSetModel as DefaultChannelIdenSetModel;
                                        globalDefaultChannelIdenSetModel.CurrentPersonalityModel = CurrentPersonalityModel;
                                        IdenSetViewModel globalDefaultChannelIdenSetView = new IdenSetViewModel(globalDefaultChannelIdenSetModel);

                                        // CopyIDENSet copies the global data into the local
                                        // IdenSetViewModel.
                                        CopyIDENSet((IdenSetViewModel)tmpChangedSet, globalDefaultChannelIdenSetView, filepath);

                                        IdenSetViewModel tmpLCDCIdenSetView = tmpChangedSet as IdenSetViewModel;
                                        // Scope is held false while the set is relinked and
                                        // checked.
                                        tmpLCDCIdenSetView.Scope = false;
                                        tmpLCDCIdenSetView.CurrentPersonalityModel = this.CurrentPersonalityModel;//populating current personality model to localSetModel

                                        // IDEN children are linked to the personality and rerun
                                        // their rules first.
                                        foreach (var item in tmpLCDCIdenSetView.CurrentIdenSetModel.ListOfChannelOrGroup)
                                        {
                                            item.CurrentPersonalityModel = tmpLCDCIdenSetView.CurrentPersonalityModel;
                                            item.RunBusinessRule();
                                        }

                                        // This is the only case that never calls
                                        // AssignDuplicateChannelReference.
                                        tmpLCDCIdenSetView.CurrentIdenSetModel.RunBusinessRule();

                                        // For IDEN sets, validation is the last check before Scope
                                        // goes back to true.
                                        tmpLCDCIdenSetView.CurrentIdenSetModel.ValidateChildElementsForParent();

                                        tmpLCDCIdenSetView.Scope = true;
                                        // The temporary IDEN model is removed from the personality
                                        // after the copy.
                                        CurrentPersonalityModel.RemoveSet<DefaultChannelIdenSetModel>(globalDefaultChannelIdenSetView.CurrentIdenSetModel);

                                        (globalDefaultChannelIdenSetModel as IDisposable)?.Dispose();
                                        (tmpObjectDCIdenSetModel as IDisposable)?.Dispose();

                                        tmpObjectDCIdenSetModel = null;
                                        break;
                                    // Any other SetType falls through here and is left unchanged
                                    // apart from the property-changed event.
                                    default:
                                        break;
                                }

                                ((BaseSetViewModel)tmpChangedSet).CurrentElement.RaisePropertyChangedEvent();
                            }
                        }
                        // Pressing No keeps the local copies. Scope was already set to false
                        // above, so only the bindings are refreshed.
                        if (result == MessageBoxResult.No || result == MessageBoxResult.Cancel)
                        {
                            // One property-changed event per changed set, raised in the group's
                            // order. No file is read and no data is copied.
                            foreach (var tmpChangedSet in changedSets)
                            {
                                ((BaseSetViewModel)tmpChangedSet).CurrentElement.RaisePropertyChangedEvent();
                            }
                        }
                    }

                    // A set blocked by its licence is switched to local scope and reported with an
                    // OK-only message. Unlike the changed and missing sets, no property-changed
                    // event is raised for it here.
                    if (unauthorizedSets.Count > 0)
                    {
                        // Builds the licence message with the same header-per-type layout and the
                        // same line order as the reload prompt.
                        var tmpStringBuilder = new StringBuilder();

                        // The header states that local copies are used. By the time the message is
                        // shown, each listed set's Scope is already false.
                        tmpStringBuilder.AppendLine("License restrictions prevent the following sets from being imported; using Local copy for each:");

                        string strCon = null;
                        string corSet = null, pcSet = null, lteSet = null, bkSet = null, ipSet = null, gSet = null, coSet = null, lbSet = null;
                        // Each unauthorized set has Scope switched off and its name added. No file
                        // is read for it.
                        foreach (var tmpUnauthorizedSet in unauthorizedSets)
                        {
                            BaseSetViewModel view = (BaseSetViewModel)tmpUnauthorizedSet;
                            // Nothing in this method sets Scope back to true for these sets, and
                            // their local data is left as it was.
                            view.Scope = false;
                            if (view.Type == SetType.TRUNK)
                            {
                                lbSet = lbSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.CONV)
                            {
                                strCon = strCon + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25CONV)
                            {
                                pcSet = pcSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25GROUP)
                            {
                                bkSet = bkSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EAGROUP)
                            {
                                ipSet = ipSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.IDEN)
                            {
                                corSet = corSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.ICALL)
                            {
                                gSet = gSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.PHONE)
                            {
                                coSet = coSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EGROUP)
                            {
                                lteSet = lteSet + view.Name + ", ";
                            }
                        }
                        // Same trimming as the prompt: the trailing ", " is removed before the
                        // line is added.
                        if (!string.IsNullOrEmpty(strCon))
                        {
                            strCon = strCon.Remove(strCon.Length - 2);
                            tmpStringBuilder.AppendLine("Global Conventional Set - " + strCon);
                        }

                        // The P25 conventional line is added only when a set of that type landed
                        // in this group.
                        if (!string.IsNullOrEmpty(pcSet))
                        {
                            pcSet = pcSet.Remove(pcSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Conventional Set - " + pcSet);
                        }
                        // IDEN names go under the IDEN label.
                        if (!string.IsNullOrEmpty(corSet))
                        {
                            corSet = corSet.Remove(corSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global IDEN Set - " + corSet);
                        }
                        // P25 group names go under the P25 group label.
                        if (!string.IsNullOrEmpty(bkSet))
                        {
                            bkSet = bkSet.Remove(bkSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Group Set - " + bkSet);
                        }
                        if (!string.IsNullOrEmpty(ipSet))
                        {
                            ipSet = ipSet.Remove(ipSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Edacs Ip Group Set - " + ipSet);
                        }

                        if (!string.IsNullOrEmpty(gSet))
                        {
                            gSet = gSet.Remove(gSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Individual Call Set - " + gSet);
                        }

                        if (!string.IsNullOrEmpty(coSet))
                        {
                            coSet = coSet.Remove(coSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Phone Call Set - " + coSet);
                        }
                        // Trunk names from lbSet go under the trunk label.
                        if (!string.IsNullOrEmpty(lbSet))
                        {
                            lbSet = lbSet.Remove(lbSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Trunk Call Set - " + lbSet);
                        }

                        if (!string.IsNullOrEmpty(lteSet))
                        {
                            lteSet = lteSet.Remove(lteSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global EDACS Group Set - " + lteSet);
                        }
                        // OK is the only button and the result is not read. Processing continues
                        // with the missing sets once the user closes the message.
                        RPMMessageBox.Show(tmpStringBuilder.ToString(), "Global/Local", MessageBoxButton.OK);
                    }

                    // A missing set is switched to local scope, and its bindings are refreshed one
                    // by one inside the loop. The message is built here but never shown.
                    if (missingSets.Count > 0)
                    {
                        // Builds the missing-set text with the same layout as the other two
                        // messages.
                        var tmpStringBuilder = new StringBuilder();

                        tmpStringBuilder.AppendLine("The following Global sets are not found; using Local copy for each:");

                        string strCon = null;
                        string corSet = null, pcSet = null, lteSet = null, bkSet = null, ipSet = null, gSet = null, coSet = null, lbSet = null;
                        // Missing sets go through the same name collection, with one difference:
                        // each set's property-changed event is raised inside this loop.
                        foreach (var tmpMissingSet in missingSets) 
                        {
                            BaseSetViewModel view = (BaseSetViewModel)tmpMissingSet;
                            // Scope is switched off for every missing set, whatever its type.
                            view.Scope = false;
                            if (view.Type == SetType.TRUNK)
                            {
                                lbSet = lbSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.CONV)
                            {
                                strCon = strCon + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25CONV)
                            {
                                pcSet = pcSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.P25GROUP)
                            {
                                bkSet = bkSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EAGROUP)
                            {
                                ipSet = ipSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.IDEN)
                            {
                                corSet = corSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.ICALL)
                            {
                                gSet = gSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.PHONE)
                            {
                                coSet = coSet + view.Name + ", ";
                            }
                            else if (view.Type == SetType.EGROUP)
                            {
                                lteSet = lteSet + view.Name + ", ";
                            }

                            // Raised after Scope is changed, so the event reflects the set's local
                            // scope.
                            view.CurrentElement.RaisePropertyChangedEvent();
                        }
                        // Same trimming rule as the other messages, applied to the conventional
                        // names.
                        if (!string.IsNullOrEmpty(strCon))
                        {
                            strCon = strCon.Remove(strCon.Length - 2);
                            tmpStringBuilder.AppendLine("Global Conventional Set - " + strCon);
                        }

                        // The P25 conventional names are trimmed only when the list is non-empty.
                        if (!string.IsNullOrEmpty(pcSet))
                        {
                            pcSet = pcSet.Remove(pcSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Conventional Set - " + pcSet);
                        }
                        if (!string.IsNullOrEmpty(corSet))
                        {
                            corSet = corSet.Remove(corSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global IDEN Set - " + corSet);
                        }
                        if (!string.IsNullOrEmpty(bkSet))
                        {
                            bkSet = bkSet.Remove(bkSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global P25 Group Set - " + bkSet);
                        }
                        if (!string.IsNullOrEmpty(ipSet))
                        {
                            ipSet = ipSet.Remove(ipSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Edacs Ip Group Set - " + ipSet);
                        }

                        if (!string.IsNullOrEmpty(gSet))
                        {
                            gSet = gSet.Remove(gSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Individual Call Set - " + gSet);
                        }

                        if (!string.IsNullOrEmpty(coSet))
                        {
                            coSet = coSet.Remove(coSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Phone Call Set - " + coSet);
                        }
                        // Trunk names are trimmed the same way as in the other two messages.
                        if (!string.IsNullOrEmpty(lbSet))
                        {
                            lbSet = lbSet.Remove(lbSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global Trunk Call Set - " + lbSet);
                        }

                        // EGROUP names are the last list trimmed in this group.
                        if (!string.IsNullOrEmpty(lteSet))
                        {
                            lteSet = lteSet.Remove(lteSet.Length - 2);
                            tmpStringBuilder.AppendLine("Global EDACS Group Set - " + lteSet);
                        }
                    }
                    // Reached only when no exception was thrown.
                    IsUseGlobalOperation = false;
                }

            }
            catch (Exception ex)
            {
                // The error is logged under this class and method name and then rethrown
                // unchanged, so the caller still has to handle the exception.
                Logger.Error(Logger.ScreenType.File,"BaseSetsViewModel", "VerifyPersonalityGlobalSets()", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
        #endregion Supporting function
        #endregion
    }
}
