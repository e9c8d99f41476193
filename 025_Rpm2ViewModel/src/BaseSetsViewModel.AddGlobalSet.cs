/*
 * Looks up a global set for a personality model by name and kind. If the model already has a set
 * of that kind with that name, that set is returned; otherwise the matching file is read from the
 * global set directory, duplicated into the model and the copy is returned. Conventional and group
 * kinds first check the sibling kinds that share their name space, and a name already held there
 * gets a message box and a null result. P25 conventional and P25 group copies are then linked to
 * their referenced group set or trunk sets. When the global sets view model's personality model
 * has none of those, they are loaded from the directory for the lookup and removed afterwards. The
 * result is an object, so callers cast it by kind. Null means no match, a missing file, a name
 * clash or an unknown kind.
 */
using System;
using System.Collections.Generic;
using RPM2_Model;
using RPM2_Utilities;
namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// The method is static, so it works only from the model passed in plus the GlobalViewModel
        /// singleton, and from set it reads only Name and Type. Name comparisons use C# string
        /// equality, which is ordinal and case-sensitive, so Fleet and fleet count as different
        /// sets.
        /// </summary>
        public static object AddGlobalSet(PersonalityModel model, BaseSetViewModel set)
        {
            // Any exception, including file or deserialization failures, is logged with its stack
            // trace and rethrown, so callers still receive it.
            try
            {
                Logger.TraceEnterMethod(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "AddGlobalSet()" });
                // _setCopy stays null unless a case assigns it. found marks that the name was
                // resolved in this model, either as a set to reuse or as a name clash.
                object _setCopy = null;
                bool found = false;

                // Each case follows the same order: search the model's sets of this kind, check
                // the clashing kinds, then fall back to the file. Reusing an existing set first
                // keeps repeated calls with the same name from duplicating it into the model
                // twice.
                switch (set.Type)
                {
                    case SetType.TRUNK:
                        // Trunk sets have no clashing kinds, so only the model's own trunk sets
                        // are searched before the file.
                        List<TrunkSetModel> trunkSetsOfModel = model.GetSets<TrunkSetModel>();
                        foreach (var tmp in trunkSetsOfModel)
                        {

                            // The first set with an equal name is returned as it is, not copied.
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }

                        }
                        if (!found)
                        {
                            // The path is built from the set name and an extension for each kind.
                            // For example, a set named Fleet resolves to Fleet.trx in the default
                            // global set directory. If there is no such file, _setCopy stays null.
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".trx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                // The as cast gives null if the file holds another kind of set.
                                // The next assignment then throws, and the catch block logs the
                                // exception and rethrows it.
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as TrunkSetModel;
                                // The last write time is written on both the source and the copy,
                                // so the result carries the file's timestamp whatever DuplicateSet
                                // transfers.
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                // Only this case stamps the name and scope on the loaded source
                                // before duplicating; the copy receives them again below.
                                srcSet.Name = set.Name;
                                srcSet.Scope = true;
                                // DuplicateSet gets the loaded set, a string for this kind and
                                // true. Its return value, not srcSet, becomes the result, and
                                // srcSet is disposed afterwards when it implements IDisposable.
                                var trunkSet = model.DuplicateSet<TrunkSetModel>(srcSet, "TRUNK", true);
                                trunkSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname); ;
                                trunkSet.Name = set.Name;
                                trunkSet.Scope = true;

                                _setCopy = trunkSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // Conventional and P25 conventional sets share one name space, so a name
                    // already used by a P25 conventional set is refused here.
                    case SetType.CONV:
                        List<ConvSetModel> convSetsOfModel = model.GetSets<ConvSetModel>();
                        foreach (var tmp in convSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        // A break inside this if leaves the whole switch, returning the model's
                        // existing conventional set.
                        if (found)
                            break;

                        List<P25ConvSetModel> FoundOtherConvSetsOfModel = model.GetSets<P25ConvSetModel>();
                        foreach (var tmp in FoundOtherConvSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                // The clash is shown to the user and null is returned at once, so
                                // no file is read and nothing is added to the model.
                                RPMMessageBox.Show("Duplicate names between Conventional sets are not allowed", "Conventional Set", System.Windows.MessageBoxButton.OK);
                                _setCopy = null;
                                found = true;
                                return _setCopy;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".cvx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as ConvSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                // Unlike the trunk case, the name and scope are set only on the
                                // copy, after duplication.
                                var convSet = model.DuplicateSet<ConvSetModel>(srcSet, "CONV", true);
                                convSet.Name = set.Name;
                                convSet.Scope = true;
                                convSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                _setCopy = convSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // EDACS, EDACS IP and P25 group sets share one name space. A name held by
                    // either of the other two group kinds is refused.
                    case SetType.EGROUP:
                        List<EdacsGroupSetModel> allEdacsSetsOfModel = model.GetSets<EdacsGroupSetModel>();
                        foreach (var tmp in allEdacsSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        // The EDACS IP list is fetched even when the name was already found, but
                        // its clash loop only runs when it wasn't.
                        List<EdacsIpGroupSetModel> sets = model.GetSets<EdacsIpGroupSetModel>();
                        if (!found)
                            foreach (var tmp in sets)
                            {
                                if (tmp.Name == set.Name)
                                {
                                    RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "EDACS Group Set", System.Windows.MessageBoxButton.OK);
                                    _setCopy = null;
                                    found = true;
                                    return _setCopy;
                                }
                            }

                        List<P25GroupSetModel> p25GroupSetsOfModel = model.GetSets<P25GroupSetModel>();
                        // Breaking here leaves the switch with the existing EDACS group set and
                        // skips the P25 clash check.
                        if (found)
                            break;
                        foreach (var tmp in p25GroupSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "EDACS Group Set", System.Windows.MessageBoxButton.OK);
                                _setCopy = null;
                                found = true;
                                return _setCopy;
                            }
                        }
                        if (!found)
                        {
                            // Same load, duplicate and rename sequence as the other kinds, using
                            // the .egx extension.
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".egx";

                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as EdacsGroupSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var edSet = model.DuplicateSet<EdacsGroupSetModel>(srcSet, "EDSG", true);
                                edSet.Name = set.Name;
                                edSet.Scope = true;
                                edSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                _setCopy = edSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // Phone call sets have no clashing kinds, so this follows the trunk pattern
                    // with the .phx extension.
                    case SetType.CALL:
                        List<PhoneCallSetModel> phoneCallSetsOfModel = model.GetSets<PhoneCallSetModel>();
                        foreach (var tmp in phoneCallSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".phx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as PhoneCallSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var callSet = model.DuplicateSet<PhoneCallSetModel>(srcSet, "PCALL", true);
                                callSet.Name = set.Name;
                                callSet.Scope = true;
                                callSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);

                                _setCopy = callSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // Individual call sets are also checked only against their own kind before the
                    // .icx file is read.
                    case SetType.ICALL:
                        List<IndividualCallSetModel> individualCallSetsOfModel = model.GetSets<IndividualCallSetModel>();
                        foreach (var tmp in individualCallSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".icx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as IndividualCallSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var icallSet = model.DuplicateSet<IndividualCallSetModel>(srcSet, "ICALL", true);
                                icallSet.Name = set.Name;
                                icallSet.Scope = true;
                                icallSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                _setCopy = icallSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // This mirrors the CONV case with the roles swapped: a name already used by a
                    // conventional set is refused. The file branch also links the copy to its P25
                    // group set and binds its channels to talkgroups.
                    case SetType.P25CONV:
                        List<P25ConvSetModel> allP25SetsOfModel = model.GetSets<P25ConvSetModel>();
                        foreach (var tmp in allP25SetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        if (found)
                            break;
                        List<ConvSetModel> convSetsModel = model.GetSets<ConvSetModel>();
                        foreach (var tmp in convSetsModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                RPMMessageBox.Show("Duplicate names between Conventional sets are not allowed", "P25 Conventional Set", System.Windows.MessageBoxButton.OK);
                                _setCopy = null;
                                found = true;
                                return _setCopy;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".pcx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as P25ConvSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var newSet = (P25ConvSetModel)model.DuplicateSet<P25ConvSetModel>(srcSet, "P25C", true);
                                newSet.Name = set.Name;
                                newSet.Scope = true;
                                newSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                // groupSetModel will hold the group set whose RefID equals the
                                // copy's P25GroupSetRefId, if there is one.
                                P25GroupSetModel groupSetModel = null;

                                // The group set lookup runs against the CurrentPersonalityModel of
                                // the global sets view model, reached through the GlobalViewModel
                                // singleton rather than through the model parameter.
                                var viewModel = GlobalViewModel.Instance;
                                bool hasNoP25Sets = false;
                                // If no P25 group sets are present, they are loaded from the
                                // directory just for this lookup. hasNoP25Sets records that they
                                // must be removed again below.
                                if (viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>().Count == 0)
                                {
                                    viewModel.GlobalSetsViewModelObj.LoadP25GroupSetsFromDir();
                                    hasNoP25Sets = true;
                                }

                                foreach (P25GroupSetModel gset in viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                                {
                                    // The first group set whose RefID equals the copy's reference
                                    // wins. If none matches, groupSetModel stays null and the
                                    // matching below uses its fallbacks.
                                    if (gset.RefID == newSet.P25GroupSetRefId)
                                    {
                                        groupSetModel = gset;
                                        break;
                                    }
                                }
                                // The copy is pointed at the target model before a view model is
                                // built over it.
                                newSet.CurrentPersonalityModel = model;
                                // This view model exists only to receive P25GroupSetData and is
                                // disposed before the method returns; newSet itself is the result.
                                var newSetViewModel = new P25ConvSetViewModel(newSet);
                                // Display entries of the model's global P25 group sets are scanned
                                // in order, and the first match is assigned. Matching is tried
                                // three ways: by the name of the group set found by RefID;
                                // otherwise by the name of the copy's own P25GroupSet, which is
                                // then cleared; otherwise by P25GroupName when both are null.
                                foreach (object setVM in model.GlobalSets.GlobalP25GroupSetsForDisplay)
                                {
                                    var baseSetVM = setVM as BaseSetViewModel;
                                    if (baseSetVM != null)
                                    {
                                        if (groupSetModel != null)
                                        {
                                            if (baseSetVM.Name == groupSetModel.Name)
                                            {
                                                newSetViewModel.P25GroupSetData = setVM;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (newSet.P25GroupSet != null)
                                            {
                                                if (baseSetVM.Name == newSet.P25GroupSet.Name)
                                                {
                                                    // P25GroupSet is cleared before the display entry is
                                                    // assigned. The talkgroup pass below reads
                                                    // P25GroupSet again and does nothing for this set
                                                    // while it is null.
                                                    newSet.P25GroupSet = null;

                                                    newSetViewModel.P25GroupSetData = setVM;
                                                    break;
                                                }
                                            }
                                        }

                                        // This last fallback is checked on every entry. With no
                                        // RefID match and no embedded group set, the stored group
                                        // name is compared with the entry name; for example,
                                        // P25GroupName Ops selects the display entry named Ops.
                                        if (groupSetModel == null && newSet.P25GroupSet == null && newSet.P25GroupName == baseSetVM.Name)
                                        {
                                            newSetViewModel.P25GroupSetData = setVM;
                                            break;
                                        }
                                    }
                                }

                                // Group sets are removed only when this call loaded them, so sets
                                // that were already there are left alone. Each set's error entries
                                // are removed before the set itself.
                                if (hasNoP25Sets)
                                {
                                    var list = viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<P25GroupSetModel>();
                                    foreach (var t in list)
                                    {
                                        viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(t);

                                        viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(t);
                                    }
                                }
                                //Check for missing Talkgroups
                                foreach (P25ConvChannelModel ch in newSet.ListOfChannelOrGroup)
                                {
                                    // Channels are matched against the copy's P25GroupSet only
                                    // when one is attached; otherwise this loop changes nothing.
                                    if (newSet.P25GroupSet != null)
                                    {
                                        foreach (P25GroupModel p25GroupModel in newSet.P25GroupSet.ListOfChannelOrGroup)
                                        {
                                            // A channel with a talkgroup name matches by name, and
                                            // one without a name matches by RefID. For example,
                                            // TalkGroupName Ops binds to the group named Ops,
                                            // while a null name with TalkGroupRefId 7 binds to the
                                            // group whose RefID is 7. The first match ends the
                                            // inner search.
                                            if (ch.TalkGroupName != null && p25GroupModel.Name == ch.TalkGroupName)
                                            {
                                                ch.TalkGroup = p25GroupModel;
                                                break;
                                            }
                                            else if (ch.TalkGroupName == null && ch.TalkGroupRefId == p25GroupModel.RefID)
                                            {
                                                ch.TalkGroup = p25GroupModel;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Every channel then gets AssignTalkGroupOnRefId, whether or not
                                // the name pass above bound a talkgroup. The Count check only
                                // skips an empty list, which the foreach would skip anyway.
                                if (newSet.ListOfChannelOrGroup.Count > 0)
                                {
                                    foreach (var m in newSet.ListOfChannelOrGroup)
                                    {
                                        // The cast treats every element as a P25ConvChannelModel,
                                        // as the loop above also does.
                                        var channelModel = m as P25ConvChannelModel;
                                        channelModel.AssignTalkGroupOnRefId();
                                    }
                                }

                                // The model copy is returned, and the temporary view model over it
                                // is disposed next.
                                _setCopy = newSet;
                                ((IDisposable)newSetViewModel).Dispose();
                            }
                        }
                        break;
                    // P25 group sets refuse names held by EDACS or EDACS IP group sets. Loading
                    // from the file also binds each group to a trunk set and a trunk channel from
                    // the model's global trunk sets.
                    case SetType.P25GROUP:
                        List<P25GroupSetModel> allP25GroupSetsOfModel = model.GetSets<P25GroupSetModel>();
                        foreach (var tmp in allP25GroupSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        List<EdacsGroupSetModel> edacsSetsOfModel = model.GetSets<EdacsGroupSetModel>();
                        if (!found)
                            foreach (var tmp in edacsSetsOfModel)
                            {
                                if (tmp.Name == set.Name)
                                {
                                    RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "P25 Group Set", System.Windows.MessageBoxButton.OK);
                                    _setCopy = null;
                                    found = true;
                                    return _setCopy;
                                }
                            }

                        List<EdacsIpGroupSetModel> eipgSetsOfModel = model.GetSets<EdacsIpGroupSetModel>();
                        if (found)
                            break;
                        foreach (var tmp in eipgSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "P25 Group Set", System.Windows.MessageBoxButton.OK);
                                _setCopy = null;
                                found = true;
                                return _setCopy;
                            }
                        }

                        if (!found)
                        {
                            // filterPath carries the current group's TrunkChannelOrder into the
                            // trunk channel search.
                            string filterPath = string.Empty;
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".pgx";

                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();

                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as P25GroupSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                // Here the source, not only the copy, is pointed at the target
                                // model before duplication.
                                srcSet.CurrentPersonalityModel = model;
                                var sett = (P25GroupSetModel)model.DuplicateSet<P25GroupSetModel>(srcSet, "P25G", true);
                                sett.Name = set.Name;
                                sett.Scope = true;
                                sett.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);

                                var newSet = sett;
                                var viewModel = GlobalViewModel.Instance;
                                bool found1 = false;
                                // This is the same temporary loading as in the P25 conventional
                                // case, but for trunk sets. found1 records that trunk sets were
                                // loaded from the directory and must be removed afterwards.
                                if (viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>().Count == 0)
                                {
                                    viewModel.GlobalSetsViewModelObj.LoadTrunkSetsFromDir();
                                    found1 = true;
                                }
                                // Each group is parented to the copy and the target model, then
                                // wrapped in a P25Group view model that is disposed once its trunk
                                // links are set.
                                foreach (P25GroupModel groupChannelModel in newSet.ListOfChannelOrGroup)
                                {
                                    groupChannelModel.ParentModel = newSet;
                                    groupChannelModel.CurrentPersonalityModel = model;
                                    var groupChannelViewModel = new P25Group(groupChannelModel);
                                    filterPath = groupChannelModel.TrunkChannelOrder;

                                    // The first trunk display entry whose name equals the group's
                                    // TrunkSetName becomes its trunked frequency set. The group's
                                    // channel is then the first trunk channel in that set whose
                                    // Order equals TrunkChannelOrder; for example, an order value
                                    // of 3 picks the channel whose Order is 3. With no matching
                                    // trunk set, both links stay unset.
                                    foreach (var setVM in model.GlobalSets.GlobalTrunkSetsForDisplay)
                                    {
                                        var baseSetVM = setVM as BaseSetViewModel;
                                        if (baseSetVM != null && baseSetVM.Name == groupChannelModel.TrunkSetName)
                                        {
                                            groupChannelViewModel.TrunkedFrequencySet = setVM;

                                            foreach (TrunkChannelModel channelModel in (groupChannelViewModel.TrunkedFrequencySet as TrunkSetModel).ListOfChannelOrGroup)
                                            {
                                                if (channelModel.Order == filterPath)
                                                {
                                                    groupChannelViewModel.TrunkedFrequencyChannel = channelModel;
                                                    break;
                                                }
                                            }
                                            // Only the first trunk set with a matching name is
                                            // used.
                                            break;
                                        }
                                    }
                                    ((IDisposable)groupChannelViewModel).Dispose();
                                }
                                // Only trunk sets loaded by this call are removed, their errors
                                // first and then the set.
                                if (found1)
                                {
                                    List<TrunkSetModel> list = viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.GetSets<TrunkSetModel>();
                                    foreach (TrunkSetModel t in list)
                                    {
                                        viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(t);

                                        viewModel.GlobalSetsViewModelObj.CurrentPersonalityModel.RemoveSet<TrunkSetModel>(t);
                                    }
                                }

                                // The copy is returned, and the deserialized source is disposed.
                                _setCopy = sett;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // EDACS IP group sets refuse names held by EDACS or P25 group sets, then fall
                    // back to the .eigx file.
                    case SetType.EAGROUP:
                        List<EdacsIpGroupSetModel> allEdacsIpGroupSetsOfModel = model.GetSets<EdacsIpGroupSetModel>();
                        foreach (var tmp in allEdacsIpGroupSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        List<EdacsGroupSetModel> edacsgSetsOfModel = model.GetSets<EdacsGroupSetModel>();
                        if (!found)
                            foreach (var tmp in edacsgSetsOfModel)
                            {
                                if (tmp.Name == set.Name)
                                {
                                    RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "EDACS IP Group Set", System.Windows.MessageBoxButton.OK);
                                    _setCopy = null;
                                    found = true;
                                    return _setCopy;
                                }
                            }

                        List<P25GroupSetModel> p25gSetsOfModel = model.GetSets<P25GroupSetModel>();
                        // Breaking here returns the existing EDACS IP group set and skips the P25
                        // clash check.
                        if (found)
                            break;
                        foreach (var tmp in p25gSetsOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                RPMMessageBox.Show("Duplicate names between Group sets are not allowed", "EDACSIP Group Set", System.Windows.MessageBoxButton.OK);
                                _setCopy = null;
                                found = true;
                                return _setCopy;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".eigx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as EdacsIpGroupSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var ipSet = model.DuplicateSet<EdacsIpGroupSetModel>(srcSet, "EIPS", true);
                                ipSet.Name = set.Name;
                                ipSet.Scope = true;
                                ipSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                _setCopy = ipSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // DefaultChannelIdenSetModel sets have no clashing kinds and are loaded from
                    // the .dcx file.
                    case SetType.IDEN:
                        List<DefaultChannelIdenSetModel> allDefaultChansOfModel = model.GetSets<DefaultChannelIdenSetModel>();
                        foreach (var tmp in allDefaultChansOfModel)
                        {
                            if (tmp.Name == set.Name)
                            {
                                _setCopy = tmp;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            string fname = CommonFunctionalities.DefaultGlobalSetDir + "\\" + set.Name + ".dcx";
                            if (System.IO.File.Exists(fname))
                            {
                                YAMLPersSerializer inter = new YAMLPersSerializer();
                                var srcSet = inter.GlobalSetYAMLDeSerialization(fname) as DefaultChannelIdenSetModel;
                                srcSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                var newSet = model.DuplicateSet<DefaultChannelIdenSetModel>(srcSet, "IDEN", true);
                                newSet.Name = set.Name;
                                newSet.Scope = true;
                                newSet.GsFileDateTime = System.IO.File.GetLastWriteTime(fname);
                                _setCopy = newSet;
                                (srcSet as IDisposable)?.Dispose();
                            }
                        }
                        break;
                    // An unrecognised Type is logged as an informational message and returns null
                    // rather than throwing.
                    default:
                        Logger.Info(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "AddGlobalSet()", "Invalid set type selection" });
                        break;
                }
                // Only paths that finish the switch reach the exit trace; name clashes return
                // earlier.
                Logger.TraceExitMethod(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "AddGlobalSet()" });
                return _setCopy;
            }

            catch (Exception e)
            {

                Logger.Error(Logger.ScreenType.Console, "BaseSetsViewModel", new object[] { "AddGlobalSet()", e.Message, e.StackTrace });
                // throw; rethrows the same exception object with its original stack trace.
                throw;
            }
        }
    }
}
