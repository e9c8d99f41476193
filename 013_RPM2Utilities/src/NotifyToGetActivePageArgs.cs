using System;

namespace RPM2_Utilities
{
    /// <summary>
    /// Active Page Notification Event Arguments Class
    /// </summary>
    public class NotifyToGetActivePageArgs : EventArgs
    {
        /// <summary>
        /// View model of the active screen
        /// </summary>
        public IViewModelBase ActiveScreenViewModel { get; set; }

    }
}
