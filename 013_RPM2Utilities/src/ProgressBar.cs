/*
 * Lets code ask for progress bars and status text without referencing the UI. Each static method
 * fires the matching static event, and handlers subscribed elsewhere do the showing and hiding.
 * The payload travels as the sender argument: text, an IProgUpdate, or null for the stop calls.
 * EventArgs is always null, so handlers must cast sender. Every method does nothing when no
 * handler is attached.
 */
using System;
namespace RPM2_Utilities
{
    public class ProgressBar
    {

        public static event EventHandler ShowProgBar;

        public static event EventHandler ShowModalProgBar;

        public static event EventHandler StopProgBar;

        public static event EventHandler ShowProgBarInUIThread;
        public static event EventHandler StopProgBarInUIThread;
        
        public static event Action<string> UpdateStatTxt;


        public static void ShowProgressBar(string text)
        {
            if (ShowProgBar != null)
                ShowProgBar(text, null);
        }

        /// <summary>
        /// ShowProgBar handlers receive either a string or an IProgUpdate as sender, depending on
        /// which overload was called.
        /// </summary>
        public static void ShowProgressBar(IProgUpdate progUpdate)
        {
            if (ShowProgBar != null)
                ShowProgBar(progUpdate, null);
        }

        public static void StopProgressbar()
        {
            if (StopProgBar != null)
                StopProgBar(null, null);
        }

        public static void ShowModalProgressBar(string text)
        {
            if (ShowModalProgBar != null)
                ShowModalProgBar(text, null);
        }
        public static void ShowProgressBarInUIThread(string text)
        {
            if (ShowProgBarInUIThread != null)
                ShowProgBarInUIThread(text, null);
        }
        public static void StopProgressBarInUIThread()
        {
            if (StopProgBarInUIThread != null)
                StopProgBarInUIThread(null, null);
        }
        public static void UpdateStatusText(string txt)
        {
            if (UpdateStatTxt != null)
                UpdateStatTxt(txt);
        }
    }
}
