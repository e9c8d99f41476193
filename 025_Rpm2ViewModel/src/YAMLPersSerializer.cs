/*
 * Reads and writes personality and global-set files as YAML. Each payload is serialized to a YAML
 * string and turned into bytes by BinaryStringConvertions. The bytes are gzip-compressed with the
 * gzip header removed, base64-encoded and stored in a CreateYaml wrapper, which is itself
 * serialized to the file; loading reverses these steps and decodes the inner text as UTF-16. A
 * personality file is read in one of two layouts: one persData blob holding a whole
 * PersonalityViewModel, or per-collection lists of blobs (systems, sets, zones, options, lists,
 * synopsis) that are added into the caller's model. Loading relies on shared static state:
 * PersonalityDistributor._currentPersModel is replaced before inner YAML is parsed, and
 * GlobalModelBase.LoadingGlobal stays raised while a global set loads.
 */
using System.Yaml.Serialization;
using RPM2_ViewModel;
using RPM2_Model;
using System.Collections.Generic;
using RPM2_Utilities;
using System.Windows;
using System.IO;
using System;
using Caliburn.Micro;
using System.Linq;
using System.Diagnostics;
using System.Text;
using ProtoErrorsList = System.Collections.Generic.List<System.Tuple<string, string, string>>; //ErrorDetailsList - Tuple contains (Error, Level, artefactPath)


namespace RPM2_ViewModel
{
    /// <summary>
    /// Holds no instance state; every method builds its own YamlSerializer, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class YAMLPersSerializer
    {      
        #region Constructor
        public YAMLPersSerializer() { }
        #endregion

        #region Public Method
        public static PersonalityViewModel _currentPersViewModel;

        /// <summary>
        /// Reads the outer CreateYaml and picks a layout from it, then locks the file and returns
        /// the model it was given, now filled in. Both layouts change the passed model in place, so
        /// after a failure the caller's model may already hold part of the file. Any exception is
        /// shown to the user, logged, and turned into a null return.
        /// </summary>
        public PersonalityModel YAMLDeSerialization(String _persFileName, PersonalityModel model)
        {
            PersonalityModel persModel;
            PersonalityModel returnModel = model;
            try
            {
                YamlSerializer _yamlSerializer = new YamlSerializer();
                DateTime _startTime = DateTime.Now;

                DateTime _deSerializationStart = _startTime;
                int _objectCount = 0;

                // DeserializeFromFile returns an array and only element 0 is used; if that element
                // is not a CreateYaml, the cast throws InvalidCastException and control goes to
                // the catch below.
                CreateYaml _restoredPers = (CreateYaml)_yamlSerializer.DeserializeFromFile(_persFileName, new Type[] { })[0];
                // A non-null persData is the single-blob layout that YAMLSerialization writes;
                // otherwise the separate per-collection lists are read.
                if (_restoredPers.persData != null)
                {
                    persModel = YAMLViewModelPersDeSerialization(_restoredPers, model);
                }
                else
                {
                    persModel = YAMLModelDeSerialization(_restoredPers, model);
                }
                returnModel = persModel;

                // The lock is only taken after parsing succeeds, so a file that fails to load is
                // left unlocked.
                FileAccessRights.LockFile(_persFileName);
                Console.WriteLine(persModel.Name);

                DateTime _endTime = DateTime.Now;
                DateTime _deserializationend = _endTime;

                Console.WriteLine(((int)FindMilliSeconds(_startTime, _endTime)) + " milli seconds time taken for de-serialize a " + 0+ " Bytes");
                return persModel;

            }
            catch (Exception exception)
            {
                Console.WriteLine("Caught Exception in YAML De-serialization!!!" + exception.Source);

                // The progress bar is stopped before the modal box opens. The log entry then keeps
                // the inner exception and stack trace that the user never sees.
                ProgressBar.StopProgressbar();
                RPMMessageBox.Show("Invalid file format", "Radio Personality Manager 2", MessageBoxButton.OK);
                String exceptionMessage = "Error in YAMLDeSerialization\n" + exception.Message + "\nInner Exception :\n" + exception.InnerException + "\nStack Trace : \n" + exception.StackTrace;
                Logger.Log(RPMLogType.Error, GetType().FullName, exceptionMessage);
            }
            // Reached only through the catch, so callers must treat null as a failed load.
            return null;
        }

        /// <summary>
        /// Subtracts the two times and returns the whole span as fractional milliseconds; it is
        /// negative if endTime is earlier. For example, 10:00:00.000 to 10:00:01.2507 gives 1250.7,
        /// which callers cast to int and print as 1250.
        /// </summary>
        public double FindMilliSeconds(DateTime startTime, DateTime endTime)
        {
            TimeSpan span = endTime - startTime; return span.TotalMilliseconds;
        }

        /// <summary>
        /// Saves the personality: the YAML of the distributor's current personality view model,
        /// which the caller points at this personality, goes into CreateYaml.persData the way
        /// GlobalSetYAMLSerialization stores a set. The third line of the file carries the errors
        /// flag (read by PMHelper.PersonalityHassErrors), the fourth the program version (read by
        /// IsVersionCompatible). An IOException reaches the caller, which keeps the tab open.
        /// </summary>
        public bool YAMLSerialization(PersonalityModel model, String _persFileName, bool haserr)
        {
            try
            {
                YamlSerializer _yamlSerializer = new YamlSerializer();
                DateTime _startTime = DateTime.Now;

                // The set and zone pages add channels and knobs to the model through view models of
                // their own: the grids' sets and zones written here take theirs from the model first
                // (GetChannelsList), as the CSV export does.
                PersonalityViewModel persViewModel = PersonalityDistributor._currentPersViewModel;
                foreach (ViewModelBase set in persViewModel.baseSetViewModel.SetCollection)
                    set.GetChannelsList();
                if (persViewModel.zones != null)
                    foreach (ViewModelBase zone in persViewModel.zones.ZonesList)
                        zone.GetChannelsList();

                // Serializes the whole view model, so everything reachable from it goes into the
                // blob; YAMLViewModelPersDeSerialization later reads it back as a
                // PersonalityViewModel.
                string resultString = _yamlSerializer.Serialize(persViewModel);
                byte[] compressData = new BinaryStringConvertions().StringToBinary(resultString);
                var gZipUtility = new GZipUtility();
                MemoryStream ms = gZipUtility.CompressBytesToGzip(compressData);
                // Both load paths pass these headerless bytes straight to
                // DecompressBytesToBytesOfGzip after base64 decoding.
                var noHeaderBytes = gZipUtility.RemoveGZipHeader(ms);
                CreateYaml _createYamlFile = new CreateYaml();
                _createYamlFile.persData = Convert.ToBase64String(noHeaderBytes.ToArray());
                // haserr is set through the type name, so it is static: the value applies to every
                // YamlSerializer until the next save sets it again.
                YamlSerializer.haserr = haserr;

                Version version = (System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly()).GetName().Version;
                // Both flag lines start with '#', so they are YAML comments that
                // DeserializeFromFile skips. bool.ToString capitalises the flag, so the third line
                // reads "# HasErrors: True" or "# HasErrors: False".
                string header = "%YAML 1.2\r\n---\r\n# HasErrors: " + haserr + "\r\n# Version: " + version.Major + "." + version.Minor + "\r\n";
                // Encoding.Unicode writes UTF-16 with a byte-order mark, and WriteAllText replaces
                // any existing file content.
                File.WriteAllText(_persFileName, header + _yamlSerializer.Serialize(_createYamlFile), Encoding.Unicode);
                FileAccessRights.LockFile(_persFileName);

                // Length << 1 gives the size of the uncompressed UTF-16 string, not of the file:
                // 1000 characters report 2000 bytes.
                Console.WriteLine(((int)FindMilliSeconds(_startTime, DateTime.Now)) + " milli seconds time taken for serialize a " + (UInt32)(resultString.Length << 1) + " Bytes");
                return true;
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Console.WriteLine("Caught Exception in YAML serialization!!! " + exception.Message);
                ProgressBar.StopProgressbar();
                RPMMessageBox.Show("Invalid file format", "Radio Personality Manager 2", MessageBoxButton.OK);
                Logger.Log(RPMLogType.Error, GetType().FullName, "Error in YAMLSerialization\n" + exception.Message + "\nStack Trace : \n" + exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Writes a global set, but only for an ErrorModelBase: any other object returns false
        /// without touching the disk. The wrapper's CurrentElement is serialized rather than the
        /// wrapper itself, and no HasErrors/Version header is added, unlike a personality save.
        /// </summary>
        public bool GlobalSetYAMLSerialization(object _pFile, String _globalSetFileName, bool haserr)
        {
            Exception serializeException = null;
            string defaultString = null;
            try
            {
                YamlSerializer _yamlSerializer = new YamlSerializer();
                DateTime _startTime = DateTime.Now;

                DateTime _SerializationStart = _startTime;

                if (_pFile is ErrorModelBase)
                {
                    var childElement = (_pFile as ErrorModelBase).CurrentElement;

                    var f = new System.IO.FileInfo(_globalSetFileName);

                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(f.Directory + "Save\\")))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(f.Directory + "Save\\"));
                    }

                    // GlobalSetYAMLDeSerialization also unwraps an ErrorModelBase if one is found,
                    // so both forms load back as the bare element.
                    string resultString = _yamlSerializer.Serialize(childElement);
                    byte[] compressData = new BinaryStringConvertions().StringToBinary(resultString);
                    var gZipUtility = new GZipUtility();
                    MemoryStream ms = gZipUtility.CompressBytesToGzip(compressData);

                    var noHeaderBytes = gZipUtility.RemoveGZipHeader(ms);
                    var noHeaderString = Convert.ToBase64String(noHeaderBytes.ToArray());
                    CreateYaml _createYamlFile = new CreateYaml();
                    _createYamlFile.persData = noHeaderString;
                    YamlSerializer.haserr = haserr;

                    // haserr is assigned just before this call, so it is in effect while the
                    // wrapper is serialized.
                    defaultString = _yamlSerializer.Serialize(_createYamlFile);

                    File.WriteAllText(_globalSetFileName, defaultString, Encoding.Unicode);

                    DateTime _endTime = DateTime.Now;
                    DateTime _Serializationend = _endTime;
                    
                    Console.WriteLine(((int)FindMilliSeconds(_startTime, _endTime)) + " milli seconds time taken for serialize a " + (UInt32)(resultString.Length << 1) + " Bytes");

                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                // Every exception here, IO errors included, is shown as a message box and turned
                // into false; none is logged or rethrown.
                serializeException = exception;
                string subExpDetails = serializeException.Message;
                Console.WriteLine("Caught Exception in YAML serialization!!! " + subExpDetails);
                ProgressBar.StopProgressbar();
                RPMMessageBox.Show("Invalid file format", "Radio Personality Manager 2", MessageBoxButton.OK);
                return false;
            }
        }

        /// <summary>
        /// Reverses GlobalSetYAMLSerialization and returns the stored element. Unlike the
        /// personality loader, it rethrows every exception to the caller after lowering
        /// LoadingGlobal.
        /// </summary>
        public object GlobalSetYAMLDeSerialization(String _globalsetFileName)
        {
            MemoryStream ms;
            string defaultString = null;
            YamlSerializer _yamlSerializer = null;
            CreateYaml _createYamlObject = null;
            ms = null;
            GZipUtility gZipUtil = null;
            byte[] fileBaseByteString = null;
            Stream fullStream = null;
            StreamReader streamReader = null;
            object _retgs = null;

            // Stays true during every step below; both the success path and the catch set it back
            // to false.
            GlobalModelBase.LoadingGlobal = true;

            try
            {
                _yamlSerializer = new YamlSerializer();
                DateTime _startTime = DateTime.Now;

                DateTime _deSerializationStart = _startTime;
                _createYamlObject = (CreateYaml)_yamlSerializer.DeserializeFromFile(_globalsetFileName, new Type[] { })[0];
                // Decoding order: base64 to headerless gzip bytes, then decompressed bytes, then
                // UTF-16 text.
                ms = new MemoryStream(Convert.FromBase64String(_createYamlObject.persData));
                gZipUtil = new GZipUtility();
                fileBaseByteString = gZipUtil.DecompressBytesToBytesOfGzip(ms);
                fullStream = new MemoryStream(fileBaseByteString);
                streamReader = new StreamReader(fullStream, System.Text.Encoding.Unicode);
                defaultString = streamReader.ReadToEnd();
                streamReader.Close();
                // The reader is already closed on the line above; Dispose on a closed StreamReader
                // has no further effect.
                if (streamReader != null) ((IDisposable)streamReader).Dispose();
                // NUL characters are stripped from the decoded text before it is parsed as YAML.
                defaultString = defaultString.Replace("\0", "");
                // The distributor's current personality model is replaced by a new empty one
                // before parsing, and it remains replaced after this method returns.
                PersonalityDistributor._currentPersModel = new PersonalityModel();
                _retgs = _yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                // A file that holds an ErrorModelBase yields its CurrentElement, so callers get
                // the bare element either way.
                if (_retgs is ErrorModelBase)
                {
                    _retgs = (_retgs as ErrorModelBase).CurrentElement;
                }
                DateTime _endTime = DateTime.Now;
                DateTime _deserializationend = _endTime;
                Console.WriteLine(((int)FindMilliSeconds(_startTime, _endTime)) + " milli seconds time taken for de-serialize a " + ((UInt32)(defaultString.Length << 1)) + " Bytes");


                GlobalModelBase.LoadingGlobal = false;
                return _retgs;
            }
            catch (Exception)
            {
                // Lowered before the rethrow so a failed load does not leave the flag raised.
                GlobalModelBase.LoadingGlobal = false;
                Console.WriteLine("Caught Exception in YAML De-serialization!!!");
                throw;

            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Rebuilds a model from the per-collection layout. Each entry of persSysData, persSetData,
        /// persZonData, persOptData and persListData is its own base64, gzip and UTF-16 YAML
        /// string, decoded the same way and added to the matching model collection. Apart from the
        /// synopsis, nothing is caught here, so a bad entry stops the load and leaves the earlier
        /// entries already added.
        /// </summary>
        public PersonalityModel YAMLModelDeSerialization(Object restoredPers, PersonalityModel model)
        {
            string defaultString = null;
            CreateYaml _createYamlObject = restoredPers as CreateYaml;
            YamlSerializer _yamlSerializer = new YamlSerializer();
            MemoryStream ms = null;
            StreamReader streamReader = null;

            try
            {

                // A null list is skipped; an empty list adds nothing.
                if (_createYamlObject.persSysData != null)
                {
                    foreach (string persSystemModel in _createYamlObject.persSysData) //RPM 2 has yaml serialized strings in these lists. Deserializing every string to corresponding model object. 
                    {
                        ms = new MemoryStream(Convert.FromBase64String(persSystemModel));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                        // Every system entry must deserialize to a DataElementModel, or the cast
                        // throws.
                        DataElementModel restoresSystemModel = (DataElementModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];

                        model.SystemsList.Add(restoresSystemModel);
                        // Each reader is closed inside its loop. The outer finally closes whatever
                        // reader the variable still holds, and closing an already closed
                        // StreamReader again does nothing.
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }

                if (_createYamlObject.persSetData != null)
                {
                    foreach (string persSetModel in _createYamlObject.persSetData)
                    {
                        ms = new MemoryStream(Convert.FromBase64String(persSetModel));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                        DataElementModel restoresSetModel = (DataElementModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                        model.SetList.Add((restoresSetModel));
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }

                if (_createYamlObject.persZonData != null)
                {
                    foreach (string persZoneModel in _createYamlObject.persZonData)
                    {
                        ms = new MemoryStream(Convert.FromBase64String(persZoneModel));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                        DataElementModel restoresZoneModel = (DataElementModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                        model.ZonesList.Add((restoresZoneModel));
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }

                if (_createYamlObject.persOptData != null)
                {
                    foreach (string persOptionModel in _createYamlObject.persOptData)
                    {
                        ms = new MemoryStream(Convert.FromBase64String(persOptionModel));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                        OptionsBase restoresOptionModel = (OptionsBase)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                        // Options are added under their own OptionType as the key, so the key
                        // comes from the decoded object and not from its place in the list.
                        model.OptionsList.Add(restoresOptionModel.OptionType, restoresOptionModel);
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }

                if (_createYamlObject.persListData != null)
                {
                    foreach (string persListModel in _createYamlObject.persListData)
                    {
                        ms = new MemoryStream(Convert.FromBase64String(persListModel));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                        ListBaseModel restoresListModel = (ListBaseModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                        // Lists are added under their ListType key in the same way.
                        model.ListList.Add(restoresListModel.ListType, restoresListModel);
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                }

                // The encoded synopsis string is preferred; the already-deserialized persSynopData
                // object is only used when persSynopsisData is null.
                if (_createYamlObject.persSynopsisData != null)
                {
                    try
                    {
                        ms = new MemoryStream(Convert.FromBase64String(_createYamlObject.persSynopsisData));
                        streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
                        defaultString = streamReader.ReadToEnd();
                    }
                    finally
                    {
                        if (streamReader != null)
                        {
                            streamReader.Close();
                            ((IDisposable)streamReader).Dispose();
                        }
                    }
                    // After NULs are removed, everything from the first backslash onward is cut
                    // off. A closing quote, a line break and the YAML end marker "..." are
                    // appended. For example, 'Notes: "abc\def' becomes 'Notes: "abc"' followed by
                    // CRLF and '...'.
                    defaultString = defaultString.Replace("\0", "");
                    string endOfYamlContent = "\\";
                    if (defaultString.Contains(endOfYamlContent))
                    {
                        defaultString = defaultString.Substring(0, defaultString.IndexOf(endOfYamlContent));
                        defaultString = defaultString + "\"\r\n...";
                    }
                    // A synopsis that fails to parse is only reported on the console; the model
                    // keeps its current synopsis and the method still returns the model.
                    try
                    {
                        PersonalitySynopsisViewModel perSynop;
                        perSynop = (PersonalitySynopsisViewModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];
                        // The parsed synopsis is linked to the model and given the model's current
                        // synopsis through CopyPersonalitySynopsis; 'as' passes null when that
                        // synopsis is not a PersonalitySynopsisViewModel. The parsed synopsis then
                        // replaces it.
                        perSynop.CurrentPersonalityModel = model;
                        perSynop.CopyPersonalitySynopsis(model.PersonalitySynopsisModel as PersonalitySynopsisViewModel);
                        model.PersonalitySynopsisModel = perSynop;
                    }
                    catch (Exception exception)
                    {
                        string subExpDetails = exception.Message;
                        Console.WriteLine("Caught Exception in YAML deserialization!!! " + subExpDetails);
                    }
                }
                else if (_createYamlObject.persSynopData != null)
                {
                    // Same hand-over as above, but the synopsis object is used directly without
                    // decoding.
                    _createYamlObject.persSynopData.CopyPersonalitySynopsis(model.PersonalitySynopsisModel as PersonalitySynopsisViewModel);
                    model.PersonalitySynopsisModel = _createYamlObject.persSynopData;
                }
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    ((IDisposable)streamReader).Dispose();
                }
            }

            // Each collection property is assigned to itself, so its setter runs once after all
            // collections have been filled.
            model.SetList = model.SetList;
            model.SystemsList = model.SystemsList;
            model.ZonesList = model.ZonesList;
            model.OptionsList = model.OptionsList;
            model.ListList = model.ListList;

            return model;
        }

        /// <summary>
        /// Decodes persData into a whole PersonalityViewModel; of its content, only the synopsis is
        /// moved into the model explicitly. The model is installed as
        /// PersonalityDistributor._currentPersModel before parsing, so anything that reads that
        /// field during Deserialize sees this model, and it stays installed afterwards. There is no
        /// catch here, so decoding or cast errors go to YAMLDeSerialization's handler.
        /// </summary>
        public PersonalityModel YAMLViewModelPersDeSerialization(Object restoredPers, PersonalityModel model)
        {
            string defaultString = null;
            CreateYaml _createYamlObject = restoredPers as CreateYaml;
            YamlSerializer _yamlSerializer = new YamlSerializer();

            MemoryStream ms = new MemoryStream(Convert.FromBase64String(_createYamlObject.persData));
            StreamReader streamReader = new StreamReader(new MemoryStream(new GZipUtility().DecompressBytesToBytesOfGzip(ms)), System.Text.Encoding.Unicode);
            defaultString = streamReader.ReadToEnd();
            streamReader.Close();
            if (streamReader != null) ((IDisposable)streamReader).Dispose();
            // NUL characters are removed before parsing, as in the global-set loader.
            defaultString = defaultString.Replace("\0", "");

            PersonalityDistributor._currentPersModel = model;
            PersonalityViewModel perViewModelObj = (PersonalityViewModel)_yamlSerializer.Deserialize(defaultString, new Type[] { })[0];

            // The stored synopsis receives the model's current synopsis through
            // CopyPersonalitySynopsis and then replaces it. The collection self-assignments that
            // follow make each setter run once.
            perViewModelObj.perSynop.CopyPersonalitySynopsis(model.PersonalitySynopsisModel as PersonalitySynopsisViewModel);
            model.PersonalitySynopsisModel = perViewModelObj.perSynop;
            model.SetList = model.SetList;
            model.SystemsList = model.SystemsList;
            model.ZonesList = model.ZonesList;
            model.OptionsList = model.OptionsList;
            model.ListList = model.ListList;

            return model;
        }
        #endregion
    }

}
