/*
 * Shows modal message dialogs through a dock-aware window manager, or writes to the console when
 * PersonalityDistributor reports a command-line run. Each dialog path fills a MessageViewModel
 * with a caption, text and visible-button flags, and passes a settings dictionary that keeps the
 * dialog out of the taskbar. It then waits in ShowDialog and reads the answer back from the view
 * model. The window manager is cached in a static field, copied lazily from PersonalityDistributor
 * or set by the overload that receives one. The shorter overloads supply the fixed caption and OK
 * button and delegate to the three-argument MessageBoxButton overload.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public class RPMMessageBox
    {
        /// <summary>
        /// Shared by every overload and null until the manager-taking overload assigns it or a call
        /// copies PersonalityDistributor's manager; once set, it is never refreshed from
        /// PersonalityDistributor.
        /// </summary>
        private static IDockAwareWindowManagers _windowManager;

        public RPMMessageBox()
        {
        }
        public static RPM2_Utilities.MessageBoxResultCustom Show(string strMessage, string WindowName)
        {
            MessageViewModel oMessageViewModel = new MessageViewModel();
            oMessageViewModel.DisplayName = WindowName;
            oMessageViewModel.OKButton = false;
            oMessageViewModel.YesButton = false;
            oMessageViewModel.NoButton = false;
            oMessageViewModel.CancelButton = false;
            oMessageViewModel.YesToAllButton = false;
            oMessageViewModel.NoToAllButton = false;
            // After these reassignments the dialog shows Yes, No, Yes to All and No to All, while
            // OK and Cancel stay hidden.
            oMessageViewModel.YesToAllButton = true;
            oMessageViewModel.NoToAllButton = true;
            oMessageViewModel.YesButton = true;
            oMessageViewModel.NoButton = true;

            // Preset answer: if the dialog leaves Result1 unchanged, the caller gets No.
            oMessageViewModel.Result1 = MessageBoxResultCustom.No;
            if (_windowManager == null )
            {
                if (PersonalityDistributor._windowManager != null)
                    _windowManager = PersonalityDistributor._windowManager;
            }
            var settings = new Dictionary<string, object>();
            settings.Add("ShowInTaskbar", false);

            oMessageViewModel.ShowMessage = strMessage;

            _windowManager.ShowDialog(oMessageViewModel, null, settings);
            return oMessageViewModel.Result1;
        }
        public static RPM2_Utilities.MessageBoxResultCustom Show(string fileName, string strAudioDataDirPath, string WindowName)
        {
            // In a command-line run only fileName is printed and No is returned, so no file is
            // read and no dialog appears.
            if (PersonalityDistributor.IsFromCLI)
            {
                Console.WriteLine(fileName);
                return MessageBoxResultCustom.No;
            }

            string[] files = System.IO.File.ReadAllLines(fileName);

            MessageViewModel oMessageViewModel = new MessageViewModel();
            oMessageViewModel.DisplayName = WindowName;
            oMessageViewModel.OKButton = false;
            oMessageViewModel.YesButton = false;
            oMessageViewModel.NoButton = false;
            oMessageViewModel.CancelButton = false;
            oMessageViewModel.YesToAllButton = false;
            oMessageViewModel.NoToAllButton = false;
            oMessageViewModel.YesToAllButton = true;
            oMessageViewModel.NoToAllButton = true;
            oMessageViewModel.YesButton = true;
            oMessageViewModel.NoButton = true;

            oMessageViewModel.Result1 = MessageBoxResultCustom.No;
            if (_windowManager == null)
            {
                if (PersonalityDistributor._windowManager != null)
                    _windowManager = PersonalityDistributor._windowManager;
            }
            var settings = new Dictionary<string, object>();
            settings.Add("ShowInTaskbar", false);

            // The dialog body is the strAudioDataDirPath text, not the file's lines; the button
            // set and the default No match the two-argument overload.
            oMessageViewModel.ShowMessage = strAudioDataDirPath;

            _windowManager.ShowDialog(oMessageViewModel, null, settings);
            
            return oMessageViewModel.Result1;
        }

        public static MessageBoxResult Show(string showMsg, string caption, MessageBoxButton button)
        {
            if (PersonalityDistributor.IsFromCLI)
            {
                Logger.Log(RPMLogType.Out, "RPM2 CLI", showMsg);
                Console.WriteLine(showMsg);
                // Command-line runs return the affirmative choice without asking: OK for OK or
                // OKCancel, Yes for YesNo or YesNoCancel, so a YesNoCancel prompt returns Yes; any
                // other value falls through to OK.
                switch (button)
                {
                    case MessageBoxButton.OK:
                    case MessageBoxButton.OKCancel:
                        return MessageBoxResult.OK;
                    case MessageBoxButton.YesNo:
                    case MessageBoxButton.YesNoCancel:
                        return MessageBoxResult.Yes;
                    default:
                        break;
                }

                return MessageBoxResult.OK;
            }

            MessageViewModel oMessageViewModel = new MessageViewModel();
            oMessageViewModel.DisplayName = caption;
            oMessageViewModel.ShowMessage = showMsg;
            // All four flags are cleared first so only the buttons picked by the switch below are
            // visible; an unrecognised button value leaves none of them shown.
            oMessageViewModel.OKButton = false;
            oMessageViewModel.YesButton = false;
            oMessageViewModel.NoButton = false;
            oMessageViewModel.CancelButton = false;

            switch (button)
            {
                case MessageBoxButton.OK:
                    oMessageViewModel.OKButton = true;
                    break;
                case MessageBoxButton.OKCancel:                    
                    oMessageViewModel.OKButton = true;
                    oMessageViewModel.CancelButton = true;
                    break;
                case MessageBoxButton.YesNo:
                    oMessageViewModel.YesButton = true;
                    oMessageViewModel.NoButton = true;
                    break;
                case MessageBoxButton.YesNoCancel:
                    oMessageViewModel.YesButton = true;
                    oMessageViewModel.NoButton = true;
                    oMessageViewModel.CancelButton = true;
                    break;
                default:
                    break;
            }
            var settings = new Dictionary<string, object>();
            settings.Add("ShowInTaskbar", false);

            if (_windowManager == null)
            {
                if (PersonalityDistributor._windowManager != null)
                    _windowManager = PersonalityDistributor._windowManager;
            }
            // With no manager cached and none available from PersonalityDistributor, the standard
            // WPF MessageBox is used with the same text, caption and buttons.
            if (_windowManager == null)
            {
                return System.Windows.MessageBox.Show(showMsg, caption, button);
            }
            // The progress indicator is stopped before the modal dialog is shown.
            ProgressBar.StopProgressbar();
            _windowManager.ShowDialog(oMessageViewModel, null, settings);

            // This overload reads Result, the standard MessageBoxResult, rather than the custom
            // Result1 used by the other dialog overloads.
            return oMessageViewModel.Result;
        }

        public static MessageBoxResult Show(string showMsg, MessageBoxButton button)
        {
            // string.Format with no arguments returns the caption text unchanged.
            string _windowMgrCaption = string.Format("Radio Personality Manager 2");
            return Show(showMsg, _windowMgrCaption, button);
        }

        public static MessageBoxResult Show(string showMsg)
        {
            string _windowMgrCaption = string.Format("Radio Personality Manager 2");
            return Show(showMsg, _windowMgrCaption, MessageBoxButton.OK);
        }
        
        /// <summary>
        /// Stores the given manager in the static field before showing an OK dialog, so later calls
        /// on every overload reuse it instead of PersonalityDistributor's; the parameter shadows
        /// the field, hence the class-qualified assignment.
        /// </summary>
        public static MessageBoxResult Show(IDockAwareWindowManagers _windowManager, string showMsg)
        {
            MessageBoxResult msgResul = MessageBoxResult.None;
            RPMMessageBox._windowManager = _windowManager;
                        
            msgResul = RPMMessageBox.Show(showMsg, "Radio Personality Manager 2", MessageBoxButton.OK);
            return msgResul;
        }
    }
}
