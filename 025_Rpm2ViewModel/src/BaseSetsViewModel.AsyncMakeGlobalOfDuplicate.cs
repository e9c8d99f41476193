/*
 * Turns the given sets into global set files, reports name clashes, and removes sets described by
 * a global set file. AsyncMakeGlobalOfDuplicate writes one YAML file per set into
 * CommonFunctionalities.DefaultGlobalSetDir. Each file is named after the set, with an extension
 * chosen by its SetType. Sets whose file already exists are collected, listed together in one
 * message, and then have their Scope cleared. RemoveGlobalSet works the other way: it reads such a
 * file back into a SetModel, attaches it to the current personality, wraps it in the matching view
 * model and passes that to RemoveSet. SecurityKeysChanged only refreshes the IsHidden binding of
 * every set in _setsCollection.
 */
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel: ViewModelBase
    {
        /// <summary>
        /// Each element of modelColl must be a BaseSetViewModel, or the cast in the switch throws
        /// and ends the loop before any clash message is shown. Sets whose type has no case, or an
        /// empty case, are left untouched. An empty collection writes nothing and shows nothing.
        /// </summary>
        public void AsyncMakeGlobalOfDuplicate(ObservableCollection<object> modelColl)
        {
            // Stays null until the first set whose file already exists is found. After the loop,
            // non-null means at least one clash, and only then is the message shown.
            StringBuilder strBuilder = null;
            // Holds the sets skipped because their file exists, so their Scope is cleared only
            // after the message has been shown.
            ObservableCollection<object> scopeSets = new ObservableCollection<object>();
            foreach (var model in modelColl)
            {
                // Type decides both the concrete class to cast to and the file extension. The cast
                // must agree with the runtime class: an element reporting TRUNK that is not a
                // TrunkSetViewModel throws InvalidCastException.
                switch (((BaseSetViewModel)model).Type)
                {
                    case SetType.TRUNK:
                        TrunkSetViewModel tsetViewModel = (TrunkSetViewModel)model;

                        // With no default directory or an unnamed set there is no path to build.
                        // The set is then skipped silently: no file is written, Scope is not
                        // changed and no clash entry is added.
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(tsetViewModel.Name))
                        {
                            // The path is plain concatenation, so a set named Zone1 with directory
                            // D is written to D\Zone1.trx.
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + tsetViewModel.Name + ".trx";

                            // An existing file is never overwritten by this method. The set is
                            // only recorded by name for the message and kept in scopeSets.
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", tsetViewModel.Name));

                                scopeSets.Add(tsetViewModel);

                                // This break leaves the switch, not the foreach. Processing moves
                                // on to the next set, and none of the writing steps below run for
                                // this one.
                                break;
                            }
                            // Scope is raised before serialization and lowered again just below if
                            // GlobalSetYAMLSerialization returns false. After this case, Scope is
                            // true only when the write was reported as successful.
                            tsetViewModel.Scope = true;

                            #region
                            // The trunk case reads the radio type from the set's own
                            // CurrentPersonalityModel. The cast throws if SelectedRadioType holds
                            // an object that is not a string.
                            tsetViewModel.RadioTypeForGS = (string)tsetViewModel.CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                            // Both stamps use the same text form: the culture's short date, two
                            // spaces, then the short time. DateTime.Now is read separately for
                            // each part, so the two stamps can differ if the clock moves on
                            // between reads.
                            tsetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            tsetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            tsetViewModel.TxMaxFreq = tsetViewModel.TxMaxFreq;
                            tsetViewModel.RxMaxFreq = tsetViewModel.RxMaxFreq;
                            tsetViewModel.TxMinFreq = tsetViewModel.TxMinFreq;
                            tsetViewModel.RxMinFreq = tsetViewModel.RxMinFreq;
                            #endregion

                            // A new serializer is created for each set. A false result only resets
                            // Scope; the timestamp and logging steps below still run.
                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(tsetViewModel, fullpath, false))
                                tsetViewModel.Scope = false;

                            // File.GetLastWriteTime does not throw for a missing file, so these
                            // lines run even when nothing was written. The view model and its
                            // underlying CurrentTrunkSetModel both receive the file's time.
                            tsetViewModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            tsetViewModel.CurrentTrunkSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);

                            // This entry is logged after every attempt, whatever the serializer
                            // returned.
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        tsetViewModel.Name
                                });
                        }
                        break;


                    // Same steps as the trunk case, with extension .cvx and CurrentConvSetModel.
                    // Unlike the trunk case, the radio type comes from this view model's
                    // CurrentPersonalityModel rather than the set's own.
                    case SetType.CONV:
                        ConvSetViewModel convViewModel = (ConvSetViewModel)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(convViewModel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + convViewModel.Name + ".cvx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", convViewModel.Name));

                                scopeSets.Add(convViewModel);

                                break;
                            }
                            convViewModel.Scope = true;

                            #region

                            convViewModel.RadioTypeForGS = (string)CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                            convViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            convViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            convViewModel.TxMaxFreq = convViewModel.TxMaxFreq;
                            convViewModel.RxMaxFreq = convViewModel.RxMaxFreq;
                            convViewModel.TxMinFreq = convViewModel.TxMinFreq;
                            convViewModel.RxMinFreq = convViewModel.RxMinFreq;

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(convViewModel, fullpath, false))
                                convViewModel.Scope = false;

                            convViewModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            convViewModel.CurrentConvSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        convViewModel.Name
                                });
                        }
                        break;

                    // EGROUP, PHONE, ICALL, P25GROUP, EAGROUP and IDEN all follow the trunk steps.
                    // They always store the radio type as All and skip the frequency assignments.
                    // Only their extensions (.egx, .phx, .icx, .pgx, .eigx, .dcx) and the inner
                    // model that gets GsFileDateTime differ.
                    case SetType.EGROUP:
                        EDACSGroupSet edacsgroupsetmodel = (EDACSGroupSet)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsgroupsetmodel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsgroupsetmodel.Name + ".egx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", edacsgroupsetmodel.Name));

                                scopeSets.Add(edacsgroupsetmodel);

                                break;
                            }
                            edacsgroupsetmodel.Scope = true;

                            #region

                            edacsgroupsetmodel.RadioTypeForGS = "All";
                            edacsgroupsetmodel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            edacsgroupsetmodel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(edacsgroupsetmodel, fullpath, false))
                                edacsgroupsetmodel.Scope = false;

                            edacsgroupsetmodel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            edacsgroupsetmodel.CurrentEdacsGroupSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        edacsgroupsetmodel.Name
                                });
                        }
                        break;

                    case SetType.PHONE:

                        PhoneCallSet  pcsetmodel = (PhoneCallSet)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(pcsetmodel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + pcsetmodel.Name + ".phx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", pcsetmodel.Name));

                                scopeSets.Add(pcsetmodel);

                                break;
                            }
                            pcsetmodel.Scope = true;

                            #region

                            pcsetmodel.RadioTypeForGS = "All";
                            pcsetmodel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            pcsetmodel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(pcsetmodel, fullpath, false))
                                pcsetmodel.Scope = false;

                            pcsetmodel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            pcsetmodel.CurrentPCallSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        pcsetmodel.Name
                                });
                        }
                        break;
                    case SetType.ICALL:
                        IndividualCallSet icallsetmodel = (IndividualCallSet)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(icallsetmodel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + icallsetmodel.Name + ".icx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", icallsetmodel.Name));

                                scopeSets.Add(icallsetmodel);

                                break;
                            }
                            icallsetmodel.Scope = true;

                            #region

                            icallsetmodel.RadioTypeForGS = "All";
                            icallsetmodel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            icallsetmodel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(icallsetmodel, fullpath, false))
                                icallsetmodel.Scope = false;

                            icallsetmodel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            icallsetmodel.CurrentICallSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                        {   "MakeGlobalOfDuplicate()",
                                                "Created Global Set: ",
                                                icallsetmodel.Name
                                        });
                        }
                        break;
                    // AnalogAndTone and DirectMode here, and IMBESetting below, have no global
                    // file format in this method. They produce neither a file nor a clash entry.
                    case SetType.AnalogAndTone:
                        break;
                    case SetType.DirectMode:
                        break;
                    // Mirrors the CONV case: extension .pcx, radio type from this view model's
                    // personality, and CurrentP25ConvSetModel gets the file time.
                    case SetType.P25CONV:
                        P25ConvSetViewModel p25convsetViewModel = (P25ConvSetViewModel)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25convsetViewModel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25convsetViewModel.Name + ".pcx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", p25convsetViewModel.Name));

                                scopeSets.Add(p25convsetViewModel);

                                break;
                            }
                            p25convsetViewModel.Scope = true;

                            #region
                            p25convsetViewModel.RadioTypeForGS = (string)CurrentPersonalityModel.PersonalitySynopsisModel.SelectedRadioType;
                            p25convsetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            p25convsetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            p25convsetViewModel.TxMaxFreq = p25convsetViewModel.TxMaxFreq;
                            p25convsetViewModel.RxMaxFreq = p25convsetViewModel.RxMaxFreq;
                            p25convsetViewModel.TxMinFreq = p25convsetViewModel.TxMinFreq;
                            p25convsetViewModel.RxMinFreq = p25convsetViewModel.RxMinFreq;
                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(p25convsetViewModel, fullpath, false))
                                p25convsetViewModel.Scope = false;

                            p25convsetViewModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            p25convsetViewModel.CurrentP25ConvSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        p25convsetViewModel.Name
                                });
                        }
                        break;
                    case SetType.P25GROUP:
                        P25GroupSet p25GroupSetModel = (P25GroupSet)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(p25GroupSetModel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + p25GroupSetModel.Name + ".pgx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", p25GroupSetModel.Name));

                                scopeSets.Add(p25GroupSetModel);

                                break;
                            }
                            p25GroupSetModel.Scope = true;

                            #region

                            p25GroupSetModel.RadioTypeForGS = "All";
                            p25GroupSetModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            p25GroupSetModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(p25GroupSetModel, fullpath, false))
                                p25GroupSetModel.Scope = false;

                            p25GroupSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            p25GroupSetModel.CurrentP25GroupSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                        {   "MakeGlobalOfDuplicate()",
                                                "Created Global Set: ",
                                                p25GroupSetModel.Name
                                        });
                        }
                        break;
                    case SetType.EAGROUP:
                        EdacsIpGroupSet edacsIpgroupsetmodel = (EdacsIpGroupSet)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(edacsIpgroupsetmodel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + edacsIpgroupsetmodel.Name + ".eigx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", edacsIpgroupsetmodel.Name));

                                scopeSets.Add(edacsIpgroupsetmodel);

                                break;
                            }
                            edacsIpgroupsetmodel.Scope = true;

                            #region

                            edacsIpgroupsetmodel.RadioTypeForGS = "All";
                            edacsIpgroupsetmodel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            edacsIpgroupsetmodel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(edacsIpgroupsetmodel, fullpath, false))
                                edacsIpgroupsetmodel.Scope = false;

                            edacsIpgroupsetmodel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            edacsIpgroupsetmodel.CurrentIPEdacsGroupSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobalOfDuplicate()",
                                        "Created Global Set: ",
                                        edacsIpgroupsetmodel.Name
                                });
                        }
                        break;
                    case SetType.IMBESetting:
                        break;
                    case SetType.IDEN:
                        IdenSetViewModel idensetViewModel = (IdenSetViewModel)model;
                        if (!string.IsNullOrEmpty(CommonFunctionalities.DefaultGlobalSetDir) && !string.IsNullOrEmpty(idensetViewModel.Name))
                        {
                            string fullpath = CommonFunctionalities.DefaultGlobalSetDir + "\\" + idensetViewModel.Name + ".dcx";
                            if (File.Exists(fullpath))
                            {
                                if (strBuilder == null)
                                {
                                    strBuilder = new StringBuilder();
                                }
                                strBuilder.AppendLine(string.Format("\nSet Name - {0}", idensetViewModel.Name));

                                scopeSets.Add(idensetViewModel);

                                break;
                            }
                            idensetViewModel.Scope = true;

                            #region

                            idensetViewModel.RadioTypeForGS = "All";
                            idensetViewModel.CreatedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();
                            idensetViewModel.ModifiedDate = DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString();

                            #endregion

                            if (!new YAMLPersSerializer().GlobalSetYAMLSerialization(idensetViewModel, fullpath, false))
                                idensetViewModel.Scope = false;

                            idensetViewModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            idensetViewModel.CurrentIdenSetModel.GsFileDateTime = File.GetLastWriteTime(fullpath);
                            Logger.Info(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                                {   "MakeGlobal()",
                                        "Created Global Set: ",
                                        idensetViewModel.Name
                                });
                        }
                        break;
                }
            }

            // The header is inserted only now, so it sits above every name. With clashes A and B,
            // the text is the translated header and a line break, then a blank line and Set Name -
            // A, then a blank line and Set Name - B. The blank lines appear because each entry
            // starts with \n and AppendLine ends it with a new line.
            if (strBuilder != null)
            {
                strBuilder.Insert(0, $"{"GlobalSetAlreadyExist".Translate()}\n");
                // The same text shown in the box is also kept in DuplicatedSetNamesMsg.
                DuplicatedSetNamesMsg = strBuilder.ToString();

                RPMMessageBox.Show(strBuilder.ToString(), "Global Set", MessageBoxButton.OK);

                // Each clashing set has its Scope forced to false, whatever it was before the
                // call. The empty cases in this switch can never match, since those types are
                // never added to scopeSets.
                foreach (var item in scopeSets)
                {
                    switch (((BaseSetViewModel)item).Type)
                    {
                        case SetType.TRUNK:
                            ((TrunkSetViewModel)item).Scope = false;
                            break;
                        case SetType.CONV:
                            ((ConvSetViewModel)item).Scope = false;
                            break;
                        case SetType.EGROUP:
                            ((EDACSGroupSet)item).Scope = false;
                            break;
                        case SetType.PHONE:
                            ((PhoneCallSet)item).Scope = false;
                            break;
                        case SetType.ICALL:
                            ((IndividualCallSet)item).Scope = false;
                            break;
                        case SetType.AnalogAndTone:
                            break;
                        case SetType.DirectMode:
                            break;
                        case SetType.P25CONV:
                            ((P25ConvSetViewModel)item).Scope = false;
                            break;
                        case SetType.P25GROUP:
                            ((P25GroupSet)item).Scope = false;
                            break;
                        case SetType.EAGROUP:
                            ((EdacsIpGroupSet)item).Scope = false;
                            break;
                        case SetType.IMBESetting:
                            break;
                        case SetType.IDEN:
                            ((IdenSetViewModel)item).Scope = false;
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Event handler that raises a change notification for IsHidden on every set in
        /// _setsCollection, so bound views read the property again. The sender and event arguments
        /// are ignored.
        /// </summary>
        public void SecurityKeysChanged(object sender, EventArgs e)
        {
            // Any exception is swallowed, including an InvalidCastException for an element that is
            // not a BaseSetViewModel. The sets after the failing one are then not notified.
            try
            {

                foreach (var model in _setsCollection)
                {
                    ((BaseSetViewModel)model).NotifyOfPropertyChange("IsHidden");

                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Reads a global set file and hands a freshly built view model of the stored type to
        /// RemoveSet; the file itself is not deleted here. A missing file, an unlisted extension, a
        /// result that is not a SetModel or an unknown Type all do nothing. Any exception is logged
        /// and rethrown.
        /// </summary>
        public void RemoveGlobalSet(string fullPath)
        {
            try
            {
                if (File.Exists(fullPath))
                {
                    // These nine extensions are the ones AsyncMakeGlobalOfDuplicate writes. The
                    // check only decides whether to go on; the view model type chosen below comes
                    // from the deserialized model's Type, not from the extension.
                    List<string> extensions = new List<string>();
                    extensions.Add(".cvx");
                    extensions.Add(".trx");
                    extensions.Add(".icx");
                    extensions.Add(".pcx");
                    extensions.Add(".dcx");
                    extensions.Add(".pgx");
                    extensions.Add(".phx");
                    extensions.Add(".eigx");
                    extensions.Add(".egx");
                    // Lower-cased so that, for example, Zone1.TRX still matches .trx.
                    string fileExtenstion = Path.GetExtension(Path.GetFileName(fullPath)).ToLower();

                    string extensionLoaded;
                    if (extensions.Contains(fileExtenstion))
                    {
                        FileInfo fileInfo = new FileInfo(fullPath);
                        // extensionLoaded holds the file name without its extension, upper-cased.
                        // For example, ...\zone1.trx gives ZONE1, and that value replaces whatever
                        // Name the file contained.
                        extensionLoaded = Path.GetFileNameWithoutExtension(Path.GetFileName(fullPath)).ToUpper();
                        // Anything returned that is not a SetModel, including null, skips the
                        // rest, because is yields false for those.
                        var modelDll = new YAMLPersSerializer().GlobalSetYAMLDeSerialization(fullPath);

                        if (modelDll is SetModel)
                        {
                            (modelDll as SetModel).Name = extensionLoaded;
                            var mm = modelDll as SetModel;
                            // The loaded model is attached to this view model's
                            // CurrentPersonalityModel before any view model is built. Every
                            // channel or group in it also gets its ParentModel and personality
                            // set.
                            mm.CurrentPersonalityModel = this.CurrentPersonalityModel;
                            mm.IsEventsAttached = true;
                            foreach (var item in mm.ListOfChannelOrGroup)
                            {
                                item.ParentModel = mm;
                                item.CurrentPersonalityModel = mm.CurrentPersonalityModel;
                            }
                            // One branch per set type that has a global file. Each wraps mm in a
                            // new view model, so RemoveSet receives a new object rather than one
                            // taken from the collection. Which existing set that affects is
                            // decided inside RemoveSet. Any other Type value does nothing.
                            if (mm.Type == ModelSetType.TRUNK)
                            {
                                var tsetViewModel = new TrunkSetViewModel(mm);
                                RemoveSet(tsetViewModel);
                            }
                            else if (mm.Type == ModelSetType.CONV)
                            {
                                var convViewModel = new ConvSetViewModel(mm);
                                RemoveSet(convViewModel);
                            }
                            else if (mm.Type == ModelSetType.P25GROUP)
                            {
                                var p25GroupSetModel = new P25GroupSet(mm);
                                RemoveSet(p25GroupSetModel);
                            }
                            else if (mm.Type == ModelSetType.EAGROUP)
                            {
                                var edacsIpgroupsetmodel = new EdacsIpGroupSet(mm);
                                RemoveSet(edacsIpgroupsetmodel);
                            }
                            else if (mm.Type == ModelSetType.ICALL)
                            {
                                var icallsetmodel = new IndividualCallSet(mm);
                                RemoveSet(icallsetmodel);
                            }
                            else if (mm.Type == ModelSetType.P25CONV)
                            {
                                var p25convsetViewModel = new P25ConvSetViewModel(mm);
                                RemoveSet(p25convsetViewModel);
                            }
                            else if (mm.Type == ModelSetType.PHONE)
                            {
                                var pcsetmodel = new PhoneCallSet(mm);
                                RemoveSet(pcsetmodel);
                            }
                            else if (mm.Type == ModelSetType.IDEN)
                            {
                                var idensetViewModel = new IdenSetViewModel(mm);
                                RemoveSet(idensetViewModel);

                            }
                            else if (mm.Type == ModelSetType.EGROUP)
                            {
                                var edacsgroupsetmodel = new EDACSGroupSet(mm);
                                RemoveSet(edacsgroupsetmodel);
                            }

                        }

                    }
                }
            }

            catch (Exception ex)
            {

                Logger.Error(Logger.ScreenType.PersonalityScreen, "BaseSetsViewModel", new object[]
                   {   "RemoveGlobalSet()",
                                ex.Message,
                                ex.StackTrace
                   });
                // The bare throw keeps the original stack trace, so the caller still sees the
                // failure after the message and trace have been logged.
                throw;
            }

        }
    }
}
