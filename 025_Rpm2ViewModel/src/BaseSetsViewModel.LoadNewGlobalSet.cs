/*
 * Imports one serialized set file into the current personality and refreshes the view-model lists
 * that show it. LoadNewGlobalSet checks the path's extension, asks IsNewGlobalSet whether the set
 * may be added, and turns the file into a model object with YAMLPersSerializer. Nine model types
 * are handled, and each runs the same pipeline. It clears the set's recorded errors, then either
 * merges into a same-named model set already held by CurrentPersonalityModel or passes the set
 * through DuplicateSet. The result is wrapped in a new view model, which takes the place of any
 * same-named view model in its type list and in _setsCollection, or is appended to both. Count
 * properties are then raised for binding, and _isMakeGlobalOperation is true while this work runs.
 */
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel: ViewModelBase
    {

        #region LoadNewGlobalSet
        /// <summary>
        /// Takes the full path of a set file. A missing file or an extension outside the accepted
        /// list causes no changes. A file that cannot be deserialized is logged and the method
        /// returns before touching any collection. Any other exception is logged with its message
        /// and stack trace and rethrown, so the caller sees the failure. The merge logic repeats
        /// once per set type; a change to one branch usually has to be mirrored in the others.
        /// </summary>
        public void LoadNewGlobalSet(String fullPath)
        {
            // The outer try covers the whole import, so an exception from any branch, including
            // the personality calls and view-model constructors, is logged under this method's
            // name before it is rethrown.
            try
            {
                // The flag is raised before the existence check and cleared near the end of the
                // File.Exists block, after the property-change notifications have been sent.
                _isMakeGlobalOperation = true;
                // A path that does not exist skips deserialization, every collection change and
                // every property-change notification.
                if (File.Exists(fullPath))
                {
                    //make a list of file extensions to be imported
                    List<String> lstExt = new List<String>();
                    // Only these nine extensions are accepted. The file's extension is lowercased
                    // before the Contains check, so upper-case or mixed-case extensions on disk
                    // still match these lower-case entries.
                    lstExt.Add(".cvx");
                    lstExt.Add(".trx");
                    lstExt.Add(".icx");
                    lstExt.Add(".pcx");
                    lstExt.Add(".dcx");
                    lstExt.Add(".pgx");
                    lstExt.Add(".phx");
                    lstExt.Add(".eigx");
                    lstExt.Add(".egx");

                    bool isExists = false;

                    // GetFileName strips the directory before GetExtension, and ToLower makes the
                    // comparison case-insensitive. For a path ending in North.TRX this yields
                    // ".trx", which is in the list above.
                    String fileExtension = (Path.GetExtension(Path.GetFileName(fullPath))).ToLower();

                    // Any other extension falls straight through: nothing is deserialized, and the
                    // count notifications are not raised.
                    if (lstExt.Contains(fileExtension))
                    {
                        FileInfo fi = new FileInfo(fullPath);
                        // The view-model name comes from the file name, not from the file's
                        // contents. North.trx becomes NORTH. This name finds the view model to
                        // replace below, while the model-level lookups compare the Name stored
                        // inside the file, so the two keys can differ.
                        String setName = Path.GetFileNameWithoutExtension(Path.GetFileName(fullPath)).ToUpper();
                        //Checking for No duplicate set
                        if (IsNewGlobalSet(fileExtension, setName))
                        {
                            // The serializer returns an untyped object, and the chain of type
                            // tests below picks the branch. An object of none of the nine types
                            // changes no collection, but the count notifications still fire
                            // afterwards.
                            YAMLPersSerializer deSerialize = new YAMLPersSerializer();
                            object set = null;
                            try
                            {
                                // Deserialization failure is caught here rather than by the outer
                                // handler. It is logged and the method returns at once, so nothing
                                // is merged and no property-change notification is raised for this
                                // file.
                                set = deSerialize.GlobalSetYAMLDeSerialization(fullPath);
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(Logger.ScreenType.ViewModel, "BaseSetsViewModel - LoadNewGlobalSet", ex);
                                return;
                            }

                            if (set is TrunkSetModel)
                            {
                                // Trunk branch. trunkSetIndex and setIndex record where a replaced
                                // view model sat in _TrunkSets and in _setsCollection, with -1
                                // meaning append. isInSetExist records whether a same-named model
                                // set was found in the personality.
                                int trunkSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                TrunkSetModel trunkSet = set as TrunkSetModel;
                                // The imported model is attached to the active personality and
                                // given the source path before its errors are cleared and before
                                // the lookup. If the lookup swaps in an existing model, that model
                                // is stamped with the path again.
                                trunkSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                trunkSet.GlobalFilePath = fullPath;
                                
                                // Errors that the personality has recorded against this set are
                                // removed before the merge and the revalidation that follow, so
                                // later validation results are not mixed with earlier ones for the
                                // same set.
                                CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(trunkSet);
                                // GetSets returns the personality's current trunk sets. When there
                                // are none, the else branch sends the imported set straight to
                                // DuplicateSet without any name comparison.
                                var trunkSets = CurrentPersonalityModel.GetSets<TrunkSetModel>();

                                if (trunkSets.Count > 0)
                                {
                                    // Matching uses the Name read from the file and string ==, so
                                    // it is case-sensitive. Because of the break, only the first
                                    // same-named model is merged.
                                    foreach (var model in trunkSets)
                                    {
                                        if (model.Name == trunkSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // The channel list is replaced only when
                                            // _isTrunkSetMakeGlobal is true. Otherwise the
                                            // existing model keeps its own channels, and only the
                                            // path, the parent links and the revalidation below
                                            // change.
                                            if(_isTrunkSetMakeGlobal)
                                            {
                                                model.ListOfChannelOrGroup = trunkSet.ListOfChannelOrGroup;
                                            }                                            
                                            // From here on, the local variable refers to the model
                                            // the personality already holds, not the deserialized
                                            // object. The view model built below therefore wraps
                                            // that existing instance, and anything else holding a
                                            // reference to it sees the merged state.
                                            trunkSet = model;
                                            trunkSet.GlobalFilePath = fullPath;
                                            
                                            // Every channel in the list, including any taken over
                                            // from the file, is pointed at the owning set and at
                                            // the personality before its business rule runs. This
                                            // way each rule runs with the set that now owns the
                                            // list as its parent.
                                            foreach (var trunkChannel in trunkSet.ListOfChannelOrGroup)
                                            {
                                                trunkChannel.ParentModel = trunkSet;
                                                trunkChannel.CurrentPersonalityModel = CurrentPersonalityModel;
                                                trunkChannel.RunBusinessRule();
                                            }

                                            // The set-level rule runs only after all of its
                                            // channels have been processed, and child validation
                                            // for the parent comes last.
                                            trunkSet.RunBusinessRule();
                                            trunkSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    // Other trunk sets exist but none has this name. The
                                    // deserialized set is passed to DuplicateSet with the tag TRNK
                                    // and true, and the returned object becomes the working set.
                                    // On this path no business rule is run here.
                                    if (!isInSetExist)
                                    {
                                        var duplicatedTrunkSet = CurrentPersonalityModel.DuplicateSet<TrunkSetModel>(set as TrunkSetModel, "TRNK", true) as TrunkSetModel;   //to fit the V/s expecting two versions of same set for override
                                        // The Name is written back from the imported set only
                                        // while IsDuplicating is true, and the flag is cleared
                                        // straight after, so the assignment happens inside that
                                        // bracket.
                                        duplicatedTrunkSet.IsDuplicating = true;
                                        duplicatedTrunkSet.Name = trunkSet.Name;
                                        duplicatedTrunkSet.IsDuplicating = false;
                                        trunkSet = duplicatedTrunkSet;
                                        
                                        trunkSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no trunk sets in the personality at all, the
                                    // deserialized set goes through DuplicateSet with the tag
                                    // TRUNK and true. The returned set replaces the local
                                    // reference and receives the same IsDuplicating bracket and
                                    // source path as the other path.
                                    trunkSet = CurrentPersonalityModel.DuplicateSet<TrunkSetModel>(trunkSet, "TRUNK", true) as TrunkSetModel;//to fit the V/s expecting two versions of same set for override
                                    trunkSet.IsDuplicating = true;
                                    trunkSet.Name = trunkSet.Name;
                                    trunkSet.IsDuplicating = false;
                                    
                                    trunkSet.GlobalFilePath = fullPath;
                                }


                                // The view model wraps whichever model instance the branch ended
                                // with, merged or duplicated. Its TypeOfSet is fixed to TRUNK, and
                                // its Name is overwritten with the file-derived name, which is the
                                // key the replacement loop below compares.
                                var trunkSetViewModel = new TrunkSetViewModel(trunkSet);
                                trunkSetViewModel.TypeOfSet = "TRUNK";
                                trunkSetViewModel.Name = setName;

                                // Only the trunk branch copies this radio selection from the model
                                // onto the view model.
                                trunkSetViewModel.RadioTypeForGS = trunkSet.SelectedRadioforGlobal; //Setting radio to identify the set is trk or scan 

                                // Scans the trunk view models for one with the same file-derived
                                // name. On a match, it disposes that view model's channel view
                                // models, records its two positions, removes it from both lists,
                                // deactivates it and disposes it. Only the first match is handled.
                                for (int x = 0; x < _TrunkSets.Count; x++)
                                {
                                    // The as cast takes each item in _TrunkSets to be a
                                    // TrunkSetViewModel before its Name is read.
                                    var oriTrunkSet = _TrunkSets[x] as TrunkSetViewModel;
                                    if (oriTrunkSet.Name == trunkSetViewModel.Name)
                                    {
                                        // Child view models are disposed from the last index down
                                        // to zero. Counting down keeps the loop valid even if
                                        // disposing an item removes it from TrunkChannels. Items
                                        // that are not IDisposable give null from the as cast and
                                        // are skipped by the null-conditional call.
                                        for (int t = oriTrunkSet.TrunkChannels.Count - 1; t >= 0; t--)
                                        {
                                            (oriTrunkSet.TrunkChannels[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        // Both positions are captured before the removals and
                                        // reused for the inserts. Example: _TrunkSets is [A, B,
                                        // OLD, C]. Removing OLD gives [A, B, C], and inserting at
                                        // 2 gives [A, B, NEW, C], so the set keeps its place. The
                                        // same holds independently for _setsCollection.
                                        trunkSetIndex = _TrunkSets.IndexOf(oriTrunkSet);
                                        setIndex = _setsCollection.IndexOf(oriTrunkSet);
                                        _TrunkSets.Remove(oriTrunkSet);
                                        _setsCollection.Remove(oriTrunkSet);
                                        // Deactivation happens after the old view model has left
                                        // both lists and before it is disposed.
                                        oriTrunkSet.ViewModelDeactivate();
                                        oriTrunkSet.Dispose();
                                        break;
                                    }
                                }

                                // The imported set starts with IsEdited false, and BaseSet links
                                // the new view model back to this one.
                                trunkSetViewModel.IsEdited = false;
                                trunkSetViewModel.BaseSet = this;

                                // -1 means no view model with this name was replaced, so the new
                                // one goes to the end of _TrunkSets. Otherwise it takes the
                                // recorded slot.
                                if (trunkSetIndex != -1)
                                    _TrunkSets.Insert(trunkSetIndex, trunkSetViewModel);
                                else
                                    _TrunkSets.Add(trunkSetViewModel);

                                // The _setsCollection position is tracked separately from the type
                                // list, because the same view model can sit at different indexes
                                // in the two collections.
                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, trunkSetViewModel);
                                else
                                    _setsCollection.Add(trunkSetViewModel);

                                trunkSetViewModel.Dispose();
                                
                            }
                            else if (set is ConvSetModel)
                            {
                                // Conventional branch. It follows the trunk pattern, using
                                // _convFreqSetsList as the type list and the tag CONV for both
                                // DuplicateSet and TypeOfSet.
                                int convSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                ConvSetModel convSet = set as ConvSetModel;
                                // Personality and path are set on the deserialized object first.
                                // If a same-named model is found, the path is written again on
                                // that model.
                                convSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                convSet.GlobalFilePath = fullPath;

                                // Errors recorded against this set are removed before the existing
                                // conventional sets are fetched and compared by name.
                                CurrentPersonalityModel.RemoveElementModelErrors<ConvSetModel>(convSet);
                                var convSets = CurrentPersonalityModel.GetSets<ConvSetModel>();

                                // A count of zero sends the imported set to the DuplicateSet path
                                // in the else branch without comparing names.
                                if (convSets.Count > 0)
                                {
                                    foreach (var convModel in convSets)
                                    {
                                        // The comparison uses the Name stored in the file and is
                                        // case-sensitive. The break means only the first match is
                                        // merged.
                                        if (convModel.Name == convSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // Unlike the trunk branch, the channel list here is
                                            // replaced without any flag check. The eight settings
                                            // below it are also copied from the file onto the
                                            // existing model, so the file's values override what
                                            // the model held.
                                            convModel.ListOfChannelOrGroup = convSet.ListOfChannelOrGroup;
                                            convModel.SelectedPriority1Channel = convSet.SelectedPriority1Channel;
                                            convModel.SelectedPriority2Channel = convSet.SelectedPriority2Channel;
                                            convModel.SelectedAlternatePTTChannel = convSet.SelectedAlternatePTTChannel;
                                            convModel.DataCCT = convSet.DataCCT;
                                            convModel.VoteScan = convSet.VoteScan;
                                            convModel.ShowStrongest = convSet.ShowStrongest;
                                            convModel.VotingThershold = convSet.VotingThershold;
                                            convModel.RSSIDelayTime = convSet.RSSIDelayTime;
                                            // The local now points at the personality's own model,
                                            // so the view model created below wraps that instance
                                            // rather than the deserialized copy.
                                            convSet = convModel;
                                            convSet.GlobalFilePath = fullPath;            

                                            // Each channel is pointed at its owning set and the
                                            // personality before its rule runs. The set-level rule
                                            // and the child validation follow once every channel
                                            // has been handled.
                                            foreach (var convChannel in convSet.ListOfChannelOrGroup)
                                            {
                                                convChannel.ParentModel = convSet;
                                                convChannel.CurrentPersonalityModel = CurrentPersonalityModel;
                                                convChannel.RunBusinessRule();                                                
                                            }

                                            convSet.RunBusinessRule();
                                            convSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    // No conventional set of this name exists among the others.
                                    // The deserialized set goes through DuplicateSet with CONV and
                                    // true, and its name is written while IsDuplicating is true.
                                    if (!isInSetExist)
                                    {
                                        var duplicatedConvSet = CurrentPersonalityModel.DuplicateSet<ConvSetModel>(convSet, "CONV", true) as ConvSetModel;   //to fit the V/s expecting two versions of same set for override
                                        duplicatedConvSet.IsDuplicating = true;
                                        duplicatedConvSet.Name = convSet.Name;
                                        duplicatedConvSet.IsDuplicating = false;  
                                        convSet = duplicatedConvSet;
                                        
                                        convSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With an empty list of conventional sets, the same
                                    // DuplicateSet call and IsDuplicating bracket are applied, and
                                    // the returned set takes the source path.
                                    convSet = CurrentPersonalityModel.DuplicateSet<ConvSetModel>(convSet, "CONV", true) as ConvSetModel;//to fit the V/s expecting two versions of same set for override
                                    convSet.IsDuplicating = true;
                                    convSet.Name = convSet.Name;
                                    convSet.IsDuplicating = false;
                                    convSet.GlobalFilePath = fullPath;
                                }

                                // The new view model is named from the file, not from the model's
                                // Name, and that name is what the loop below compares against
                                // existing entries.
                                var convSetViewModel = new ConvSetViewModel(convSet);
                                convSetViewModel.TypeOfSet = "CONV";
                                convSetViewModel.Name = setName;

                                // The first conventional view model with the same file-derived
                                // name is replaced. Its channel view models are disposed from the
                                // end backwards first, then it is removed from both lists,
                                // deactivated and disposed.
                                for (int x = 0; x < _convFreqSetsList.Count; x++)
                                {
                                    var oriConvSet = _convFreqSetsList[x];
                                    if (oriConvSet.Name == convSetViewModel.Name)
                                    {
                                        for (int t = oriConvSet.ConvChannels.Count - 1; t >= 0; t--)
                                        {
                                            (oriConvSet.ConvChannels[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        // The positions are read before removal, so inserting at
                                        // the same indexes puts the new view model where the old
                                        // one stood in each list.
                                        convSetIndex = _convFreqSetsList.IndexOf(oriConvSet);
                                        setIndex = _setsCollection.IndexOf(oriConvSet);
                                        _convFreqSetsList.Remove(oriConvSet);
                                        _setsCollection.Remove(oriConvSet);
                                        oriConvSet.ViewModelDeactivate();
                                        oriConvSet.Dispose();
                                        break;
                                    }
                                }

                                // The imported set starts as not edited and is linked back to this
                                // view model through BaseSet before it is inserted.
                                convSetViewModel.IsEdited = false;
                                convSetViewModel.BaseSet = this;

                                // -1 means no same-named view model was found, so the new one is
                                // appended. Otherwise it is inserted at the recorded slot.
                                if (convSetIndex != -1)
                                    _convFreqSetsList.Insert(convSetIndex, convSetViewModel);
                                else
                                    _convFreqSetsList.Add(convSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, convSetViewModel);
                                else
                                    _setsCollection.Add(convSetViewModel);

                                convSetViewModel.Dispose();
                            }
                            else if (set is P25GroupSetModel)
                            {
                                // P25 group branch. The view model type is P25GroupSet, the type
                                // list is _p25GroupSets, and the tag is P25G.
                                int p25GroupSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                P25GroupSetModel p25GroupSet = set as P25GroupSetModel;
                                p25GroupSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                p25GroupSet.GlobalFilePath = fullPath;

                                // Errors for this set are removed from the personality before the
                                // existing P25 group sets are listed and compared by name.
                                CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(p25GroupSet);
                                var p25GroupSets = CurrentPersonalityModel.GetSets<P25GroupSetModel>();

                                if (p25GroupSets.Count > 0)
                                {
                                    foreach (var model in p25GroupSets)
                                    {
                                        if (model.Name == p25GroupSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // The group list is replaced only when
                                            // IsP25GrpSetMakeGlobal is true. The ten selections
                                            // and settings below are copied from the file in every
                                            // case.
                                            if(IsP25GrpSetMakeGlobal)
                                            {
                                                model.ListOfChannelOrGroup = p25GroupSet.ListOfChannelOrGroup;
                                            }                                            
                                            model.SelectedEmergencyHomeGroup = p25GroupSet.SelectedEmergencyHomeGroup;
                                            model.SelectedPriority1Group = p25GroupSet.SelectedPriority1Group;
                                            model.SelectedPriority1GroupName = p25GroupSet.SelectedPriority1GroupName;
                                            model.SelectedPriority2Group = p25GroupSet.SelectedPriority2Group;
                                            model.SelectedDynamicGroup = p25GroupSet.SelectedDynamicGroup;
                                            model.SelectedMultiGroup = p25GroupSet.SelectedMultiGroup;
                                            model.SelectedPriorityTalkGroup = p25GroupSet.SelectedPriorityTalkGroup;
                                            model.IsConvEmerHomeSys = p25GroupSet.IsConvEmerHomeSys;
                                            model.SystemIDHexBase = p25GroupSet.SystemIDHexBase;
                                            model.AnnounceGroupID = p25GroupSet.AnnounceGroupID;
                                            // After the copy, the local refers to the
                                            // personality's model, and the file path is stamped on
                                            // it.
                                            p25GroupSet = model;
                                            p25GroupSet.GlobalFilePath = fullPath;
                                            
                                            // For each group, the parent and personality are set
                                            // first, then the trunked frequency set and channel
                                            // are resolved by reference ID, and only then does its
                                            // business rule run. The casts take every item to be a
                                            // P25GroupModel.
                                            foreach (var p25Group in p25GroupSet.ListOfChannelOrGroup)
                                            {
                                                p25Group.ParentModel = p25GroupSet;
                                                p25Group.CurrentPersonalityModel = CurrentPersonalityModel;
                                                ((P25GroupModel)p25Group).AssignTrunkedFrequencySetOnRefID();
                                                ((P25GroupModel)p25Group).AssignTrunkedFrequencyChannelOnRefID();
                                                p25Group.RunBusinessRule();
                                            }

                                            // The set-level rule and the child validation run
                                            // after all groups have been linked and checked.
                                            p25GroupSet.RunBusinessRule();
                                            p25GroupSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named P25 group set exists. The deserialized set
                                        // goes through DuplicateSet with P25G and true. The
                                        // returned set's groups then get their parent, personality
                                        // and trunked references resolved, with no business rules
                                        // run on this path.
                                        var duplicatedP25GroupSet = CurrentPersonalityModel.DuplicateSet<P25GroupSetModel>(set as P25GroupSetModel, "P25G", true) as P25GroupSetModel;   //to fit the V/s expecting two versions of same set for override
                                                                                                                                                         //To Assign Trunk Data to P25Group Channels
                                        foreach (var p25Group in duplicatedP25GroupSet.ListOfChannelOrGroup)
                                        {
                                            p25Group.ParentModel = duplicatedP25GroupSet;
                                            p25Group.CurrentPersonalityModel = CurrentPersonalityModel;
                                            ((P25GroupModel)p25Group).AssignTrunkedFrequencySetOnRefID();
                                            ((P25GroupModel)p25Group).AssignTrunkedFrequencyChannelOnRefID();
                                        }

                                        // The name is copied from the imported set inside the
                                        // IsDuplicating bracket, and the path is stamped on the
                                        // returned set.
                                        duplicatedP25GroupSet.IsDuplicating = true;
                                        duplicatedP25GroupSet.Name = p25GroupSet.Name;
                                        duplicatedP25GroupSet.IsDuplicating = false;
                                        p25GroupSet = duplicatedP25GroupSet;
                                        p25GroupSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no P25 group sets present, the same steps run:
                                    // DuplicateSet, the parent and reference resolution for every
                                    // group, the IsDuplicating bracket around the name, and the
                                    // source path.
                                    var duplicatedP25GroupSet = CurrentPersonalityModel.DuplicateSet<P25GroupSetModel>(p25GroupSet, "P25G", true) as P25GroupSetModel;//to fit the V/s expecting two versions of same set for override
                                                                                                                                        // To Assign Trunk Data to P25Group Channels
                                    foreach (var p25Group in duplicatedP25GroupSet.ListOfChannelOrGroup)
                                    {
                                        p25Group.ParentModel = duplicatedP25GroupSet;
                                        p25Group.CurrentPersonalityModel = CurrentPersonalityModel;
                                        ((P25GroupModel)p25Group).AssignTrunkedFrequencySetOnRefID();
                                        ((P25GroupModel)p25Group).AssignTrunkedFrequencyChannelOnRefID();
                                    }

                                    duplicatedP25GroupSet.IsDuplicating = true;
                                    duplicatedP25GroupSet.Name = p25GroupSet.Name;
                                    duplicatedP25GroupSet.IsDuplicating = false;
                                    p25GroupSet = duplicatedP25GroupSet;
                                    p25GroupSet.GlobalFilePath = fullPath;
                                }

                                // The view model wraps the final model instance and takes the
                                // file-derived name, which is matched against _p25GroupSets below.
                                var p25GroupSetViewModel = new P25GroupSet(p25GroupSet);
                                p25GroupSetViewModel.TypeOfSet = "P25G";
                                p25GroupSetViewModel.Name = setName;

                                // The first P25 group view model with the same name is replaced.
                                // Its group view models are disposed from the end backwards, its
                                // positions are recorded, and it is removed, deactivated and
                                // disposed.
                                for (int x = 0; x < _p25GroupSets.Count; x++)
                                {
                                    var oriP25GroupSet = _p25GroupSets[x];
                                    if (oriP25GroupSet.Name == p25GroupSetViewModel.Name)
                                    {
                                        for (int t = oriP25GroupSet.P25Groups.Count - 1; t >= 0; t--)
                                        {
                                            (oriP25GroupSet.P25Groups[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        // Positions taken before removal let the new view model be
                                        // inserted back where the old one was in both lists.
                                        p25GroupSetIndex = _p25GroupSets.IndexOf(oriP25GroupSet);
                                        setIndex = _setsCollection.IndexOf(oriP25GroupSet);
                                        _p25GroupSets.Remove(oriP25GroupSet);
                                        _setsCollection.Remove(oriP25GroupSet);
                                        oriP25GroupSet.ViewModelDeactivate();
                                        oriP25GroupSet.Dispose();
                                        break;
                                    }
                                }

                                p25GroupSetViewModel.IsEdited = false;
                                p25GroupSetViewModel.BaseSet = this;

                                // -1 appends to _p25GroupSets. Any other value restores the
                                // replaced entry's slot.
                                if (p25GroupSetIndex != -1)
                                    _p25GroupSets.Insert(p25GroupSetIndex, p25GroupSetViewModel);
                                else
                                    _p25GroupSets.Add(p25GroupSetViewModel);

                                // The _setsCollection slot is restored on its own, because its
                                // index is independent of the type list's index.
                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, p25GroupSetViewModel);
                                else
                                    _setsCollection.Add(p25GroupSetViewModel);
                            }
                            else if(set is EdacsGroupSetModel)
                            {
                                // EDACS group branch. It uses EDACSGroupSet as the view model,
                                // _eDACSGroupSets as the type list, and EDSG as the tag.
                                int edacsGroupSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;

                                EdacsGroupSetModel edacsGroupSet = set as EdacsGroupSetModel;
                                edacsGroupSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                edacsGroupSet.GlobalFilePath = fullPath;

                                // Errors recorded for this set are removed before the
                                // personality's EDACS group sets are listed.
                                CurrentPersonalityModel.RemoveElementModelErrors<EdacsGroupSetModel>(edacsGroupSet);
                                var edacsGroupSets = CurrentPersonalityModel.GetSets<EdacsGroupSetModel>();

                                if (edacsGroupSets.Count > 0)
                                {
                                    foreach (var model in edacsGroupSets)
                                    {
                                        if (model.Name == edacsGroupSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // For a same-named existing set, the group list and
                                            // the four group selections are always copied from the
                                            // file. No flag gates the list replacement here.
                                            model.ListOfChannelOrGroup = edacsGroupSet.ListOfChannelOrGroup;
                                            model.SelectedEmergencyHomeGroup = edacsGroupSet.SelectedEmergencyHomeGroup;
                                            model.SelectedPriority1Group = edacsGroupSet.SelectedPriority1Group;
                                            model.SelectedPriority2Group = edacsGroupSet.SelectedPriority2Group;
                                            model.SelectedPriorityTalkGroup = edacsGroupSet.SelectedPriorityTalkGroup;
                                            // The working reference switches to the personality's
                                            // model, which then receives the file path.
                                            edacsGroupSet = model;
                                            edacsGroupSet.GlobalFilePath = fullPath;

                                            // Each group is linked to its owning set and the
                                            // personality before its rule runs, and the set-level
                                            // rule and child validation follow.
                                            foreach (var edacsGroup in edacsGroupSet.ListOfChannelOrGroup)
                                            {
                                                edacsGroup.ParentModel = edacsGroupSet;
                                                edacsGroup.CurrentPersonalityModel = CurrentPersonalityModel;
                                                edacsGroup.RunBusinessRule();
                                            }

                                            edacsGroupSet.RunBusinessRule();
                                            edacsGroupSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named EDACS group set exists. The deserialized
                                        // set goes through DuplicateSet with EDSG and true, and
                                        // its name is written inside the IsDuplicating bracket.
                                        var duplicatedEdacsGroupSet = CurrentPersonalityModel.DuplicateSet<EdacsGroupSetModel>(edacsGroupSet, "EDSG", true) as EdacsGroupSetModel;   //to fit the V/s expecting two versions of same set for override

                                        duplicatedEdacsGroupSet.IsDuplicating = true;
                                        duplicatedEdacsGroupSet.Name = edacsGroupSet.Name;
                                        duplicatedEdacsGroupSet.IsDuplicating = false;
                                        edacsGroupSet = duplicatedEdacsGroupSet;
                                        edacsGroupSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no EDACS group sets at all, the same DuplicateSet call,
                                    // IsDuplicating bracket and path assignment are applied to the
                                    // returned set.
                                    edacsGroupSet = CurrentPersonalityModel.DuplicateSet<EdacsGroupSetModel>(edacsGroupSet, "EDSG", true) as EdacsGroupSetModel;//to fit the V/s expecting two versions of same set for override

                                    edacsGroupSet.IsDuplicating = true;
                                    edacsGroupSet.Name = edacsGroupSet.Name;
                                    edacsGroupSet.IsDuplicating = false;                                    
                                    edacsGroupSet.GlobalFilePath = fullPath;
                                }

                                // The new view model takes the file-derived name, which the loop
                                // below compares against existing EDACS group view models.
                                var edacsGroupSetViewModel = new EDACSGroupSet(edacsGroupSet);
                                edacsGroupSetViewModel.TypeOfSet = "EDSG";
                                edacsGroupSetViewModel.Name = setName;

                                // The first same-named view model is replaced. Its group view
                                // models are disposed from the end backwards, then it is removed
                                // from both lists, deactivated and disposed.
                                for (int x = 0; x < _eDACSGroupSets.Count; x++)
                                {
                                    var oriEdacsGroupSet = _eDACSGroupSets[x];
                                    if (oriEdacsGroupSet.Name == edacsGroupSetViewModel.Name)
                                    {
                                        for (int t = oriEdacsGroupSet.EDACSGroups.Count - 1; t >= 0; t--)
                                        {
                                            (oriEdacsGroupSet.EDACSGroups[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        // Indexes are recorded before removal so the insert below
                                        // puts the new view model in the old one's position in
                                        // each list.
                                        edacsGroupSetIndex = _eDACSGroupSets.IndexOf(oriEdacsGroupSet);
                                        setIndex = _setsCollection.IndexOf(oriEdacsGroupSet);
                                        _eDACSGroupSets.Remove(oriEdacsGroupSet);
                                        _setsCollection.Remove(oriEdacsGroupSet);
                                        oriEdacsGroupSet.ViewModelDeactivate();
                                        oriEdacsGroupSet.Dispose();
                                        break;
                                    }
                                }

                                edacsGroupSetViewModel.IsEdited = false;
                                edacsGroupSetViewModel.BaseSet = this;

                                // -1 appends. Otherwise the recorded slot in _eDACSGroupSets is
                                // reused.
                                if (edacsGroupSetIndex != -1)
                                    _eDACSGroupSets.Insert(edacsGroupSetIndex, edacsGroupSetViewModel);
                                else
                                    _eDACSGroupSets.Add(edacsGroupSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, edacsGroupSetViewModel);
                                else
                                    _setsCollection.Add(edacsGroupSetViewModel);

                                edacsGroupSetViewModel.Dispose();
                            }
                            else if (set is EdacsIpGroupSetModel)
                            {
                                // EDACS IP group branch. It uses EdacsIpGroupSet as the view
                                // model, _edacsIpGroupSets as the type list, and EIPGS as the tag.
                                int edacsIpGroupSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                EdacsIpGroupSetModel edacsIpGroupSet = set as EdacsIpGroupSetModel;
                                edacsIpGroupSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                edacsIpGroupSet.GlobalFilePath = fullPath;

                                // Errors for this set are removed before the personality's EDACS
                                // IP group sets are fetched.
                                CurrentPersonalityModel.RemoveElementModelErrors<EdacsIpGroupSetModel>(edacsIpGroupSet);
                                var edacsIpGroupSets = CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>();

                                if (edacsIpGroupSets.Count > 0)
                                {
                                    foreach (var model in edacsIpGroupSets)
                                    {
                                        if (model.Name == edacsIpGroupSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // The group list and the four group selections are
                                            // copied from the file onto the existing model without
                                            // a flag check.
                                            model.ListOfChannelOrGroup = edacsIpGroupSet.ListOfChannelOrGroup;
                                            model.SelectedEmergencyHomeGroup = edacsIpGroupSet.SelectedEmergencyHomeGroup;
                                            model.SelectedPriority1Group = edacsIpGroupSet.SelectedPriority1Group;
                                            model.SelectedPriority2Group = edacsIpGroupSet.SelectedPriority2Group;
                                            model.SelectedPriorityTalkGroup = edacsIpGroupSet.SelectedPriorityTalkGroup;
                                            edacsIpGroupSet = model;
                                            edacsIpGroupSet.GlobalFilePath = fullPath;

                                            // Each group is linked to the owning set and the
                                            // personality before its rule runs. The set-level rule
                                            // and child validation follow.
                                            foreach (var edacsIpGroup in edacsIpGroupSet.ListOfChannelOrGroup)
                                            {
                                                edacsIpGroup.ParentModel = edacsIpGroupSet;
                                                edacsIpGroup.CurrentPersonalityModel = CurrentPersonalityModel;
                                                edacsIpGroup.RunBusinessRule();
                                            }

                                            edacsIpGroupSet.RunBusinessRule();
                                            edacsIpGroupSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named set exists. The deserialized set goes
                                        // through DuplicateSet with EIPGS and true, and the name
                                        // is written inside the IsDuplicating bracket.
                                        var duplicatedEdacsIpGroupSet = CurrentPersonalityModel.DuplicateSet<EdacsIpGroupSetModel>(edacsIpGroupSet, "EIPGS", true) as EdacsIpGroupSetModel;   //to fit the V/s expecting two versions of same set for override

                                        duplicatedEdacsIpGroupSet.IsDuplicating = true;
                                        duplicatedEdacsIpGroupSet.Name = edacsIpGroupSet.Name;
                                        duplicatedEdacsIpGroupSet.IsDuplicating = false;
                                        edacsIpGroupSet = duplicatedEdacsIpGroupSet;

                                        edacsIpGroupSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no EDACS IP group sets present, the same DuplicateSet
                                    // call, name bracket and path assignment apply.
                                    edacsIpGroupSet = CurrentPersonalityModel.DuplicateSet<EdacsIpGroupSetModel>(edacsIpGroupSet, "EIPGS", true) as EdacsIpGroupSetModel;//to fit the V/s expecting two versions of same set for override

                                    edacsIpGroupSet.IsDuplicating = true;
                                    edacsIpGroupSet.Name = edacsIpGroupSet.Name;
                                    edacsIpGroupSet.IsDuplicating = false;

                                    edacsIpGroupSet.GlobalFilePath = fullPath;
                                }

                                // The view model takes the file-derived name, which is matched
                                // against existing EDACS IP group view models below.
                                var edacsIpGroupSetViewModel = new EdacsIpGroupSet(edacsIpGroupSet);
                                edacsIpGroupSetViewModel.TypeOfSet = "EIPGS";
                                edacsIpGroupSetViewModel.Name = setName;
                                                                
                                // The first same-named view model is replaced. Its group view
                                // models are disposed from the end backwards, and it is removed,
                                // deactivated and disposed after its positions are recorded.
                                for (int x = 0; x < _edacsIpGroupSets.Count; x++)
                                {
                                    var oriEdacsIpGroupSet = _edacsIpGroupSets[x];
                                    if (oriEdacsIpGroupSet.Name == edacsIpGroupSetViewModel.Name)
                                    {
                                        for (int t = oriEdacsIpGroupSet.EdacsIpGroups.Count - 1; t >= 0; t--)
                                        {
                                            (oriEdacsIpGroupSet.EdacsIpGroups[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        // Positions captured before removal are reused for the
                                        // inserts, so the replacement keeps the old slot in both
                                        // lists.
                                        edacsIpGroupSetIndex = _edacsIpGroupSets.IndexOf(oriEdacsIpGroupSet);
                                        setIndex = _setsCollection.IndexOf(oriEdacsIpGroupSet);
                                        _edacsIpGroupSets.Remove(oriEdacsIpGroupSet);
                                        _setsCollection.Remove(oriEdacsIpGroupSet);
                                        oriEdacsIpGroupSet.ViewModelDeactivate();
                                        oriEdacsIpGroupSet.Dispose();
                                        break;
                                    }
                                }

                                edacsIpGroupSetViewModel.IsEdited = false;
                                edacsIpGroupSetViewModel.BaseSet = this;

                                // -1 appends the new view model to _edacsIpGroupSets. Otherwise it
                                // is inserted at the old position.
                                if (edacsIpGroupSetIndex != -1)
                                    _edacsIpGroupSets.Insert(edacsIpGroupSetIndex, edacsIpGroupSetViewModel);
                                else
                                    _edacsIpGroupSets.Add(edacsIpGroupSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, edacsIpGroupSetViewModel);
                                else
                                    _setsCollection.Add(edacsIpGroupSetViewModel);

                                edacsIpGroupSetViewModel.Dispose();
                            }
                            else if (set is IndividualCallSetModel)
                            {
                                // Individual call branch. It uses IndividualCallSet as the view
                                // model, _individualCallSets as the type list, and ICALL as the
                                // tag.
                                int individualCallSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                IndividualCallSetModel individualCallSet = set as IndividualCallSetModel;
                                individualCallSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                individualCallSet.GlobalFilePath = fullPath;

                                // Errors for this set are removed before the personality's
                                // individual call sets are listed.
                                CurrentPersonalityModel.RemoveElementModelErrors<IndividualCallSetModel>(individualCallSet);
                                var individualCallSets = CurrentPersonalityModel.GetSets<IndividualCallSetModel>();

                                if (individualCallSets.Count > 0)
                                {
                                    foreach (var model in individualCallSets)
                                    {
                                        if (model.Name == individualCallSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // Only the call list is copied from the file onto the
                                            // existing model. No other setting of the set is
                                            // carried over.
                                            model.ListOfChannelOrGroup = individualCallSet.ListOfChannelOrGroup;
                                            individualCallSet = model;
                                            individualCallSet.GlobalFilePath = fullPath;

                                            // Every call is linked to its set and the personality
                                            // in a first pass. Only then does a second pass run
                                            // the business rules, so each rule runs after all
                                            // siblings have been re-parented.
                                            foreach (var individualCall in individualCallSet.ListOfChannelOrGroup)
                                            {
                                                individualCall.ParentModel = individualCallSet;
                                                individualCall.CurrentPersonalityModel = CurrentPersonalityModel;
                                            }
                                            
                                            foreach (var individualCall in individualCallSet.ListOfChannelOrGroup)
                                            {
                                                individualCall.RunBusinessRule();
                                            }
                                            
                                            individualCallSet.RunBusinessRule();
                                            individualCallSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named set exists. The deserialized set goes
                                        // through DuplicateSet with ICALL and true, and the name
                                        // is written inside the IsDuplicating bracket.
                                        var duplicatedIndividualCallSet = CurrentPersonalityModel.DuplicateSet<IndividualCallSetModel>(set as IndividualCallSetModel, "ICALL", true) as IndividualCallSetModel;   //to fit the V/s expecting two versions of same set for override

                                        duplicatedIndividualCallSet.IsDuplicating = true;
                                        duplicatedIndividualCallSet.Name = individualCallSet.Name;
                                        duplicatedIndividualCallSet.IsDuplicating = false;
                                        individualCallSet = duplicatedIndividualCallSet;
                                        individualCallSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no individual call sets present, the same DuplicateSet
                                    // call, name bracket and path assignment apply.
                                    individualCallSet = CurrentPersonalityModel.DuplicateSet<IndividualCallSetModel>(individualCallSet, "ICALL", true) as IndividualCallSetModel;//to fit the V/s expecting two versions of same set for override

                                    individualCallSet.IsDuplicating = true;
                                    individualCallSet.Name = individualCallSet.Name;
                                    individualCallSet.IsDuplicating = false;
                                    individualCallSet.GlobalFilePath = fullPath;
                                }

                                // The view model takes the file-derived name, which the
                                // replacement loop compares.
                                var individualCallSetViewModel = new IndividualCallSet(individualCallSet);
                                individualCallSetViewModel.TypeOfSet = "ICALL";
                                individualCallSetViewModel.Name = setName;

                                for (int x = 0; x < _individualCallSets.Count; x++)
                                {
                                    // Each entry of _individualCallSets is cast with as to
                                    // IndividualCallSet before its Name is compared.
                                    var oriIndividualCallSet = _individualCallSets[x] as IndividualCallSet;
                                    if (oriIndividualCallSet.Name == individualCallSetViewModel.Name)
                                    {
                                        // The old view model's call view models are disposed from
                                        // the end backwards before it is removed from both lists,
                                        // deactivated and disposed.
                                        for (int t = oriIndividualCallSet.IndividualCalls.Count - 1; t >= 0; t--)
                                        {
                                            (oriIndividualCallSet.IndividualCalls[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        individualCallSetIndex = _individualCallSets.IndexOf(oriIndividualCallSet);
                                        setIndex = _setsCollection.IndexOf(oriIndividualCallSet);
                                        _individualCallSets.Remove(oriIndividualCallSet);
                                        _setsCollection.Remove(oriIndividualCallSet);
                                        oriIndividualCallSet.ViewModelDeactivate();
                                        oriIndividualCallSet.Dispose();
                                        break;
                                    }
                                }
                                // Calls are renumbered in the order the new view model lists them.
                                // ToString("000") pads to three digits: the first call gets 001,
                                // the twelfth gets 012, and values above 999 keep all their
                                // digits, so the 1000th call gets 1000.
                                var index = 1;
                                foreach (IndividualCall call in individualCallSetViewModel.IndividualCalls)
                                {
                                    call.Order = index.ToString("000");
                                    index++;
                                }

                                // The renumbered set starts as not edited and is linked back
                                // through BaseSet before insertion.
                                individualCallSetViewModel.IsEdited = false;
                                individualCallSetViewModel.BaseSet = this;

                                // -1 appends. Otherwise the replaced entry's slot in
                                // _individualCallSets is reused.
                                if (individualCallSetIndex != -1)
                                    _individualCallSets.Insert(individualCallSetIndex, individualCallSetViewModel);
                                else
                                    _individualCallSets.Add(individualCallSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, individualCallSetViewModel);
                                else
                                    _setsCollection.Add(individualCallSetViewModel);

                                individualCallSetViewModel.Dispose();
                            }
                            else if (set is P25ConvSetModel)
                            {
                                // P25 conventional branch. It uses P25ConvSetViewModel as the view
                                // model, _p25ConvSets as the type list, P25C as the DuplicateSet
                                // tag, and P25CONV as TypeOfSet.
                                int p25ConvSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                P25ConvSetModel p25ConvSet = set as P25ConvSetModel;
                                p25ConvSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                p25ConvSet.GlobalFilePath = fullPath;
                                // The group set is first resolved by reference ID. The name lookup
                                // below replaces it whenever a P25 group set's Name equals
                                // P25GroupName, and when nothing matches by name, the reference-ID
                                // result stands.
                                p25ConvSet.AssignP25GroupSetOnRefID();
                                
                                CurrentPersonalityModel.RemoveElementModelErrors<P25ConvSetModel>(p25ConvSet);
                                var p25ConvSets = CurrentPersonalityModel.GetSets<P25ConvSetModel>();
                                // The personality's P25 group sets are read here so the imported
                                // set's channels can be tied to actual talk groups before any
                                // merge.
                                var p25GroupSets = CurrentPersonalityModel.GetSets<P25GroupSetModel>();
                                foreach (var gSet in p25GroupSets)
                                {
                                    if (gSet.Name == p25ConvSet.P25GroupName)
                                    {
                                        p25ConvSet.P25GroupSet = gSet;
                                        break;
                                    }
                                }

                                // Each channel's talk group is resolved against the chosen group
                                // set. When that set is null, channels are left as they are.
                                foreach (var item in p25ConvSet.ListOfChannelOrGroup)
                                {
                                    var p25ConvchannelModel = (item as P25ConvChannelModel);
                                    if (p25ConvSet.P25GroupSet != null)
                                        foreach (var tGroup in p25ConvSet.P25GroupSet.ListOfChannelOrGroup)
                                        {
                                            var p25Group = (tGroup as P25GroupModel);
                                            // A channel with a name takes the first group with
                                            // that exact name. A channel with a null name takes
                                            // the first group whose RefID equals its
                                            // TalkGroupRefId. For example, a null-named channel
                                            // with ref ID 7 links to the first group with RefID 7.
                                            if (p25ConvchannelModel.TalkGroupName != null && p25Group.Name == p25ConvchannelModel.TalkGroupName)
                                            {
                                                p25ConvchannelModel.TalkGroup = p25Group;
                                                break;
                                            }
                                            else if (p25ConvchannelModel.TalkGroupName == null && p25ConvchannelModel.TalkGroupRefId == p25Group.RefID)
                                            {
                                                p25ConvchannelModel.TalkGroup = p25Group;
                                                break;
                                            }
                                        }
                                }


                                if (p25ConvSets.Count > 0)
                                {
                                    foreach (var model in p25ConvSets)
                                    {
                                        if (model.Name == p25ConvSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;                                            
                                            // For a same-named existing set, the channel list
                                            // (with talk groups already resolved above), the group
                                            // set and six priority and voting settings are copied
                                            // from the file.
                                            model.ListOfChannelOrGroup = p25ConvSet.ListOfChannelOrGroup;
                                            model.P25GroupSet = p25ConvSet.P25GroupSet;
                                            model.Priority1Channel = p25ConvSet.Priority1Channel;
                                            model.Priority2Channel = p25ConvSet.Priority2Channel;
                                            model.VoteScan = p25ConvSet.VoteScan;
                                            model.ShowStrongestVotedChan = p25ConvSet.ShowStrongestVotedChan;
                                            model.VotingThershold = p25ConvSet.VotingThershold;
                                            model.RSSIDelayTime = p25ConvSet.RSSIDelayTime;
                                            // The working reference becomes the personality's
                                            // model, and the file path is stamped on it.
                                            p25ConvSet = model;
                                            p25ConvSet.GlobalFilePath = fullPath;
                                            
                                            // Each channel is linked to the set and the
                                            // personality before its rule runs.
                                            // AssignTalkGroupOnRefId is called after the rule, so
                                            // the rule sees the talk group assigned by the loop
                                            // above.
                                            foreach (var p25Conv in p25ConvSet.ListOfChannelOrGroup)
                                            {
                                                p25Conv.ParentModel = p25ConvSet;
                                                p25Conv.CurrentPersonalityModel = CurrentPersonalityModel;
                                                p25Conv.RunBusinessRule();
                                                ((p25Conv as P25ConvChannelModel)).AssignTalkGroupOnRefId();
                                            }

                                            // The set-level rule and the child validation run
                                            // after every channel has been processed.
                                            p25ConvSet.RunBusinessRule();
                                            p25ConvSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named set exists. The set with its resolved
                                        // group links goes through DuplicateSet with P25C and
                                        // true, and the name is written inside the IsDuplicating
                                        // bracket.
                                        var duplicatedP25ConvSet = CurrentPersonalityModel.DuplicateSet<P25ConvSetModel>(p25ConvSet, "P25C", true) as P25ConvSetModel;   //to fit the V/s expecting two versions of same set for override
                                        duplicatedP25ConvSet.IsDuplicating = true;
                                        duplicatedP25ConvSet.Name = p25ConvSet.Name;
                                        duplicatedP25ConvSet.IsDuplicating = false;
                                        p25ConvSet = duplicatedP25ConvSet;
                                        p25ConvSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no P25 conventional sets present, the same DuplicateSet
                                    // call, name bracket and path assignment apply.
                                    p25ConvSet = CurrentPersonalityModel.DuplicateSet<P25ConvSetModel>(p25ConvSet, "P25C", true) as P25ConvSetModel;//to fit the V/s expecting two versions of same set for override

                                    p25ConvSet.IsDuplicating = true;
                                    p25ConvSet.Name = p25ConvSet.Name;
                                    p25ConvSet.IsDuplicating = false;
                                    p25ConvSet.GlobalFilePath = fullPath;
                                }

                                // The view model takes the file-derived name, which is matched
                                // against the existing P25 conventional view models below.
                                var p25ConvSetViewModel = new P25ConvSetViewModel(p25ConvSet);
                                p25ConvSetViewModel.TypeOfSet = "P25CONV";
                                p25ConvSetViewModel.Name = setName;

                                for (int x = 0; x < _p25ConvSets.Count; x++)
                                {
                                    // Each entry of _p25ConvSets is cast with as to
                                    // P25ConvSetViewModel before its Name is compared.
                                    var oriP25ConvSet = _p25ConvSets[x] as P25ConvSetViewModel;
                                    if (oriP25ConvSet.Name == p25ConvSetViewModel.Name)
                                    {
                                        // The old view model's channel view models are disposed
                                        // from the end backwards before it is removed, deactivated
                                        // and disposed.
                                        for (int t = oriP25ConvSet.P25ConvChannels.Count - 1; t >= 0; t--)
                                        {
                                            (oriP25ConvSet.P25ConvChannels[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        p25ConvSetIndex = _p25ConvSets.IndexOf(oriP25ConvSet);
                                        setIndex = _setsCollection.IndexOf(oriP25ConvSet);
                                        _p25ConvSets.Remove(oriP25ConvSet);
                                        _setsCollection.Remove(oriP25ConvSet);
                                        oriP25ConvSet.ViewModelDeactivate();
                                        oriP25ConvSet.Dispose();
                                        break;
                                    }
                                }

                                p25ConvSetViewModel.IsEdited = false;
                                p25ConvSetViewModel.BaseSet = this;

                                // -1 appends. Otherwise the recorded slot in _p25ConvSets is
                                // reused, and _setsCollection is handled separately below.
                                if (p25ConvSetIndex != -1)
                                    _p25ConvSets.Insert(p25ConvSetIndex, p25ConvSetViewModel);
                                else
                                    _p25ConvSets.Add(p25ConvSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, p25ConvSetViewModel);
                                else
                                    _setsCollection.Add(p25ConvSetViewModel);
                            }
                            else if (set is PhoneCallSetModel)
                            {
                                // Phone call branch. It uses PhoneCallSet as the view model,
                                // _pPhoneCallSets as the type list, and PHONE as the tag.
                                int phoneCallSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                PhoneCallSetModel phoneCallSet = set as PhoneCallSetModel;
                                phoneCallSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                phoneCallSet.GlobalFilePath = fullPath;

                                // Errors for this set are removed before the personality's phone
                                // call sets are listed.
                                CurrentPersonalityModel.RemoveElementModelErrors<PhoneCallSetModel>(phoneCallSet);
                                var phoneCallSets = CurrentPersonalityModel.GetSets<PhoneCallSetModel>();

                                if (phoneCallSets.Count > 0)
                                {
                                    foreach (var model in phoneCallSets)
                                    {
                                        if (model.Name == phoneCallSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // Only the call list is copied from the file onto the
                                            // existing model, which then becomes the working set.
                                            model.ListOfChannelOrGroup = phoneCallSet.ListOfChannelOrGroup;
                                            phoneCallSet = model;
                                            phoneCallSet.GlobalFilePath = fullPath;

                                            // Each call is linked to the set and the personality
                                            // and has its rule run in the same pass. The set-level
                                            // rule and child validation follow.
                                            foreach (var phoneCall in phoneCallSet.ListOfChannelOrGroup)
                                            {
                                                phoneCall.ParentModel = phoneCallSet;
                                                phoneCall.CurrentPersonalityModel = CurrentPersonalityModel;
                                                phoneCall.RunBusinessRule();
                                            }

                                            phoneCallSet.RunBusinessRule();
                                            phoneCallSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named set exists. The deserialized set goes
                                        // through DuplicateSet with PHONE and true, and the name
                                        // is written inside the IsDuplicating bracket.
                                        var duplicatedPhoneCallSet = CurrentPersonalityModel.DuplicateSet<PhoneCallSetModel>(set as PhoneCallSetModel, "PHONE", true) as PhoneCallSetModel;   //to fit the V/s expecting two versions of same set for override

                                        duplicatedPhoneCallSet.IsDuplicating = true;
                                        duplicatedPhoneCallSet.Name = phoneCallSet.Name;
                                        duplicatedPhoneCallSet.IsDuplicating = false;
                                        phoneCallSet = duplicatedPhoneCallSet;

                                        phoneCallSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no phone call sets present, the same DuplicateSet call,
                                    // name bracket and path assignment apply.
                                    phoneCallSet = CurrentPersonalityModel.DuplicateSet<PhoneCallSetModel>(phoneCallSet, "PHONE", true) as PhoneCallSetModel;//to fit the V/s expecting two versions of same set for override

                                    phoneCallSet.IsDuplicating = true;
                                    phoneCallSet.Name = phoneCallSet.Name;
                                    phoneCallSet.IsDuplicating = false;

                                    phoneCallSet.GlobalFilePath = fullPath;
                                }

                                // The view model takes the file-derived name, which the loop below
                                // compares.
                                var phoneCallSetViewModel = new PhoneCallSet(phoneCallSet);
                                phoneCallSetViewModel.TypeOfSet = "PHONE";
                                phoneCallSetViewModel.Name = setName;

                                for (int x = 0; x < _pPhoneCallSets.Count; x++)
                                {
                                    // Each entry of _pPhoneCallSets is cast with as to
                                    // PhoneCallSet before its Name is compared. The first match is
                                    // replaced after its call view models are disposed from the
                                    // end backwards.
                                    var oriPhoneCallSet = _pPhoneCallSets[x] as PhoneCallSet;
                                    if (oriPhoneCallSet.Name == phoneCallSetViewModel.Name)
                                    {
                                        for (int t = oriPhoneCallSet.PhoneCalls.Count - 1; t >= 0; t--)
                                        {
                                            (oriPhoneCallSet.PhoneCalls[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        phoneCallSetIndex = _pPhoneCallSets.IndexOf(oriPhoneCallSet);
                                        setIndex = _setsCollection.IndexOf(oriPhoneCallSet);
                                        _pPhoneCallSets.Remove(oriPhoneCallSet);
                                        _setsCollection.Remove(oriPhoneCallSet);
                                        oriPhoneCallSet.ViewModelDeactivate();
                                        oriPhoneCallSet.Dispose();
                                        break;
                                    }
                                }

                                // Calls get three-digit order strings in list order, the same as
                                // in the individual call branch: 001, 002, and so on, widening
                                // past 999.
                                var index = 1;
                                foreach (PhoneCall call in phoneCallSetViewModel.PhoneCalls)
                                {
                                    call.Order = index.ToString("000");
                                    index++;
                                }

                                phoneCallSetViewModel.IsEdited = false;
                                phoneCallSetViewModel.BaseSet = this;

                                // -1 appends. Otherwise the replaced entry's position in
                                // _pPhoneCallSets is reused.
                                if (phoneCallSetIndex != -1)
                                    _pPhoneCallSets.Insert(phoneCallSetIndex, phoneCallSetViewModel);
                                else
                                    _pPhoneCallSets.Add(phoneCallSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, phoneCallSetViewModel);
                                else
                                    _setsCollection.Add(phoneCallSetViewModel);

                                phoneCallSetViewModel.Dispose();
                            }
                            else if (set is DefaultChannelIdenSetModel)
                            {
                                // IDEN set branch. It uses IdenSetViewModel as the view model,
                                // _idenSets as the type list, and IDEN as the tag.
                                int idenSetIndex = -1;
                                int setIndex = -1;
                                bool isInSetExist = false;
                                DefaultChannelIdenSetModel idenSet = set as DefaultChannelIdenSetModel;
                                idenSet.CurrentPersonalityModel = this.CurrentPersonalityModel;
                                idenSet.GlobalFilePath = fullPath;

                                // Errors for this set are removed before the personality's IDEN
                                // sets are listed.
                                CurrentPersonalityModel.RemoveElementModelErrors<DefaultChannelIdenSetModel>(idenSet);
                                var idenSets = CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>();

                                if (idenSets.Count > 0)
                                {
                                    foreach (var model in idenSets)
                                    {
                                        if (model.Name == idenSet.Name)
                                        {
                                            //Set found in model model
                                            isInSetExist = true;
                                            // Only the channel list is copied from the file onto
                                            // the existing model.
                                            model.ListOfChannelOrGroup = idenSet.ListOfChannelOrGroup;
                                            idenSet = model;
                                            idenSet.GlobalFilePath = fullPath;

                                            // Every channel is linked in a first pass and has its
                                            // rule run in a second, so every rule runs after all
                                            // channels point at the merged set. The set-level rule
                                            // and child validation follow.
                                            foreach (var idenChannel in idenSet.ListOfChannelOrGroup)
                                            {
                                                idenChannel.ParentModel = idenSet;
                                                idenChannel.CurrentPersonalityModel = CurrentPersonalityModel;
                                            }
                                            foreach (var trunkChannel in idenSet.ListOfChannelOrGroup)
                                            {
                                                trunkChannel.RunBusinessRule();
                                            }
                                            idenSet.RunBusinessRule();
                                            idenSet.ValidateChildElementsForParent();
                                            break;
                                        }
                                    }
                                    if (!isInSetExist)
                                    {
                                        // No same-named set exists. The deserialized set goes
                                        // through DuplicateSet with IDEN and true, and the name is
                                        // written inside the IsDuplicating bracket.
                                        var duplicatedIdenSet = CurrentPersonalityModel.DuplicateSet<DefaultChannelIdenSetModel>(idenSet, "IDEN", true) as DefaultChannelIdenSetModel;   //to fit the V/s expecting two versions of same set for override

                                        duplicatedIdenSet.IsDuplicating = true;
                                        duplicatedIdenSet.Name = idenSet.Name;
                                        duplicatedIdenSet.IsDuplicating = false;
                                        idenSet = duplicatedIdenSet;

                                        idenSet.GlobalFilePath = fullPath;
                                    }
                                }
                                else
                                {
                                    // With no IDEN sets present, the same DuplicateSet call, name
                                    // bracket and path assignment apply.
                                    idenSet = CurrentPersonalityModel.DuplicateSet<DefaultChannelIdenSetModel>(idenSet, "IDEN", true) as DefaultChannelIdenSetModel;//to fit the V/s expecting two versions of same set for override

                                    idenSet.IsDuplicating = true;
                                    idenSet.Name = idenSet.Name;
                                    idenSet.IsDuplicating = false;

                                    idenSet.GlobalFilePath = fullPath;
                                }

                                // The view model takes the file-derived name, which is compared
                                // against the existing IDEN view models.
                                var idenSetViewModel = new IdenSetViewModel(idenSet);
                                idenSetViewModel.TypeOfSet = "IDEN";
                                idenSetViewModel.Name = setName;
                                                                
                                for (int x = 0; x < _idenSets.Count; x++)
                                {
                                    // Each entry of _idenSets is cast with as to IdenSetViewModel.
                                    // The first same-named one has its channel view models
                                    // disposed from the end backwards, and is then removed,
                                    // deactivated and disposed.
                                    var oriIdenSet = _idenSets[x] as IdenSetViewModel;
                                    if (oriIdenSet.Name == idenSetViewModel.Name)
                                    {
                                        for (int t = oriIdenSet.IdenChannels.Count - 1; t >= 0; t--)
                                        {
                                            (oriIdenSet.IdenChannels[t] as IDisposable)?.Dispose();
                                        }

                                        isExists = true;
                                        idenSetIndex = _idenSets.IndexOf(oriIdenSet);
                                        setIndex = _setsCollection.IndexOf(oriIdenSet);
                                        _idenSets.Remove(oriIdenSet);
                                        _setsCollection.Remove(oriIdenSet);
                                        oriIdenSet.ViewModelDeactivate();
                                        oriIdenSet.Dispose();
                                        break;
                                    }
                                }

                                idenSetViewModel.IsEdited = false;
                                idenSetViewModel.BaseSet = this;

                                // -1 appends. Otherwise the recorded slot in _idenSets is reused,
                                // and _setsCollection is restored independently.
                                if (idenSetIndex != -1)
                                    _idenSets.Insert(idenSetIndex, idenSetViewModel);
                                else
                                    _idenSets.Add(idenSetViewModel);

                                if (setIndex != -1)
                                    _setsCollection.Insert(setIndex, idenSetViewModel);
                                else
                                    _setsCollection.Add(idenSetViewModel);

                                idenSetViewModel.Dispose();
                            }

                        }
                        // These notifications run for every accepted extension, whether or not
                        // IsNewGlobalSet allowed the import. All eleven count properties are
                        // raised regardless of which branch ran, so bindings for every set type
                        // re-read their counts.
                        RaisePropertyChanged("SetsCollectionCount");
                        RaisePropertyChanged("HasGlobalSets");
                        RaisePropertyChanged("TrunkSetCount");
                        RaisePropertyChanged("ConVFreqSetCount");
                        RaisePropertyChanged("P25GroupSetsCount");
                        RaisePropertyChanged("IndividualCallSetCount");
                        RaisePropertyChanged("P25ConvFreqSetCount");
                        RaisePropertyChanged("PhoneCallSetCount");
                        RaisePropertyChanged("IDENSetCount");
                        RaisePropertyChanged("EDACSGroupSetsCount");
                        RaisePropertyChanged("EdacsIpGroupSetsCount");
                    }
                    // The flag is cleared once an existing file has been handled, after all the
                    // notifications.
                    _isMakeGlobalOperation = false;
                }
            }
            catch (Exception e)
            {
                // Logs the message and stack trace under this method's name. The bare throw then
                // rethrows the same exception with its original stack trace.
                Logger.Error(Logger.ScreenType.ViewModel, "BaseSetsViewModel", "LoadNewGlobalSets()", e.Message, e.StackTrace);
                throw;
            }
        }
        #endregion LoadNewGlobalSet
    }
}
