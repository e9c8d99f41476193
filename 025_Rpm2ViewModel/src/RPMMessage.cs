/*
 * Plain data holder for a message box's owner, text, title, buttons and result.
 */
using System.Windows;

namespace RPM2_ViewModel
{
    public class RPMMessage
    {
        public object wind;
        public string msg;
        public string title;
        public MessageBoxButton buttons;
        public object result;
    }
}
