using System;
using System.Xml;
using RPM2_Utilities;
using System.Threading;

#region Usings
using System.IO;
using System.Timers;
using System.Windows;

#endregion

namespace RPM2_RadioOperations
{
    public class RadioTaskAsyncTimer : System.Timers.Timer
    {
        public RadioTaskAsyncExProgress AsyncArgs;
        public IProgress<RadioTaskAsyncExProgress> AsyncProgress;
    }

    /// <summary>
    /// Encapsulates radio task-progress with a state-machine that will be initialized for the XG.
    /// </summary>
    public class RadioTaskAsyncExProgress : RadioTaskProgress
    {
        /// <summary>
        /// The programming engine.
        /// </summary>
        public IBaseEngine progeng { get; set; }
        private Connection _currentCon;
        /// <summary>
        /// The current connection.
        /// </summary>
        public Connection currentCon
        {
            get
            {
                return _currentCon;
            }
            set
            {
                _currentCon = value;
                // Contype is only rewritten for a non-null value, so clearing the connection
                // leaves the previous Contype text in place.
                if (value != null)
                {
                    // This produces, for example, "P1 : " followed by the COM device path, or the
                    // radio type followed by " : " and the serial number.
                    string s = CurrentRadioType.ToString() + " : ";
                    if (CurrentRadioType == RadioConnType.COM)
                    {
                        // For P1 the connection is cast to COMConnection, so any other Connection
                        // type here throws InvalidCastException.
                        s += ((COMConnection)_currentCon).COMDevicePath;
                    }
                    else
                    {
                        s += _currentCon.RadioSerialNumber;
                    }
                    Contype = s;
                }
            }
        }
        /// <summary>
        /// The repeated async timer. Countdown for timeout (timeoutinsec).
        /// </summary>
        public RadioTaskAsyncTimer AsyncTimer;
    }

    /// <summary>
    /// Meta-data for each mission plan on the filesystem that is to be programmed to the radio.
    /// </summary>
    public sealed class MissionPlanProgramInfo
    {
        public string Name = String.Empty;
        public int UnitID = -1;
        public int LastProgrammed = -1;
        public XmlDocument Plan;
        public string FullPath = String.Empty;
        public bool Selected;
        public UnitIDProgrammingAction Action;
        public bool ExtractedFromRadio = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="MissionPlanProgramInfo"/> class with the given filesystem path.
        /// </summary>
        /// <param name="path">The file path.</param>
        public MissionPlanProgramInfo(string path) : this(null, Path.GetFileNameWithoutExtension(path).ToUpper(), false)
        {
            FullPath = path;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MissionPlanProgramInfo"/> class with the given xml document and its name.
        /// </summary>
        /// <param name="plan">The xml doc.</param>
        /// <param name="name">The plan name.</param>
        public MissionPlanProgramInfo(XmlDocument plan, string name, bool extracted)
        {
            this.Plan = plan;
            this.Name = name;
            this.ExtractedFromRadio = extracted;
            // Only names not extracted from the radio are cut to 16 characters, so a 20-character
            // file name keeps its first 16. A null name throws here.
            if (!extracted && this.Name.Length > 16)
                this.Name = this.Name.Substring(0, 16);        //Chop of file name if too long
        }

    }
}
