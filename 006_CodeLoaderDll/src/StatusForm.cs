/*
 * Status window for a programming run. Text arrives through an EventStream and progress through
 * UpdateProgressBar, and both move onto the UI thread when called from another thread.
 * ProgrammingBegun and ProgrammingDone switch the wait cursor and add SUCCESS or FAIL to the
 * title. Done stays disabled until a completion message or the error view. Closing before then
 * asks for confirmation, and a confirmed close marks the form aborted and raises
 * ProgrammingAbortEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EventStream;

namespace CodeLoaderDll
{
    public partial class StatusForm : Form
    {
        /// <summary>
        /// The constructor subscribes OnStreamWriteEvent, so each write to this stream replaces the
        /// status box text.
        /// </summary>
        public EventStream.EventStream feedbackPipe;
        public delegate void CloseDelegate();
        /// <summary>
        /// Bound to KillWindow in the constructor, so the owner can close the window through it.
        /// </summary>
        public CloseDelegate CloseStatWin;
        /// <summary>
        /// Set by ProgrammingDone before EnableControls(true) reads it to pick the title suffix.
        /// </summary>
        private bool reportSuccess = false;
        /// <summary>
        /// Set once the user confirms an early close; while true, stream write events are ignored.
        /// </summary>
        private bool isAborted;
        public event ProgrammingAbortEventHandler ProgrammingAbortEvent;

        private delegate void TextWriteDelegate(string txt);
        private delegate void ProgressBarValueDelegate(int val);

        public StatusForm(System.Windows.Forms.Form parent)
        {
            InitializeComponent();
            // The designer sets StartPosition to Manual, so the window opens at the parent's
            // top-left corner.
            this.Location = parent.Location;
            feedbackPipe = new EventStream.EventStream();
            feedbackPipe.StreamWriteEvent += new StreamWriteEventHandler(this.OnStreamWriteEvent);
            // Done stays disabled until a completion message arrives or ToggleErrorView runs;
            // closing while it is disabled asks for confirmation.
            this.btnDone.Enabled = false;
            this.CloseStatWin = new CloseDelegate(this.KillWindow);
        }
        public StatusForm(string identifier, Form parent) : this(parent)
        {
            this.Text = string.Format("Status - {0}", identifier);
        }

        public Button Done
        {
            get { return this.btnDone; }
            private set { ;}
        }

        public string MessageText
        {
            set { this.txtStatus.Text = value; }
        }

        public void OnStreamWriteEvent(object sender, StreamWriteEventArgs args)
        {
            // Marshals to the UI thread until the user confirms an abort. After that, updates are
            // dropped.
            if (this.isAborted)
            {
                return;
            }
            if (this.InvokeRequired && (!this.isAborted))
            {
                TextWriteDelegate bleh = new TextWriteDelegate(this.UpdateStatusBox);
                // Invoke blocks the writing thread until the UI thread has updated the text box.
                this.Invoke(bleh, new object[] { args.textin});
            }
            else
            {
                this.UpdateStatusBox(args.textin);
            }
        }

        private void UpdateStatusBox(string txt)
        {
            // Each message replaces the previous text instead of appending to it. The check below
            // is a case-sensitive substring match, so a message such as "Download completed at
            // 100%" also enables Done.
            this.txtStatus.Clear();
            this.txtStatus.Text = txt;

            //disable controls if done
            if (txt.Trim().Contains("Done") ||
                txt.Trim().Contains("Download completed") ||
                txt.Trim().Contains("Upload completed"))
            {
                // Fix the cursors and stuff.
                this.Cursor = Cursors.Default;
                this.progressBar1.Cursor = Cursors.Default;
                this.txtStatus.Cursor = Cursors.Default;

                // With Done enabled, StatusForm_Closing lets the form close without the
                // confirmation prompt.
                this.btnDone.Enabled = true;
            }
        }
      
        public void UpdateProgressBar(int pcntDone)
        {
            if (this.progressBar1.InvokeRequired)
            {
                ProgressBarValueDelegate updater = new ProgressBarValueDelegate(this.SetProgressBarValue);
                this.Invoke(updater, new object[] { pcntDone });
            }
            else
            {
                this.SetProgressBarValue(pcntDone);
            }
        }

        private void StatusForm_Load(object sender, EventArgs e)
        {
            this.progressBar1.Value = 0;
        }

        private void SetProgressBarValue(int val)
        {
            // The designer keeps the default 0 to 100 range, and ProgressBar.Value throws for
            // values outside it.
            this.progressBar1.Value = val;
        }

        // Cross thread protected enable.
        private delegate void EnableControlsDelegate(bool en);
        public void EnableControls(bool enable)
        {
            // Called with false when programming begins and true when it ends. With true the title
            // gains a suffix, e.g. "Status" becomes "Status ... FAIL!" when reportSuccess is
            // false.
            this.Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
            if (enable)
            {
                this.Text = this.Text + ((reportSuccess == true) ? " ... SUCCESS!" : " ... FAIL!");
            }
        }

        // Event handlers
        public void ProgrammingBegun(object sender, ProgrammingBegunEventArgs args)
        {
            if (this.InvokeRequired)
            {
                EnableControlsDelegate edel = new EnableControlsDelegate(this.EnableControls);
                this.Invoke(edel, new object[] { false });
            }
            else
            {
                this.EnableControls(false);
            }
        }

        public void ProgrammingDone(object sender, ProgrammingDoneEventArgs args)
        {
            // Stored before the UI-thread call so EnableControls sees the result when it builds
            // the title.
            this.reportSuccess = args.successful;

            if (this.InvokeRequired)
            {
                EnableControlsDelegate edel = new EnableControlsDelegate(this.EnableControls);
                this.Invoke(edel, new object[] { true });
            }
            else
            {
                this.EnableControls(true);
            }
        }

        private void StatusForm_Shown(object sender, EventArgs e)
        {
            this.progressBar1.Focus();
        }

        private void StatusForm_Closing(object sender, FormClosingEventArgs e)
        {
            // A disabled Done means no completion has been reported yet, so the user must confirm
            // the close.
            if (!this.btnDone.Enabled)
            {
                int success = (int)MessageBox.Show(
                    "Are you sure you want to close the status window?",
                    "Program Load Alert",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question);
                // Cancel keeps the form open and still accepting stream updates.
                if (success == (int)DialogResult.Cancel)
                {
                    e.Cancel = true;
                    this.isAborted = false;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    this.progressBar1.Cursor = Cursors.Default;
                    this.txtStatus.Cursor = Cursors.Default;

                    // From here on OnStreamWriteEvent drops writes, and the abort event is raised
                    // with successful set to true.
                    this.isAborted = true;
                    if (this.ProgrammingAbortEvent != null)
                        this.ProgrammingAbortEvent(this,new ProgrammingAbortEventArgs(true));
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        // This is called by code loader from the main thread.
        private void KillWindow()
        {
            // Goes through StatusForm_Closing, so the confirmation prompt still appears if Done is
            // disabled.
            this.Close();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            KillWindow();
        }


        /// <summary>
        /// Hides the progress bar when enabled is true and turns the text red in either case. It
        /// also appends the result to the title and enables Done.
        /// </summary>
        public void ToggleErrorView(bool enabled)
        {
            this.progressBar1.Visible = !enabled;
            this.txtStatus.ForeColor = Color.Red;
            this.EnableControls(true);
            this.btnDone.Enabled = true;
            
        }
    }

    /// <summary>
    /// StatusForm creates this only when the user confirms an early close, with successful set to
    /// true.
    /// </summary>
    public class ProgrammingAbortEventArgs : EventArgs
    {
        public bool successful;

        public ProgrammingAbortEventArgs(bool success)
        {
            successful = success;
        }
    }
}
