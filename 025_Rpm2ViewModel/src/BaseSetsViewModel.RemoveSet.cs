/*
 * Deletes one set of any of eight kinds from the screen and from the current personality.
 * RemoveSet first checks whether a P25 group set about to go is referred to by P25 conventional
 * sets with Scope set, and asks the user before going on. It then takes the set out of the shared
 * collection, branches on its Type to deactivate and dispose its child entries, and on the global
 * page deletes the set's file and switches to the personality's model of the same name. Next it
 * removes that model's errors and the model itself from the personality and updates the type's
 * list. Finally it notifies, logs, disposes the set and refreshes SetsCount.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.IO;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region Methods

        #region Delete This Set Group From UI
        /// <summary>
        /// Removes the given set from the set collections and from the current personality
        /// </summary>
        public void RemoveSet(Object obj)
        {
            #region Tsl Ui
            // Any exception is logged and rethrown by the catch below. Steps that already ran are
            // not undone, so a failure partway can leave the set out of some lists but still in
            // others.
            try
            {
                // These three locals carry the outcome of the prompt below into the P25GROUP
                // branch further down. Check marks a found reference, globalName holds the name
                // for the message, and mesResult holds the user's answer.
                Boolean check = false;
                String globalName = "";
                MessageBoxResult mesResult = MessageBoxResult.None;
                // The direct cast throws InvalidCastException for an argument that is not a
                // BaseSetViewModel. That exception lands in the catch and is rethrown.
                if (((BaseSetViewModel)obj).Type == SetType.P25GROUP)
                {
                    var promptSet = obj as P25GroupSet;
                    // Only the first matching conventional set matters here, because check only
                    // decides whether the prompt is shown. The P25GROUP branch later walks the
                    // whole list again and changes every match.
                    foreach (var item in _p25ConvSets)
                    {
                        // A match needs a conventional set whose SelectedP25GroupSet has the same
                        // Name as the set being deleted and whose Scope is true. Sets with no
                        // selected group set, or with Scope false, never trigger the prompt.
                        if (promptSet != null && item != null &&
                            ((P25ConvSetViewModel)item).SelectedP25GroupSet != null
                            && promptSet.Name == ((P25ConvSetViewModel)item).SelectedP25GroupSet.Name &&
                           (((P25ConvSetViewModel)item).Scope == true))
                        {
                            check = true;
                            globalName = (promptSet).Name;
                            break;
                        }
                    }
                    // The prompt is shown only off the global page, and only when a reference was
                    // found.
                    if (check == true && (IsGlobalPage == false))
                    {
                        mesResult = RPMMessageBox.Show(globalName + " is mapped in P25 Conventional Frequency Set(s). Deleting " +
                                    globalName + " will change the referred global set as local set. Would you like to continue? ",
                                    "Global/Local?", MessageBoxButton.YesNo);
                        // Any answer other than Yes, such as No or closing the box, returns before
                        // any collection, file or model has been touched.
                        if (mesResult != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }
                }

                // The count is read once before the loop. The break right after Remove is needed,
                // because removal shifts later items down and shrinks the list; without it the
                // loop would skip an item and then index past the end. Entries are matched by
                // Name, not by reference. With duplicate names, only the first one found is
                // removed.
                int length = _setsCollection.Count;
                for (int cnt = 0; cnt < length; cnt++)
                {
                    if (((BaseSetViewModel)_setsCollection[cnt]).Name == ((BaseSetViewModel)obj).Name)
                    {
                        _setsCollection.Remove(_setsCollection[cnt]);
                        break;
                    }
                }
                String radioType = null;

                // Type has already been read through the cast above, so parameter is not null
                // here. If Type matches none of the branches below, only the shared-collection
                // removal, the final disposal and the SetsCount update take effect.
                var parameter = obj as BaseSetViewModel;
                if (parameter.Type == SetType.CONV)
                {
                    var convSet = obj as ConvSetViewModel;
                    // Each conventional channel is deactivated and then disposed directly, not
                    // through the IDisposable check that the other branches use.
                    foreach (ConvChannelViewModel item in convSet.ConvChannels)
                    {
                        item.ViewModelDeactivate();
                        var vm = item;
                        if (vm != null)
                        {
                            vm.Dispose();
                        }
                    }

                    // By default the model removed is the one this view model holds. On the global
                    // page it is swapped for the personality's model of the same name, but only
                    // when the global file existed and was deleted.
                    var currentModel = convSet.CurrentConvSetModel;
                    if (IsGlobalPage)
                    {                       
                        // The file path is the global set folder, a backslash, the set name and a
                        // type-specific extension. For example, a set named Fire maps to Fire.cvx
                        // in that folder. The other branches use .pcx, .dcx, .trx, .pgx, .eigx,
                        // .phx, .icx and .egx.
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + convSet.Name + ".cvx";
                        radioType = convSet.RadioTypeForGS;
                        if(File.Exists(path)== true)
                        {
                            CommonFunctionalities.DeleteFile(path);
                            // The first personality set with a matching name wins. If none
                            // matches, currentModel keeps the view model's own model.
                            foreach (var item in CurrentPersonalityModel.GetSets<ConvSetModel>())
                            {
                                if (item.Name == convSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                        }
                    }
                    // This is the same remove-first-match-by-name loop, applied to the
                    // conventional frequency set list.
                    int sensorClockLength = _convFreqSetsList.Count;
                    for (int cnt = 0; cnt < sensorClockLength; cnt++)
                    {
                        if (_convFreqSetsList[cnt].Name == ((ConvSetViewModel)obj).Name)
                        {
                            _convFreqSetsList.Remove(_convFreqSetsList[cnt]);
                            break;
                        }
                    }
                    // Errors recorded against the model are cleared before the model is removed
                    // from the personality, and both calls get the same model instance chosen
                    // above.
                    CurrentPersonalityModel.RemoveElementModelErrors<ConvSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<ConvSetModel>(currentModel);
                    // The view model is deactivated only after its model has left the personality.
                    convSet.ViewModelDeactivate();

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "Conventional Freq. Set", convSet.Name, "is removed.");
                    // This raises a change notification for the list property, so bindings to it
                    // read the shortened list again.
                    RaisePropertyChanged("ConvFreqSetsList");
                }
                else if (parameter.Type == SetType.P25CONV)
                {
                    var convSet = obj as P25ConvSetViewModel;
                    // From here on, child entries are disposed only if they implement IDisposable.
                    // Deactivation happens either way.
                    foreach (P25ConvChannelViewModel item in convSet.P25ConvChannels)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }

                    // The same model selection used in the conventional branch applies here, with
                    // the .pcx extension.
                    var currentModel = convSet.CurrentP25ConvSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + convSet.Name + ".pcx";
                        radioType = convSet.RadioTypeForGS;
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<P25ConvSetModel>())
                            {
                                if (item.Name == convSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                        }
                    }
                    // The P25 conventional list is searched by name, and only its first match is
                    // removed.
                    int sensorClockLength = _p25ConvSets.Count;
                    for (int cnt = 0; cnt < sensorClockLength; cnt++)
                    {
                        if (((P25ConvSetViewModel)_p25ConvSets[cnt]).Name == ((P25ConvSetViewModel)obj).Name)
                        {
                            _p25ConvSets.Remove(_p25ConvSets[cnt]);
                            break;
                        }
                    }
                    // Errors are cleared first, then the model is removed, and then the view model
                    // is deactivated, in the same order as the conventional branch.
                    CurrentPersonalityModel.RemoveElementModelErrors<P25ConvSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<P25ConvSetModel>(currentModel);
                    convSet.ViewModelDeactivate();

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "P25Conventional Freq. Set", ((P25ConvSetViewModel)obj).Name, "is removed.");
                    // This notifies the P25 conventional set list property so that its bindings
                    // refresh.
                    RaisePropertyChanged("P25ConvSet");
                }
                else if (parameter.Type == SetType.IDEN)
                {
                    var iden = obj as IdenSetViewModel;
                    foreach (IdenElementViewModel item in iden.IdenChannels)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }

                    // IDEN sets follow the same pattern, with the .dcx extension. This branch does
                    // not assign radioType.
                    var currentModel = iden.CurrentIdenSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + iden.Name + ".dcx";
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>())
                            {
                                if (item.Name == iden.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                        }
                    }
                    // The IDEN set list is searched by name, and only its first match is removed.
                    int iDCLength = _idenSets.Count;
                    for (int cnt = 0; cnt < iDCLength; cnt++)
                    {
                        if (((IdenSetViewModel)_idenSets[cnt]).Name == ((IdenSetViewModel)obj).Name)
                        {
                            _idenSets.Remove(_idenSets[cnt]);
                            break;
                        }
                    }
                    CurrentPersonalityModel.RemoveElementModelErrors<DefaultChannelIdenSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<DefaultChannelIdenSetModel>(currentModel);
                    iden.ViewModelDeactivate();
                    // The removed IDEN set view model is published through the event aggregator
                    // after it has been deactivated and its model removed. Any subscribers
                    // therefore see a set that is already gone from the personality.
                    _eventAggregator.Publish(((IdenSetViewModel)obj));

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "IDEN Set", iden.Name, "is removed.");
                    RaisePropertyChanged("IdenSets");
                }
                else if (parameter.Type == SetType.TRUNK)
                {
                    var trunkSet = obj as TrunkSetViewModel;
                    foreach (TrunkChannelViewModel item in trunkSet.TrunkChannels)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }
                    // Trunk sets use the .trx extension and otherwise select their model the same
                    // way as the other branches.
                    var currentModel = trunkSet.CurrentTrunkSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + trunkSet.Name + ".trx";
                        radioType = trunkSet.RadioTypeForGS;
                        if (File.Exists(path) == true)
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                            {
                                if (item.Name == trunkSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                            
                        }
                    }
                    // The trunk set list is searched by name, and only its first match is removed.
                    int trunkSetLength = _TrunkSets.Count;
                    for (int cnt = 0; cnt < trunkSetLength; cnt++)
                    {
                        if (((TrunkSetViewModel)_TrunkSets[cnt]).Name == ((TrunkSetViewModel)obj).Name)
                        {
                            _TrunkSets.Remove(_TrunkSets[cnt]);
                            break;
                        }
                    }

                    CurrentPersonalityModel.RemoveElementModelErrors<TrunkSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<TrunkSetModel>(currentModel);
                    trunkSet.ViewModelDeactivate();
                    // The removed trunk set is published after removal and deactivation, as in the
                    // IDEN branch.
                    _eventAggregator.Publish(((TrunkSetViewModel)obj));

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "Trunk Set", trunkSet.Name, "is removed.");
                    // Both the count property and the list property are notified, so any binding
                    // to either one refreshes.
                    RaisePropertyChanged("TrunkedSetsCount");
                    RaisePropertyChanged("TrunkSets");
                }
                else if (parameter.Type == SetType.P25GROUP)
                {
                    // The values check and mesResult from the prompt at the top of the method are
                    // read again in this branch.
                    var groupSet = obj as P25GroupSet;
                    foreach (P25Group item in groupSet.P25Groups)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }
                    // P25 group sets use the .pgx extension for their global file.
                    var currentModel = groupSet.CurrentP25GroupSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + groupSet.Name + ".pgx";
                        if (File.Exists(path) == true)
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                            {
                                if (item.Name == groupSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                            
                        }
                    }

                    // On the global page there is no prompt: the set is removed as though nothing
                    // referred to it. Off the global page, declining the prompt at the start of
                    // this method returns before anything is changed.
                    if (check == true && (IsGlobalPage == false))
                    {
                        // Reaching this point with a found reference off the global page means the
                        // earlier prompt did not return, so the user answered Yes.
                        if (mesResult == MessageBoxResult.Yes)
                        {
                            // This loop clears Scope on every conventional set that still refers
                            // to this group by name with Scope true, not just the first one found
                            // earlier. Each of those sets then no longer matches the prompt
                            // condition.
                            foreach (var item in _p25ConvSets)
                            {
                                if (groupSet != null && item != null &&
                                    ((P25ConvSetViewModel)item).SelectedP25GroupSet != null
                                    && groupSet.Name == ((P25ConvSetViewModel)item).SelectedP25GroupSet.Name && 
                                   (((P25ConvSetViewModel)item).Scope == true))
                                {
                                    ((P25ConvSetViewModel)item).Scope = false;
                                }
                            }

                            // This path removes the group set from the group list and the
                            // personality, but does not call ValidateIsConvEmerHomeSys as the
                            // other path does.
                            int l = _p25GroupSets.Count;
                            for (int cnt = 0; cnt < l; cnt++)
                            {
                                if (_p25GroupSets[cnt].Name == ((P25GroupSet)obj).Name)
                                {
                                    _p25GroupSets.Remove(_p25GroupSets[cnt]);
                                    break;
                                }
                            }

                            CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(currentModel);
                            CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(currentModel);
                            groupSet.ViewModelDeactivate();
                        }
                    }
                    else
                    {
                        // This path runs on the global page, or when no conventional set refers to
                        // this group with Scope true.
                        int l = _p25GroupSets.Count;
                        for (int cnt = 0; cnt < l; cnt++)
                        {
                            if (_p25GroupSets[cnt].Name == ((P25GroupSet)obj).Name)
                            {
                                _p25GroupSets.Remove(_p25GroupSets[cnt]);
                                break;
                            }
                        }

                        CurrentPersonalityModel.RemoveElementModelErrors<P25GroupSetModel>(currentModel);
                        CurrentPersonalityModel.RemoveSet<P25GroupSetModel>(currentModel);

                        // This call runs on the model after it has been removed from the
                        // personality, so currentModel must not be null here.
                        currentModel.ValidateIsConvEmerHomeSys();

                        groupSet.ViewModelDeactivate();
                    }

                    // This is published on every path through this branch that removes the set.
                    _eventAggregator.Publish(((P25GroupSet)obj));
                    // The log entry uses the group set's Name, read after the set has been
                    // deactivated.
                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "P25Group Set", groupSet.Name, "is removed.");
                }
                else if (parameter.Type == SetType.EAGROUP)
                {
                    var groupSet = obj as EdacsIpGroupSet;
                    foreach (EdacsIpGroup item in groupSet.EdacsIpGroups)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }

                    // EDACS IP group sets use the .eigx extension for their global file.
                    var currentModel = groupSet.CurrentIPEdacsGroupSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + groupSet.Name + ".eigx";
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<EdacsIpGroupSetModel>())
                            {
                                if (item.Name == groupSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                            
                        }
                    }
                    // The EDACS IP group set list is searched by name, and only its first match is
                    // removed.
                    int edacsIpGroupSetsLength = _edacsIpGroupSets.Count;
                    for (int cnt = 0; cnt < edacsIpGroupSetsLength; cnt++)
                    {
                        if (_edacsIpGroupSets[cnt].Name == ((EdacsIpGroupSet)obj).Name)
                        {
                            _edacsIpGroupSets.Remove(_edacsIpGroupSets[cnt]);
                            break;
                        }
                    }

                    CurrentPersonalityModel.RemoveElementModelErrors<EdacsIpGroupSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<EdacsIpGroupSetModel>(currentModel);
                    groupSet.ViewModelDeactivate();
                    // The removed EDACS IP group set is published after its model is gone and it
                    // has been deactivated.
                    _eventAggregator.Publish(((EdacsIpGroupSet)obj));
                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "EdacsIp GroupSet", groupSet.Name, "is removed.");
                }
                else if (parameter.Type == SetType.PHONE)
                {
                    var phoneCall = obj as PhoneCallSet;
                    foreach (PhoneCall item in phoneCall.PhoneCalls)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }
                    // Phone call sets use the .phx extension for their global file.
                    var currentModel = phoneCall.CurrentPCallSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + phoneCall.Name + ".phx";
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<PhoneCallSetModel>())
                            {
                                if (item.Name == phoneCall.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                            
                        }
                    }
                    // Each entry is cast to PhoneCallSet before its Name is compared, so an entry
                    // of another type in this list would throw here.
                    int l = _pPhoneCallSets.Count;
                    for (int cnt = 0; cnt < l; cnt++)
                    {
                        if (((PhoneCallSet)_pPhoneCallSets[cnt]).Name == ((PhoneCallSet)obj).Name)
                        {
                            _pPhoneCallSets.Remove(_pPhoneCallSets[cnt]);
                            break;
                        }
                    }

                    // Errors are cleared before the model is removed, then the set is deactivated.
                    CurrentPersonalityModel.RemoveElementModelErrors<PhoneCallSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<PhoneCallSetModel>(currentModel);
                    phoneCall.ViewModelDeactivate();

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "Phone call Set", phoneCall.Name, "is removed.");
                    RaisePropertyChanged("PhoneCallSet");
                }
                else if (parameter.Type == SetType.ICALL)
                {
                    var iCallSet = obj as IndividualCallSet;
                    foreach (IndividualCall item in iCallSet.IndividualCalls)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }
                    // Individual call sets use the .icx extension for their global file.
                    var currentModel = iCallSet.CurrentICallSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + iCallSet.Name + ".icx";
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                            {
                                if (item.Name == iCallSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                           
                        }
                    }
                    // The individual call set list is searched by name, and only its first match
                    // is removed.
                    int l = _individualCallSets.Count;
                    for (int cnt = 0; cnt < l; cnt++)
                    {
                        if (((IndividualCallSet)_individualCallSets[cnt]).Name == ((IndividualCallSet)obj).Name)
                        {
                            _individualCallSets.Remove(_individualCallSets[cnt]);
                            break;
                        }
                    }

                    // The removal order is the same as in the other branches: errors, then model,
                    // then deactivation.
                    CurrentPersonalityModel.RemoveElementModelErrors<IndividualCallSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<IndividualCallSetModel>(currentModel);
                    iCallSet.ViewModelDeactivate();

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "Individual Set", iCallSet.Name, "is removed.");
                    RaisePropertyChanged("IndividualCallSet");
                }
                else if (parameter.Type == SetType.EGROUP)
                {
                    var groupSet = obj as EDACSGroupSet;
                    foreach (EDACSGroup item in groupSet.EDACSGroups)
                    {
                        item.ViewModelDeactivate();
                        if (item is IDisposable disposable)
                            disposable.Dispose();
                    }

                    // EDACS group sets use the .egx extension for their global file.
                    var currentModel = groupSet.CurrentEdacsGroupSetModel;
                    if (IsGlobalPage)
                    {
                        String path = CommonFunctionalities.DefaultGlobalSetDir + @"\" + groupSet.Name + ".egx";
                        if (File.Exists(path))
                        {
                            CommonFunctionalities.DeleteFile(path);
                            foreach (var item in CurrentPersonalityModel.GetSets<EdacsGroupSetModel>())
                            {
                                if (item.Name == groupSet.Name)
                                {
                                    currentModel = item;
                                    break;
                                }
                            }
                            
                        }
                    }
                    // The EDACS group set list is searched by name, and only its first match is
                    // removed.
                    int l = _eDACSGroupSets.Count;
                    for (int cnt = 0; cnt < l; cnt++)
                    {
                        if (_eDACSGroupSets[cnt].Name == ((EDACSGroupSet)obj).Name)
                        {
                            _eDACSGroupSets.Remove(_eDACSGroupSets[cnt]);
                            break;
                        }
                    }

                    // Errors are cleared first, then the model is removed, and then the view model
                    // is deactivated.
                    CurrentPersonalityModel.RemoveElementModelErrors<EdacsGroupSetModel>(currentModel);
                    CurrentPersonalityModel.RemoveSet<EdacsGroupSetModel>(currentModel);
                    groupSet.ViewModelDeactivate();

                    Logger.Info(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet", "EDACSGroup Set", groupSet.Name, "is removed.");
                }

                // The set itself is disposed last, after every branch has finished using it.
                Object o = obj;
                // The pattern match disposes the set only if its runtime type implements
                // IDisposable.
                if (o is IDisposable d)
                {
                    d.Dispose();
                }
                radioType = "";
                // SetsCount is read after every removal above, so it counts the sets that remain.
                SetsCount = SetCollection.Count;
            }
            catch (Exception e)
            {
                // The message and stack trace are logged under the screen and method name before
                // the exception goes on.
                Logger.Error(Logger.ScreenType.Normal, "BaseSetsViewModel", "RemoveSet()", e.Message, e.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller still sees the failure.
                throw;
            }
            #endregion
        }

        #endregion

        #endregion
    }
}
