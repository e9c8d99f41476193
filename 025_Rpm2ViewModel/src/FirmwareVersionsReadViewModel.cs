using System;
using System.Runtime.Serialization.Json;


using Caliburn.Micro;

using System.Data;
using RPM2_Utilities;


namespace RPM2_ViewModel
{
    /// <summary>
    /// View model class to update the firmware versions.
    /// </summary>
    public class FirmwareVersionsReadViewModel : Conductor<object>
    {
        /// <summary>
        /// To hold the firmware version data.
        /// </summary>
        private DataTable _versionDetails;
        
        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="firmwareReadVersions">firmware version data</param>
        public FirmwareVersionsReadViewModel(DataTable firmwareReadVersions)
        {
            // An empty table is the fallback, so VersionDetails is never null after construction.
            _versionDetails = new DataTable();
            DisplayName = "Version Details";
            if (firmwareReadVersions != null)
            {
                // The caller's table is kept by reference, not copied, so later changes to it show
                // in the view.
                _versionDetails = firmwareReadVersions;
            }
        }

        /// <summary>
        /// To get and set the firmware version data.
        /// </summary>
        public DataTable VersionDetails
        {
            get { return _versionDetails; }
            set
            {
                // Null is accepted here, unlike in the constructor.
                _versionDetails = value;
                NotifyOfPropertyChange(() => VersionDetails);
            }
        }
    }
    }
