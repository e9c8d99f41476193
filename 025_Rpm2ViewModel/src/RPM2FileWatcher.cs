/*
 * Watches a directory for file and directory name changes and write-time changes, and passes each
 * filesystem notification to the injected event aggregator as a FileWatcherEventAgg on the WPF UI
 * thread. The constructor starts watching at once. The Path and Filter setters retarget the
 * underlying watcher and raise PropertyChanged. Changed, Created and Deleted all go through
 * OnChanged, which leaves the old-name fields empty, while renames also carry the old path and
 * name.
 */
using System;
using System.IO;
using System.ComponentModel;
using RPM2_Utilities;
using System.Windows;
using System.Windows.Threading;

namespace RPM2_ViewModel
{
    public class RPM2FileWatcher : INotifyPropertyChanged
    {
        private string _path;
        private string _filter;
        private string _changedTime;
        /// <summary>
        /// Underlying watcher; its events fire on a background thread, so the handlers below
        /// marshal to the dispatcher before publishing.
        /// </summary>
        private FileSystemWatcher m_Watcher;

        public IRPMEventAggregator _eventAggregator;

        #region Ctor
        public RPM2FileWatcher(string path, string filter, IRPMEventAggregator _eventAggregator)
        {
            _path = path;
            _filter = filter;
            this._eventAggregator = _eventAggregator;
            m_Watcher = new FileSystemWatcher();
            m_Watcher.Path = _path;//path for entire system/group file, not necessarily unique
            _changedTime = string.Empty;

            // Watch for changes in LastWrite times, and
            // the renaming of files or directories.
            m_Watcher.NotifyFilter = NotifyFilters.FileName
                                   | NotifyFilters.DirectoryName
                                   | NotifyFilters.LastWrite
                                   ;

            ////we watch all files because a dir rename watches only this dir and
            //// never alerts us to changes of subdirs
            if (!string.IsNullOrEmpty(filter))
            {
                // The constructor argument is only stored in _filter; the watcher itself gets
                // "*.*" here, and only the Filter setter applies a specific pattern.
                m_Watcher.Filter = "*.*";
            }

            // Add event handlers.
            m_Watcher.InternalBufferSize = 65536;//maximum capacity
            m_Watcher.Changed += new FileSystemEventHandler(OnChanged);
            m_Watcher.Created += new FileSystemEventHandler(OnChanged);
            m_Watcher.Deleted += new FileSystemEventHandler(OnChanged);
            m_Watcher.Renamed += new RenamedEventHandler(OnRenamed);

            // Begin watching.
            m_Watcher.EnableRaisingEvents = true;
        }
        #endregion Ctor



        #region Events
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public string Path
        {
            get { return _path; }
            set
            {
                // Assigning the same value does nothing, so no redundant watcher restart or
                // PropertyChanged event occurs.
                if (value != _path)
                {
                    _path = value;
                    // An empty path pauses the watcher but keeps its previous directory, so
                    // setting a non-empty path later resumes it.
                    if (String.IsNullOrEmpty(value))
                    {
                        m_Watcher.EnableRaisingEvents = false;
                    }
                    else
                    {
                        m_Watcher.Path = value;
                        m_Watcher.EnableRaisingEvents = true;
                    }
                    NotifyPropertyChanged("Path");
                }
            }
        }

        public string Filter
        {
            get { return _filter; }
            set
            {
                if (value != _filter)
                {
                    _filter = value;
                    // As with Path, an empty filter pauses events instead of being applied.
                    if (String.IsNullOrEmpty(value))
                    {
                        m_Watcher.EnableRaisingEvents = false;
                    }
                    else
                    {
                        m_Watcher.Filter = value;
                        m_Watcher.EnableRaisingEvents = true;
                    }
                    NotifyPropertyChanged("Filter");
                }
            }
        }
        #endregion Events

        #region Methods


        private void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            FileWatcherEventAgg fe;
            fe = new FileWatcherEventAgg(e.FullPath, e.Name, string.Empty, string.Empty, e.ChangeType);

            // Invoke is synchronous, so the watcher thread blocks until every subscriber has
            // handled the event on the UI thread; this needs Application.Current to exist.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action<object>)_eventAggregator.Publish, fe);
        }

        private void OnRenamed(object source, RenamedEventArgs e)
        {
            // The rename keeps both the new and old full path and name, unlike OnChanged, which
            // passes empty strings for the old values.
            FileWatcherEventAgg fe = new FileWatcherEventAgg(e.FullPath, e.Name, e.OldFullPath, e.OldName, e.ChangeType);
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action<object>)_eventAggregator.Publish, fe);
        }
        #endregion Methods

    }
}
