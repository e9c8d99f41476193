/*
 * Promotes one set to a global set by saving it as a YAML file in the default global set
 * directory, under the set's name and an extension chosen by its SetType. For each handled type
 * the set is marked global, given a radio type and created/modified stamps, and then serialized.
 * If the save fails, the global mark is cleared again; if it succeeds, the file's last write time
 * and path are recorded on the set model. Most types then rerun business rules on the set model
 * and on each child after re-linking the child to its parent model and to this view model's
 * personality. A progress bar spans the whole call, and errors are logged and rethrown.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        /// <summary>
        /// obj must be the view model whose class matches setType, because each case casts it
        /// directly; a mismatch throws InvalidCastException, which is logged and rethrown.
        /// MPT1327Trunking, DMRTrunking, DMRConv, P25Trunking, LTRTrunking and any unlisted value
        /// fall through without writing a file or changing the set.
        /// </summary>
        public void MakeGlobalSet(object obj, SetType setType)
        {
            // The outer try exists only so its finally stops the progress bar, whether the inner
            // block returns normally or rethrows.
            try
            {
                try
                {
                    // The progress bar is shown before any cast or file work. That way the
                    // matching StopProgressbar in the finally block pairs with it on every path,
                    // including the no-op cases.
                    RPM2_Utilities.ProgressBar.ShowProgressBar("Making Set(s) Global");
                    switch (setType)
                    {
                        // Trunk sets take their radio type from their own personality, save to a
                        // .trx file, and then rerun rules on the set and each trunk channel.
                        case SetType.TRUNK:
                            {
                                TrunkSetViewModel trunkSet = (TrunkSetViewModel)obj;
                                // The path is the global set directory, a backslash, the set name
                                // and the extension. A set named Fleet becomes
                                // DefaultGlobalSetDir\Fleet.trx. The name is inserted exactly as
                                // it stands.
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + trunkSet.Name + ".trx";
                                // Scope is set true before the save so the set is already marked
                                // global when it is serialized. The failure branch below sets it
                                // back to false.
                                trunkSet.Scope = true;
                                // The radio type comes from the set's own personality synopsis.
                                // The cast to string throws if SelectedRadioType holds a
                                // non-string value; a null stays null.
                                trunkSet.RadioTypeForGS = (string)trunkSet.CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                                // The stamp is the short date, two spaces, then the short time,
                                // formatted by the current culture. Created and modified receive
                                // the same style of value because the set is being written as a
                                // new global file.
                                trunkSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                trunkSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                // Assigning each frequency to itself runs that property's setter
                                // with the value it already holds, before the set is serialized.
                                trunkSet.TxMaxFreq = trunkSet.TxMaxFreq;
                                trunkSet.RxMaxFreq = trunkSet.RxMaxFreq;
                                trunkSet.TxMinFreq = trunkSet.TxMinFreq;
                                trunkSet.RxMinFreq = trunkSet.RxMinFreq;
                                // The serializer reports success as a bool. The method relies only
                                // on that result, not on an exception, to choose between reverting
                                // Scope and recording file details.
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(trunkSet, path, false);

                                // If the save fails, only Scope is reverted. The radio type and
                                // date stamps set above stay on the view model.
                                if (saveResult == false)
                                    trunkSet.Scope = false;
                                else
                                {
                                    // The timestamp is read back from the file on disk rather than
                                    // taken from DateTime.Now, so it matches what the file system
                                    // reports for the saved file. It is stored on both the view
                                    // model and its set model.
                                    trunkSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    trunkSet.CurrentTrunkSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    // GlobalFilePath is set only after a successful save, so a
                                    // model with no path has not been written as a global set by
                                    // this method.
                                    trunkSet.CurrentTrunkSetModel.GlobalFilePath = path;
                                }
                                // Rules run on the set model whether or not the save succeeded.
                                trunkSet.CurrentTrunkSetModel.RunBusinessRule();
                                // Each child is re-linked to the set model before its own rules
                                // run, so child rules see the current parent. The cast throws if a
                                // child is not a TrunkChannelModel.
                                foreach (ChildDataElementModel child in trunkSet.CurrentTrunkSetModel.ListOfChannelOrGroup)
                                {
                                    ((TrunkChannelModel)child).ParentModel = trunkSet.CurrentTrunkSetModel;
                                    // Children get this view model's CurrentPersonalityModel, not
                                    // the personality of trunkSet that supplied the radio type
                                    // above.
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((TrunkChannelModel)child).RunBusinessRule();
                                }
                            }
                            // Each handled case ends with break, so only one set type is processed
                            // per call.
                            break;
                        // Conventional sets follow the trunk steps: own radio type, frequency
                        // setters, a .cvx file, then rules on the set and each conventional
                        // channel.
                        case SetType.CONV:
                            {
                                ConvSetViewModel convSet = (ConvSetViewModel)obj;
                                // For example, a set named Site1 is saved as
                                // DefaultGlobalSetDir\Site1.cvx.
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + convSet.Name + ".cvx";
                                convSet.Scope = true;
                                convSet.RadioTypeForGS = (string)convSet.CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                                convSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                convSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                convSet.TxMaxFreq = convSet.TxMaxFreq;
                                convSet.RxMaxFreq = convSet.RxMaxFreq;
                                convSet.TxMinFreq = convSet.TxMinFreq;
                                convSet.RxMinFreq = convSet.RxMinFreq;
                                // The same bool result rule applies: false clears Scope; true
                                // records the write time and the path.
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(convSet, path, false);
                                if (saveResult == false)
                                    convSet.Scope = false;
                                else
                                {
                                    convSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    convSet.CurrentConvSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    convSet.CurrentConvSetModel.GlobalFilePath = path;
                                }
                                // Rules rerun after the save attempt, and the children below are
                                // re-linked to this view model's personality.
                                convSet.CurrentConvSetModel.RunBusinessRule();
                                foreach (ChildDataElementModel child in convSet.CurrentConvSetModel.ListOfChannelOrGroup)
                                {
                                    ((ConvChannelModel)child).ParentModel = convSet.CurrentConvSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((ConvChannelModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // EDACS group sets use the fixed radio type "All" and have no frequency
                        // properties to touch. They are saved as .egx.
                        case SetType.EGROUP:
                            {
                                EDACSGroupSet edacsGrpSet = (EDACSGroupSet)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsGrpSet.Name + ".egx";
                                edacsGrpSet.Scope = true;
                                // "All" replaces a personality lookup, so this case does not read
                                // the set's CurrentPersonalityModel.
                                edacsGrpSet.RadioTypeForGS = "All";
                                edacsGrpSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                edacsGrpSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(edacsGrpSet, path, false);
                                if (saveResult == false)
                                    edacsGrpSet.Scope = false;
                                else
                                {
                                    edacsGrpSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    edacsGrpSet.CurrentEdacsGroupSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    edacsGrpSet.CurrentEdacsGroupSetModel.GlobalFilePath = path;
                                }

                                // Rules rerun on the group set model and then on each group after
                                // it is re-linked.
                                edacsGrpSet.CurrentEdacsGroupSetModel.RunBusinessRule();
                                foreach (ChildDataElementModel child in edacsGrpSet.CurrentEdacsGroupSetModel.ListOfChannelOrGroup)
                                {
                                    ((EdacsGroupModel)child).ParentModel = edacsGrpSet.CurrentEdacsGroupSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((EdacsGroupModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // Phone call sets mirror the EDACS group steps with a .phx extension and
                        // PhoneCallModel children.
                        case SetType.PHONE:
                            {
                                PhoneCallSet phoneCallSet = (PhoneCallSet)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + phoneCallSet.Name + ".phx";
                                phoneCallSet.Scope = true;
                                phoneCallSet.RadioTypeForGS = "All";
                                phoneCallSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                phoneCallSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(phoneCallSet, path, false);
                                if (saveResult == false)
                                    phoneCallSet.Scope = false;
                                else
                                {
                                    phoneCallSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    phoneCallSet.CurrentPCallSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    phoneCallSet.CurrentPCallSetModel.GlobalFilePath = path;
                                }
                                // Rules on the set model run before the children are re-linked and
                                // checked.
                                phoneCallSet.CurrentPCallSetModel.RunBusinessRule();

                                foreach (ChildDataElementModel child in phoneCallSet.CurrentPCallSetModel.ListOfChannelOrGroup)
                                {
                                    ((PhoneCallModel)child).ParentModel = phoneCallSet.CurrentPCallSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((PhoneCallModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // Individual call sets clear each call's P25 WAN selection before the
                        // save. As a result, the written file carries no WAN reference.
                        case SetType.ICALL:
                            {
                                IndividualCallSet indivSet = (IndividualCallSet)obj;
                                // Clears the P25 WAN reference of every individual call in the set
                                if (indivSet != null && indivSet.CurrentICallSetModel != null && indivSet.CurrentICallSetModel.ListOfChannelOrGroup != null)
                                {
                                    // This first pass also sets each call's parent and
                                    // personality, so the cleared state is in place on every call
                                    // before serialization.
                                    foreach (ChildDataElementModel child in indivSet.CurrentICallSetModel.ListOfChannelOrGroup)
                                    {
                                        IndividualCallModel iCall = child as IndividualCallModel;
                                        iCall.ParentModel = indivSet.CurrentICallSetModel;
                                        iCall.CurrentPersonalityModel = CurrentPersonalityModel;
                                        // Setting SelectedP25Wan to null happens before the save
                                        // and is not restored afterwards, whatever the save
                                        // result.
                                        iCall.SelectedP25Wan = null;
                                    }
                                }
                                // The file is saved with the .icx extension under the set's name.
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + indivSet.Name + ".icx";
                                indivSet.Scope = true;
                                indivSet.RadioTypeForGS = "All";
                                indivSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                indivSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(indivSet, path, false);
                                if (saveResult == false)
                                    indivSet.Scope = false;
                                else
                                {
                                    indivSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    indivSet.CurrentICallSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    indivSet.CurrentICallSetModel.GlobalFilePath = path;
                                }
                                // Rules run on the set model after the WAN references have been
                                // cleared, and then again per call in the loop below.
                                indivSet.CurrentICallSetModel.RunBusinessRule();

                                // The second pass repeats the parent and personality links and
                                // then runs each call's rules.
                                foreach (ChildDataElementModel child in indivSet.CurrentICallSetModel.ListOfChannelOrGroup)
                                {
                                    ((IndividualCallModel)child).ParentModel = indivSet.CurrentICallSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((IndividualCallModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // These set types have no handling here. They leave the set unchanged and
                        // write no file, though the progress bar still opens and closes.
                        case SetType.MPT1327Trunking:
                            break;
                        case SetType.DMRTrunking:
                            break;
                        case SetType.DMRConv:
                            break;
                        case SetType.P25Trunking:
                            break;
                        // P25 conventional sets use their own radio type and the frequency
                        // setters, and they save to .pcx. Unlike trunk and conventional sets, they
                        // do not rerun business rules afterwards.
                        case SetType.P25CONV:
                            {
                                P25ConvSetViewModel p25convSet = (P25ConvSetViewModel)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25convSet.Name + ".pcx";
                                p25convSet.Scope = true;
                                // As in the trunk case, the cast to string throws if the
                                // personality's selected radio type is not a string.
                                p25convSet.RadioTypeForGS = (string)p25convSet.CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                                p25convSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                p25convSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                p25convSet.TxMaxFreq = p25convSet.TxMaxFreq;
                                p25convSet.RxMaxFreq = p25convSet.RxMaxFreq;
                                p25convSet.TxMinFreq = p25convSet.TxMinFreq;
                                p25convSet.RxMinFreq = p25convSet.RxMinFreq;
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(p25convSet, path, false);
                                if (saveResult == false)
                                    p25convSet.Scope = false;
                                else
                                {
                                    p25convSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    p25convSet.CurrentP25ConvSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    // After the path is recorded, this case ends without rule or
                                    // child processing.
                                    p25convSet.CurrentP25ConvSetModel.GlobalFilePath = path;
                                }
                            }
                            break;
                        // P25 group sets use "All" as the radio type and save to .pgx. They then
                        // rerun rules on the set and on each P25GroupModel child.
                        case SetType.P25GROUP:
                            {
                                P25GroupSet p25GrpSet = (P25GroupSet)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25GrpSet.Name + ".pgx";
                                p25GrpSet.Scope = true;
                                p25GrpSet.RadioTypeForGS = "All";
                                p25GrpSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                p25GrpSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(p25GrpSet, path, false);
                                if (saveResult == false)
                                    p25GrpSet.Scope = false;
                                else
                                {
                                    p25GrpSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    p25GrpSet.CurrentP25GroupSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    p25GrpSet.CurrentP25GroupSetModel.GlobalFilePath = path;
                                }
                                // Rules run regardless of save success, as in the other group
                                // cases.
                                p25GrpSet.CurrentP25GroupSetModel.RunBusinessRule();
                                foreach (ChildDataElementModel child in p25GrpSet.CurrentP25GroupSetModel.ListOfChannelOrGroup)
                                {
                                    ((P25GroupModel)child).ParentModel = p25GrpSet.CurrentP25GroupSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((P25GroupModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // EDACS IP group sets save with the four-letter .eigx extension. Otherwise
                        // they follow the EDACS group steps, with EdacsIpGroupModel children.
                        case SetType.EAGROUP:
                            {
                                EdacsIpGroupSet edacsIPGrpSet = (EdacsIpGroupSet)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsIPGrpSet.Name + ".eigx";
                                edacsIPGrpSet.Scope = true;
                                edacsIPGrpSet.RadioTypeForGS = "All";
                                edacsIPGrpSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                edacsIPGrpSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(edacsIPGrpSet, path, false);
                                if (saveResult == false)
                                    edacsIPGrpSet.Scope = false;
                                else
                                {
                                    edacsIPGrpSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    edacsIPGrpSet.CurrentIPEdacsGroupSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    edacsIPGrpSet.CurrentIPEdacsGroupSetModel.GlobalFilePath = path;
                                }
                                // The set model named CurrentIPEdacsGroupSetModel is the one given
                                // the path and timestamp above and the one checked here.
                                edacsIPGrpSet.CurrentIPEdacsGroupSetModel.RunBusinessRule();
                                foreach (ChildDataElementModel child in edacsIPGrpSet.CurrentIPEdacsGroupSetModel.ListOfChannelOrGroup)
                                {
                                    ((EdacsIpGroupModel)child).ParentModel = edacsIPGrpSet.CurrentIPEdacsGroupSetModel;
                                    child.CurrentPersonalityModel = CurrentPersonalityModel;
                                    ((EdacsIpGroupModel)child).RunBusinessRule();
                                }
                            }
                            break;
                        // LTR trunking is another type with no handling in this method.
                        case SetType.LTRTrunking:
                            break;
                        // IDEN sets use "All", save to .dcx, and stop after recording the file
                        // details, with no rule processing.
                        case SetType.IDEN:
                            {
                                IdenSetViewModel idenSet = (IdenSetViewModel)obj;
                                string path = CommonFunctionalities.DefaultGlobalSetDir + "\\" + idenSet.Name + ".dcx";
                                idenSet.Scope = true;
                                idenSet.RadioTypeForGS = "All";
                                idenSet.CreatedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                idenSet.ModifiedDate = (DateTime.Now).ToShortDateString() + "  " + (DateTime.Now).ToShortTimeString();
                                var saveResult = new YAMLPersSerializer().GlobalSetYAMLSerialization(idenSet, path, false);
                                if (saveResult == false)
                                    idenSet.Scope = false;
                                else
                                {
                                    idenSet.GsFileDateTime = File.GetLastWriteTime(path);
                                    idenSet.CurrentIdenSetModel.GsFileDateTime =
                                        File.GetLastWriteTime(path);
                                    idenSet.CurrentIdenSetModel.GlobalFilePath = path;
                                }
                            }
                            break;
                        // Any other SetType value is ignored in the same way as the explicit no-op
                        // cases.
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The log entry keeps both the message and the stack trace. The bare throw
                    // then passes the same exception, with its stack trace intact, on to the
                    // caller.
                    Logger.Error(Logger.ScreenType.Others, "BaseSetsViewModel", "MakeGlobalSet()", ex.Message, ex.StackTrace);
                    throw;
                }
            }
            finally
            {
                // Stopping the bar here covers normal completion, the no-op cases, and the
                // rethrown exception.
                RPM2_Utilities.ProgressBar.StopProgressbar();
            }
        }
    }
}
