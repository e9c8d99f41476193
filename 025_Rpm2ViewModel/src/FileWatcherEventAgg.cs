/*
 * Holds one set of path and file name values, their earlier counterparts and a change kind as a
 * read-only snapshot. The constructor stores all five values and the properties only return them,
 * so an instance never changes after it is created.
 */
#pragma warning disable 1591

namespace RPM2_ViewModel {
    using System;


    public class FileWatcherEventAgg
    {
        #region PRIVATE FIELDS ********************************************

        /// <summary>
        /// The empty-string initializers are always overwritten by the constructor, so a null
        /// argument leaves the matching property returning null rather than an empty string.
        /// </summary>
        private string _fullPath = "";

        private string _fileName = "";

        private string _oldFullPath = "";
        
        private string _oldFileName = "";

        /// <summary>
        /// Typed as the base Enum, so any enum value is accepted here. Readers must cast it back to
        /// its concrete enum type, and a cast to the wrong type throws at run time.
        /// </summary>
        private System.Enum _watcherChangeType;

        #endregion PRIVATE FIELDS ********************************************
        #region CONSTRUCTORS ********************************************


        public FileWatcherEventAgg(string fullPath, string fileName, string oldFullPath,
                                   string oldFileName, System.Enum watcherChangeType) {

            _fullPath = fullPath;

            _fileName = fileName;

            _oldFullPath = oldFullPath;

            _oldFileName = oldFileName;

            _watcherChangeType = watcherChangeType;

        }  // End constructor

        #endregion CONSTRUCTORS ********************************************
        #region PUBLIC FIELDS ********************************************

        public string FullPath {

            get { return _fullPath; }

        }  // End Property FullPath


        public string OldFullPath {
            get { return _oldFullPath; }
        }


        public string FileName {

            get { return _fileName; }

        }  // End Property FileName

        public string OldFileName {
            get { return _oldFileName; }
        }  // End Property OldFileName

        public Enum WatcherChangeType {
            get { return _watcherChangeType; }
        }  // End Property WatcherChangeType

        #endregion PUBLIC FIELDS ********************************************
    }  // End class FileWatcherEventAgg

}  // End Namespace RPM2_ViewModel

#pragma warning restore 1591
