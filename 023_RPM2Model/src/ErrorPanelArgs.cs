/*
 * Event arguments that carry an ErrorPanelFields value in ErrorsPanel.
 */
using RPM2_Utilities;
using System;

namespace RPM2_Model
{
    public class ErrorPanelArgs : EventArgs
    {
        public ErrorPanelFields ErrorsPanel { get; set; }
        public ErrorPanelArgs()
        {
        }
    }
}
