/*
 * Applies one kind of global set per method by passing a SetType to UseGlobalSet. Each method then
 * stops the shared progress bar and clears that kind's selection. A non-empty result from
 * UseGlobalSet is shown in a "Global Set" box through LaunchMessageBox, and the same text is
 * returned to the caller. A null or empty result shows nothing.
 */
using RPM2_Model;
using System;
using System.Windows;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class BaseSetsViewModel : ViewModelBase
    {
        #region AsyncGlobalSet Methods and Properties

        /// <summary>
        /// Follows the same steps as the other methods, but it also drops _updateProgBar after
        /// stopping the progress bar.
        /// </summary>
        public string AsyncUseGlobalP25GrpSet()
        {
            string msg = UseGlobalSet(SetType.P25GROUP);
            ProgressBar.StopProgressbar();
            SelectedP25GroupSets = null;
            _updateProgBar = null;

            // Only a non-empty message reaches the user, so a null or empty result from
            // UseGlobalSet is silent.
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        /// <summary>
        /// The methods differ only in the SetType passed and the selection property they clear
        /// afterwards.
        /// </summary>
        public string AsyncUseGlobalConvSet()
        {
            string msg = UseGlobalSet(SetType.CONV);
            ProgressBar.StopProgressbar();
            SelectedConvSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalIDENSet()
        {
            string msg = UseGlobalSet(SetType.IDEN);
            ProgressBar.StopProgressbar();
            SelectedIdenSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalEdacsGrpSet()
        {
            string msg = UseGlobalSet(SetType.EGROUP);
            ProgressBar.StopProgressbar();
            // Clears SelectedEdacsIpGroupSets, which is also the property the EAGROUP method
            // clears.
            SelectedEdacsIpGroupSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalEAGrpSet()
        {
            string msg = UseGlobalSet(SetType.EAGROUP);
            ProgressBar.StopProgressbar();
            SelectedEdacsIpGroupSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalICallSet()
        {
            string msg = UseGlobalSet(SetType.ICALL);
            ProgressBar.StopProgressbar();
            SelectedIndividualCallSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalP25ConvSet()
        {
            string msg = UseGlobalSet(SetType.P25CONV);
            ProgressBar.StopProgressbar();
            SelectedP25ConvSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        /// <summary>
        /// Phone call sets are handled like every other kind: apply, stop the progress bar, clear
        /// the selection, then report.
        /// </summary>
        public string AsyncUseGlobalPhoneSet()
        {
            string msg = UseGlobalSet(SetType.PHONE);
            ProgressBar.StopProgressbar();
            SelectedPhoneCallSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public string AsyncUseGlobalTrunkSet()
        {
            string msg = UseGlobalSet(SetType.TRUNK);
            ProgressBar.StopProgressbar();
            SelectedTrunkSets = null;
            if (!string.IsNullOrEmpty(msg))
            {
                LaunchMessageBox(msg);
            }
            return msg;
        }

        public void LaunchMessageBox(string msg)
        {
            // BeginInvoke queues the box on the application's UI thread and returns without
            // waiting for the user to close it. Because of this, callers on any thread can report
            // a message without blocking.
            Application.Current.Dispatcher.BeginInvoke(new Func<string, string, MessageBoxButton, MessageBoxResult>(RPMMessageBox.Show), msg, "Global Set", MessageBoxButton.OK);
        }


        #endregion
    }
}
