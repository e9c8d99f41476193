/*
 * Holds the observable state of one radio task for data binding: progress percentage, status,
 * indices, error text and a list of named sub-process steps. Most setters raise PropertyChanged
 * using hard-coded property names, so renaming a property means updating its string too.
 * IncrementalValue derives a step size from the connection type and the action. The nested
 * ProgressStatusEnum maps many alternative spellings onto six base states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RPM2_Utilities
{
    public class RadioTaskProgress : INotifyPropertyChanged
    {
        private int _progPercentage;
        public int ProgressPercentage
        {
            get { return this._progPercentage; }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged.
                this._progPercentage = value;
                this.RaisePropertyChanged("ProgressPercentage");
            }
        }

        /// <summary>
        /// Name, CurrentRadioType, CurrentAction and RadioSerialNumber are plain auto-properties
        /// and raise no change notification.
        /// </summary>
        public string Name { get; set; }

        public RadioConnType CurrentRadioType { get; set; }
        public ActionType CurrentAction { get; set; }
        public string RadioSerialNumber { get; set; }

        private string _progressType;
        public string ProgressType
        {
            get { return this._progressType; }
            set
            {
                this._progressType = value;
                this.RaisePropertyChanged("ProgressType");
            }
        }

        private int _index;
        public int Index
        {
            get { return this._index; }
            set
            {
                this._index = value;
                this.RaisePropertyChanged("Index");
            }
        }

        private int _cindex;
        public int CurrentIndex
        {
            get { return this._cindex; }
            set
            {
                this._cindex = value;
                this.RaisePropertyChanged("CurrentIndex");
            }
        }

        private ProgressStatusEnum progStatus;
        public ProgressStatusEnum ProgressStatus
        {
            get { return progStatus; }
            set
            {
                progStatus = value;
                this.RaisePropertyChanged("ProgressStatus");
            }
        }

        private List<ProcessCollection> _processCollections;
        public List<ProcessCollection> ProcessCollections
        {
            get { return _processCollections; }
            set
            {
                // Notification fires only when the list is replaced. Adding or removing items in
                // the existing List raises nothing.
                _processCollections = value;
                this.RaisePropertyChanged("ProcessCollections");
            }
        }
        private string errorString;
        public string ErrorString
        {
            get { return errorString; }
            set { errorString = value; RaisePropertyChanged("ErrorString"); }
        }

        private string _contype;
        public string Contype
        {
            get { return this._contype; }
            set
            {
                this._contype = value;
                this.RaisePropertyChanged("Contype");
            }
        }

        
        /// <summary>
        /// Picks the step size by connection type, then by action. USB gives 1 for
        /// WriteFriendlyName; 5 for SendFeatureData, ExtractFeatureData or InstallSplashScreen; and
        /// 3 otherwise. WIFI gives 1 for SendFirmware or SendEncryptionFirmware and 3 otherwise.
        /// COM gives 1, and any other connection type keeps the starting value 1. No notification
        /// is raised for it when CurrentRadioType or CurrentAction changes.
        /// </summary>
        public int IncrementalValue
        {
            get
            {
                int increvalue=1;
                switch (CurrentRadioType)
                {
                    case RadioConnType.USB:

                        if (CurrentAction == ActionType.WriteFriendlyName)
                            increvalue = 1;
                        else if (CurrentAction == ActionType.SendFeatureData || CurrentAction == ActionType.ExtractFeatureData || CurrentAction == ActionType.InstallSplashScreen)
                            increvalue = 5;
                        else
                            increvalue = 3;
                        break;
                    case RadioConnType.WIFI:
                        if (CurrentAction == ActionType.SendFirmware || CurrentAction == ActionType.SendEncryptionFirmware)
                            increvalue = 1;
                        else
                            increvalue = 3;
                        break;
                    case RadioConnType.COM:
                        increvalue = 1;
                        break;
                }
                return increvalue;
            }
        }
        /// <summary>
        /// Starts at 10 until a caller assigns another value.
        /// </summary>
        private int radioResponseSequencePercentage = 10;
        public int RadioResponseSequencePercentage
        {
            get { return radioResponseSequencePercentage; }
            set 
            {
                radioResponseSequencePercentage = value;
                RaisePropertyChanged("RadioResponseSequencePercentage");
            }
        }
        /// <summary>
        /// Remove and IsRadioDisconnected raise no PropertyChanged either.
        /// </summary>
        public bool Remove { get; set; }
        public bool IsRadioDisconnected { get; set; }

        /// <summary>
        /// The first six members take the implicit values 0 through 5, from InProgress 0 to All 5.
        /// </summary>
        public enum ProgressStatusEnum
        {
            InProgress,
            Failed,
            Successful,
            Unprocessed,
            Canceled,
            All,
            // Names the other parts use for this enum (aliases of the members above, or new members).
            FAIL = Failed,
            Fail = Failed,
            fail = Failed,
            FAILED = Failed,
            Failure = Failed,
            INPROGRESS = InProgress,
            Inprogress = InProgress,
            inprogress = InProgress,
            SUCCEED = Successful,
            SUCCESS = Successful,
            Success = Successful,
            success = Successful,
            SUCCESSFUL = Successful,
            /// <summary>
            /// Added members carry explicit numbers. Without "= 6", ALREADY_EXIST would follow
            /// SUCCESSFUL (2), take 3 and collide with Unprocessed.
            /// </summary>
            ALREADY_EXIST = 6,
            COMError = 7,
            COMPLETE = Successful,
            Complete = Successful,
            COMPLETED = Successful,
            Completed = Successful,
            Completed_NoError = Successful,
            Done = Successful,
            ERROR = Failed,
            Error = Failed,
            Idle = 16,
            None = 17,
            NOTSTARTED = Unprocessed,
            Pass = Successful,
            Pending = Unprocessed,
            Progress = InProgress,
            Running = InProgress,
            Skipped = 23,
            STARTED = 24,
            Waiting = Unprocessed,
        }

        /// <summary>
        /// Describes one named step of the task with its status and type. All three are strings,
        /// and each notifies on change.
        /// </summary>
        public class ProcessCollection : INotifyPropertyChanged
        {

            public ProcessCollection(string _sprocess,string _processstatus,string _processtype)
            {
                // Assigns through the property setters, so construction raises PropertyChanged
                // three times, although no handler can be attached yet.
                sprocess = _sprocess;
                processstatus = _processstatus;
                processtype = _processtype;
           }
            private string _processtype;
            public string processtype
            {
                get { return this._processtype; }
                set
                {

                    this._processtype = value;
                    RaisePropertyChanged("processtype");
                }
            }

            private string _sprocess;
            public string sprocess
            {
                get { return this._sprocess; }
                set
                {

                    this._sprocess = value;
                    RaisePropertyChanged("sprocess");
                }
            }

            private string _processstatus;
            public string processstatus
            {
                get { return this._processstatus; }
                set
                {
                    this._processstatus = value;
                    RaisePropertyChanged("processstatus");
                }
            }

            /// <summary>
            /// Each item has its own PropertyChanged; changes inside an item are not reported
            /// through the outer RadioTaskProgress event.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            public void RaisePropertyChanged(string prop)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name with this object as sender, and does nothing
        /// when no one is subscribed.
        /// </summary>
        public void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
