/*
 * Builds the data behind an About dialog. The parameterless constructor reads the running
 * assembly's product version and scans the application's base directory for .dll and .exe files.
 * For each one it stores the name, product version and four-part file version as a
 * ProductAndFileVersion item in an observable collection. The list is filled once, at
 * construction. The other constructor only stores an event aggregator and a window manager, and
 * any exception during the scan is logged and rethrown.
 */
using Caliburn.Micro;
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Product And File Version
    /// wrapper class for the data to be displayed in the about dialog
    /// </summary>
    public class ProductAndFileVersion : ViewModelBase, IDisposable
    {
        private string _fileName;
        private string _fileVersion;
        private string _prodVersion;
        /// <summary>
        /// Keeps the three strings as given, without raising change notifications; the
        /// parameterless overload leaves all three null.
        /// </summary>
        public ProductAndFileVersion(string fileName, string prodVersion, string fileVersion)
        {
            _fileName = fileName;
            _prodVersion = prodVersion;
            _fileVersion = fileVersion;
        }
        public ProductAndFileVersion() { }
        public string FileName
        {
            get { return _fileName; }
            // Stores the value, then notifies by a name string that must match the property name
            // for bindings to pick up the change.
            set
            {
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }
        public string FileVersion
        {
            get { return _fileVersion; }
            set
            {
                _fileVersion = value;
                RaisePropertyChanged("FileVersion");
            }
        }
        public string ProductVersion
        {
            get { return _prodVersion; }
            set
            {
                _prodVersion = value;
                RaisePropertyChanged("ProductVersion");
            }
        }

        #region implementation of IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // The disposing branch does no work, so disposal only suppresses finalization.
            if (disposing)
            {
                // free managed resources
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion implementation of IDisposable        
    }

    /// <summary>
    /// View Model class for the About dialog
    /// </summary>
    [Export(typeof(AboutViewModel))]
    public class AboutViewModel : Conductor<object>, IDisposable
    {
        #region Fields

        string _versionInfo;
        private readonly IRPMEventAggregator _eventAggregator;
        private readonly IDockAwareWindowManagers _windowManager;
        private ObservableCollection<ProductAndFileVersion> _productAndFileVersion;

        /// <summary>
        /// Initializes a new instance of the class.
        /// This constructor sets any inbound properties
        /// passed to it.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="windowManager">The window manager.</param>
        public AboutViewModel(IRPMEventAggregator eventAggregator,
                              IDockAwareWindowManagers windowManager)
        {
            // This overload sets neither DisplayName, the version collection nor VersionInfo, so
            // ProdAndFileVer stays null on an instance built this way.
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
        }
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public AboutViewModel()
        {
            // The window title comes from the translation lookup for this key rather than a
            // literal string.
            this.DisplayName = Translator.Translate.Translate("AboutRadioPersonalityManager2").ToString();
            _productAndFileVersion = new ObservableCollection<ProductAndFileVersion>();

            _versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            // A null version gives -1 and a version with no space also gives -1, so either one is
            // kept unchanged; "1.2.3 abc" is cut to "1.2.3".
            int buildIdIndex = _versionInfo == null ? -1 : _versionInfo.LastIndexOf(" ");
            if (buildIdIndex >= 0)
            {
                _versionInfo = _versionInfo.Substring(0, buildIdIndex); //trim off the buildId
            }
            
            // Any failure while listing or reading files is logged and then rethrown, so
            // construction fails instead of leaving a partially filled list.
            try
            {
                //List the ProductAndFileVersions
                // Directory containing the files we are interested in.
                string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory);

                foreach (string file in files)
                {
                    string fileExtension = Path.GetExtension(file);
                    // Uppercasing makes the match case-insensitive, so "x.Dll" counts; a file with
                    // no extension yields an empty string and is skipped.
                    if (fileExtension.ToUpper() == ".DLL" || fileExtension.ToUpper() == ".EXE")
                    {
                        //Collect information for the dlls and exes
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);
                        if (fvi != null)
                        {
                            string fileName =  Path.GetFileNameWithoutExtension(file);
                            string prodVersion = fvi.ProductVersion;
                            // Cuts at the last "(" but keeps any space before it, so "3.0.1 (x)"
                            // becomes "3.0.1 " with a trailing space.
                            if ((prodVersion != null) && prodVersion.Contains("("))
                            {
                                prodVersion = prodVersion.Substring(0, prodVersion.LastIndexOf("("));
                            }
                            int build = fvi.FileBuildPart;
                            int minor = fvi.FileMinorPart;
                            int major = fvi.FileMajorPart;
                            int revision = fvi.FilePrivatePart;
                            string fileVersion = string.Format("{0}.{1}.{2}.{3}", major, minor, build, revision);

                            _productAndFileVersion.Add(new ProductAndFileVersion(fileName, prodVersion, fileVersion));
                        }
                    }
                }
            }
            catch (Exception)
            {
                Logger.Error(Logger.ScreenType.MVVM, "AboutViewModel", "AboutViewModel()", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.MVVM, "AboutViewModel", "AboutViewModel()");
                throw;
            }
        }

        /// <summary>
        /// List of product and file versions
        /// </summary>
        public ObservableCollection<ProductAndFileVersion> ProdAndFileVer
        {
            get { return _productAndFileVersion; }
            // Replacing the collection raises no change notification, so a bound view keeps
            // showing the old instance.
            set { _productAndFileVersion = value; }
        }

        /// <summary>
        /// The version info.
        /// </summary>
        public string VersionInfo
        {
            get { return _versionInfo; }
            // The setter raises no notification, so a new value reaches a bound view only if the
            // binding reads it again.
            set { _versionInfo = value; }
        }

        #region implementation of IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
            }
        }

        public void Dispose()
        {
            // Dispose(true) does nothing here, so this call's only effect is suppressing
            // finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion implementation of IDisposable
    }
}
