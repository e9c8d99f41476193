/*
 * Creates a license information form and hosts it inside this user control, stretched to fill it,
 * so it can sit in a docking layout; AACLicInfo exposes the hosted form.
 */
using System.Windows.Forms;

namespace Jalvelin.AAC
{
    /// <summary>
    /// Docking control containing the form that displays license information.
    /// </summary>
    public class AACLicenseInfoCtrl : UserControl
    {
        private AACLicenseInfo _licenseFrm;
        private System.ComponentModel.IContainer components;

        public AACLicenseInfoCtrl()
        {
            InitializeComponent();
            _licenseFrm = new AACLicenseInfo(true);
            this.EmbedForm(_licenseFrm);
        }

        public void EmbedForm(Form licenseForm)
        {
            // A form must stop being top-level before it can be added to another control's
            // Controls collection, or Add throws.
            licenseForm.TopLevel = false;
            licenseForm.FormBorderStyle = FormBorderStyle.None;
            licenseForm.Visible = true;
            licenseForm.Dock = DockStyle.Fill;
            this.Controls.Add(licenseForm);
        }

        public AACLicenseInfo AACLicInfo
        {
            get { return _licenseFrm; }
        }

        /// <summary>
        /// The embedded form is a child control, so the base class disposes it along with the other
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(863, 221);
            this.Name = "AACLicenseInfoCtrl";
            this.Size = new System.Drawing.Size(966, 243);
            this.ResumeLayout(false);
        }
    }
}
