/*
 * Modal password prompt used by the license window. The caller sets the license ID, name, prompt
 * text and attempt count, calls ShowDialog, and then reads PasswordResult and PASSWORD. Loaded
 * resets the result to None and fills the labels; the OK and Cancel handlers close the window and
 * set the result. Enter and Escape in the password box are routed to those handlers, so a result
 * of None after closing means neither a non-blank OK nor Cancel completed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Jalvelin.AAC
{
    /// <summary>
    /// Interaction logic for AacPCPassword.xaml
    /// </summary>
    public partial class AACPCPassword : Window
    {
        #region Local members
        /// <summary>
        /// Shown in the label only when the window loads, so it must be set before ShowDialog.
        /// </summary>
        public int Attempts
        {
            get
            {
                return this.inCorrectAttempts;
            }
            set
            {
                this.inCorrectAttempts = value;
            }
        }
        /// <summary>
        /// Reset to false on each load; the handlers here report through PasswordResult instead.
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return this.isCancel;
            }
            set
            {
                this.isCancel = value;
            }
        }

        int inCorrectAttempts;

        public string LicenseID
        {
            get
            {
                return this.licenseID;
            }
            set
            {
                this.licenseID = value;
            }
        }

        public string PASSWORD
        {
            get
            {
                return this.strPassword;
            } 
            set
            {
                this.strPassword = value;
            }

        }

        string licenseID;
        string strPassword;
        bool isCancel;

        /// <summary>
        /// Holds None, OK or Cancel, set by the load and button handlers.
        /// </summary>
        public MessageBoxResult PasswordResult;

        public string WindowTitle { get; set; }
        public string LicenseName
        {
            get
            {
                return this.licenseName;
            }
            set
            {
                this.licenseName = value;
            }
        }

        /// <summary>
        /// When true, the license ID and, in parentheses, the license name are appended to the
        /// prompt label.
        /// </summary>
        public bool IsFromUtility
        {
            get
            {
                return this.isFromUtility;
            }
            set
            {
                this.isFromUtility = value;
            }
        }

        public string DongleInfo
        {
            get
            {
                return this.dongleInfo;
            }
            set
            {
                this.dongleInfo = value;
            }
        }

        string dongleInfo;
        string attemptsInfo;
        string licenseName;
        bool isFromUtility;

        /// <summary>
        /// Copy of the password box taken on OK; PASSWORD holds the same text and is also refreshed
        /// on each key press.
        /// </summary>
        public string AACPassword { get; set; }

        #endregion

        #region Constructors
        public AACPCPassword()
        {
            InitializeComponent();
            // The window is its own binding source.
            this.DataContext = this;
            attemptsInfo = "Incorrect Password Attempts: ";
            isFromUtility = false;
            this.Loaded += new RoutedEventHandler(AACPCPassword_Loaded);  
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Empties the box and PASSWORD and refocuses the box for another entry.
        /// </summary>
        public void TxtClean()
        {
            TxtAACPassword.Password = "";
            this.PASSWORD = this.TxtAACPassword.Password;
            TxtAACPassword.Focus();
        }
        #endregion

        #region Event handlers
        void AACPCPassword_Loaded(object sender, RoutedEventArgs e)
        {
            // Resetting here means a window closed without OK or Cancel reports None.
            PasswordResult = MessageBoxResult.None;
            string attempts = attemptsInfo + this.Attempts.ToString();
            lblPasswordAttempt.Content = attempts;
            string dongleInfo = this.dongleInfo;
            if (isFromUtility)
            { 
                dongleInfo = this.dongleInfo + licenseID + " (" + licenseName + ")";
            }
            lblAACPassword.Content = dongleInfo;
            txtDongleID.Text = licenseID;
            this.IsCancel = false;
            TxtAACPassword.Focus();
        }

        /// <summary>
        /// The window closes before the blank check; a blank or whitespace password shows a message
        /// and returns with PasswordResult still None, which the license window treats as cancel.
        /// </summary>
        public void AACOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.AACPassword = TxtAACPassword.Password;
                Close();
                PASSWORD = TxtAACPassword.Password;
                if (PASSWORD.Trim() == string.Empty)
                {
                    MessageBox.Show("Password is empty.", "Radio Personality Manager", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                PasswordResult = MessageBoxResult.OK;
            }
            catch (Exception)
            {
            }
           
        }

        public void AACCancel_Click(object sender, RoutedEventArgs e)
        {
            try 
            { 
                Close(); 
                PasswordResult = MessageBoxResult.Cancel;
            }
            catch (Exception)
            {
            } 

        }

        /// <summary>
        /// PASSWORD is copied before the key takes effect; the OK handler reads the box again, so
        /// Enter still uses the full text. Handled keeps Enter and Escape from being processed
        /// further.
        /// </summary>
        private void TxtAACPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                PASSWORD = TxtAACPassword.Password;

                if (e.Key == Key.Return) //Enter
                {
                    AACOK_Click(Btnok, new RoutedEventArgs());

                    e.Handled = true;
                }

                if (e.Key == Key.Escape) //ESC
                {
                    AACCancel_Click(BtnCancel, new RoutedEventArgs());
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        private void Border_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, hence the check.
            if (e.ChangedButton == MouseButton.Left && e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
