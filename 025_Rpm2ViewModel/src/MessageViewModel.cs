/*
 * Holds the state of a message dialog for Caliburn.Micro binding: the text to show, on/off flags
 * for the OK, Cancel, Yes, No, Yes to All and No to All buttons, and the answer the user picks.
 * Only Result and Result1 raise change notifications; the other setters just store the value, so a
 * bound view picks up those values when it reads them, not when they change later.
 */
using Caliburn.Micro;
using System.Windows;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    #region MessageViewModel
    public class MessageViewModel : Screen
    {
        /// <summary>
        /// Two result slots: the standard WPF MessageBoxResult and the MessageBoxResultCustom
        /// value, each exposed below with change notification.
        /// </summary>
        private MessageBoxResult result;
        private MessageBoxResultCustom result1;
        private bool _deleteCheckBox;
        private string _showMessage;
        private bool _showYeNoBtn;
        private Visibility _deleteCheckBoxVisibility;
        private bool _okButton;
        private bool _cancelButton;
        private bool _yesButton;
        private bool _noButton;
        private bool _yesToAllButton;
        private bool _noToAllButton;

        
        public MessageViewModel()
        {
        }

        public MessageBoxResult Result
        {
            get { return result; }
            set
            {
                result = value;
                NotifyOfPropertyChange("Result");
            }
        }
        public MessageBoxResultCustom Result1
        {
            get { return result1; }
            set
            {
                result1 = value;
                NotifyOfPropertyChange("Result1");
            }
        }



        #region DeleteMessageVariables
        /// <summary>
        /// Flag for showing Yes/No buttons; like every flag in the regions below, its setter raises
        /// no PropertyChanged.
        /// </summary>
        public bool ShowYeNoButton
        {
            get { return _showYeNoBtn; }
            set
            {
                _showYeNoBtn = value;
            }
        }


        public string ShowMessage
        {
            get { return _showMessage; }
            set
            {
                _showMessage = value;
            }
        }
        #endregion DeleteMessageVariables

        #region AcceptRejectMessageVariables
        public bool OkButton
        {
            get { return _okButton; }
            set
            {
                _okButton = value;
            }
        }
        /// <summary>
        /// Reads and writes the same _okButton field as OkButton, so setting either spelling
        /// changes what both return.
        /// </summary>
        public bool OKButton
        {
            get { return _okButton; }
            set
            {
                _okButton = value;
            }
        }
        public bool CancelButton
        {
            get { return _cancelButton; }
            set
            {
                _cancelButton = value;
            }
        }
        #endregion AcceptRejectMessageVariables

        #region MessageVariables
        public bool YesButton
        {
            get { return _yesButton; }
            set
            {
                _yesButton = value;
            }
        }
        public bool NoButton
        {
            get { return _noButton; }
            set
            {
                _noButton = value;
            }
        }
        public bool YesToAllButton
        {
            get { return _yesToAllButton; }
            set
            {
                _yesToAllButton = value;
            }
        }
        public bool NoToAllButton
        {
            get { return _noToAllButton; }
            set
            {
                _noToAllButton = value;
            }
        }
        #endregion MessageVariables
       
    }

    #endregion MessageViewModel
}
