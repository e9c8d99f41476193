using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvelin.AAC
{
    /// <summary>
    /// WinForms password prompt of the licence dialog (the twin of the WPF AACPCPassword): shows the
    /// dongle ID and the wrong-attempt count, and hands back the password typed.
    /// </summary>
    public class Password : Form
    {
        private readonly Label lblAACPassword = new Label { Left = 12, Top = 12, Width = 380 };
        private readonly TextBox txtPassword = new TextBox { Left = 12, Top = 40, Width = 380, UseSystemPasswordChar = true };
        private readonly Label lblPasswordAttempt = new Label { Left = 12, Top = 72, Width = 220 };
        private readonly Button btnOK = new Button { Text = "OK", Left = 236, Top = 70, Width = 75 };
        private readonly Button btnCancel = new Button { Text = "Cancel", Left = 317, Top = 70, Width = 75, DialogResult = DialogResult.Cancel };

        public int Attempts { get; set; }
        public bool IsCancel { get; set; }
        public string LicenseID { get; set; }
        public string PASSWORD { get; set; }
        public string DongleInfo { get; set; }

        public Password()
        {
            Text = "Password";
            ClientSize = new Size(404, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { lblAACPassword, txtPassword, lblPasswordAttempt, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += BtnOK_Click;
            Load += (s, e) =>
            {
                lblAACPassword.Text = DongleInfo + " " + LicenseID;
                lblPasswordAttempt.Text = "Incorrect Password Attempts: " + Attempts;
                IsCancel = false;
                txtPassword.Focus();
            };
            // Cancel, Escape and the close box all end the caller's prompt loop.
            FormClosing += (s, e) => IsCancel = DialogResult != DialogResult.OK;
        }

        /// <summary>Clears the box and the stored password after a failed check.</summary>
        public void TxtClean()
        {
            txtPassword.Text = string.Empty;
            PASSWORD = string.Empty;
            txtPassword.Focus();
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            PASSWORD = txtPassword.Text;
            if (PASSWORD.Trim() == string.Empty)
            {
                MessageBox.Show("Password is empty.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
