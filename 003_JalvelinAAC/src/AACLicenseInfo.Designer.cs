namespace Jalvelin.AAC
{
    partial class AACLicenseInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabCtrlAACLicense = new System.Windows.Forms.TabControl();
            this.tabPageAACLicenses = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridViewAACLicenses = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSecurityAuthenticate = new System.Windows.Forms.Button();
            this.btnAuthenticate = new System.Windows.Forms.Button();
            this.tabPageAACP25Networks = new System.Windows.Forms.TabPage();
            this.dataGridViewP25Networks = new System.Windows.Forms.DataGridView();
            this.tabPageAACSecurity = new System.Windows.Forms.TabPage();
            this.dataGridViewsSecurityKeys = new System.Windows.Forms.DataGridView();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabCtrlAACLicense.SuspendLayout();
            this.tabPageAACLicenses.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAACLicenses)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPageAACP25Networks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP25Networks)).BeginInit();
            this.tabPageAACSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewsSecurityKeys)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCtrlAACLicense
            // 
            this.tabCtrlAACLicense.Controls.Add(this.tabPageAACLicenses);
            this.tabCtrlAACLicense.Controls.Add(this.tabPageAACP25Networks);
            this.tabCtrlAACLicense.Controls.Add(this.tabPageAACSecurity);
            this.tabCtrlAACLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpKeyword(this.tabCtrlAACLicense, "html/AAC_Licenses.htm");
            this.helpProvider1.SetHelpNavigator(this.tabCtrlAACLicense, System.Windows.Forms.HelpNavigator.Topic);
            this.tabCtrlAACLicense.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlAACLicense.Name = "tabCtrlAACLicense";
            this.tabCtrlAACLicense.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabCtrlAACLicense, true);
            this.tabCtrlAACLicense.Size = new System.Drawing.Size(950, 205);
            this.tabCtrlAACLicense.TabIndex = 0;
            this.tabCtrlAACLicense.SelectedIndexChanged += new System.EventHandler(this.tabCtrlAACLicense_SelectedIndexChanged);
            // 
            // tabPageAACLicenses
            // 
            this.tabPageAACLicenses.Controls.Add(this.panel2);
            this.tabPageAACLicenses.Location = new System.Drawing.Point(4, 22);
            this.tabPageAACLicenses.Name = "tabPageAACLicenses";
            this.tabPageAACLicenses.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAACLicenses.Size = new System.Drawing.Size(942, 179);
            this.tabPageAACLicenses.TabIndex = 0;
            this.tabPageAACLicenses.Text = "AAC Licenses";
            this.tabPageAACLicenses.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(936, 173);
            this.panel2.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridViewAACLicenses);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 22);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(936, 151);
            this.panel3.TabIndex = 6;
            // 
            // dataGridViewAACLicenses
            // 
            this.dataGridViewAACLicenses.AllowUserToAddRows = false;
            this.dataGridViewAACLicenses.AllowUserToDeleteRows = false;
            this.dataGridViewAACLicenses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewAACLicenses.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAACLicenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAACLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewAACLicenses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewAACLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAACLicenses.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.helpProvider1.SetHelpKeyword(this.dataGridViewAACLicenses, "html/AAC_Licenses_Info.htm");
            this.helpProvider1.SetHelpNavigator(this.dataGridViewAACLicenses, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewAACLicenses.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAACLicenses.MultiSelect = false;
            this.dataGridViewAACLicenses.Name = "dataGridViewAACLicenses";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAACLicenses.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewAACLicenses.RowHeadersVisible = false;
            this.dataGridViewAACLicenses.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewAACLicenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dataGridViewAACLicenses, true);
            this.dataGridViewAACLicenses.Size = new System.Drawing.Size(936, 151);
            this.dataGridViewAACLicenses.TabIndex = 5;
            this.dataGridViewAACLicenses.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridViewAACLicenses.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewAACLicenses_CellMouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSecurityAuthenticate);
            this.panel1.Controls.Add(this.btnAuthenticate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(936, 22);
            this.panel1.TabIndex = 4;
            // 
            // btnSecurityAuthenticate
            // 
            this.btnSecurityAuthenticate.BackColor = System.Drawing.SystemColors.Control;
            this.btnSecurityAuthenticate.Location = new System.Drawing.Point(121, 0);
            this.btnSecurityAuthenticate.Name = "btnSecurityAuthenticate";
            this.btnSecurityAuthenticate.Size = new System.Drawing.Size(157, 23);
            this.btnSecurityAuthenticate.TabIndex = 2;
            this.btnSecurityAuthenticate.Text = "Authenticate Security Keys...";
            this.btnSecurityAuthenticate.UseVisualStyleBackColor = false;
            this.btnSecurityAuthenticate.Click += new System.EventHandler(this.btnSecurityAuthenticate_Click);
            // 
            // btnAuthenticate
            // 
            this.btnAuthenticate.BackColor = System.Drawing.SystemColors.Control;
            this.btnAuthenticate.Enabled = false;
            this.helpProvider1.SetHelpKeyword(this.btnAuthenticate, "html/License_Authenticate.htm");
            this.helpProvider1.SetHelpNavigator(this.btnAuthenticate, System.Windows.Forms.HelpNavigator.Topic);
            this.btnAuthenticate.Location = new System.Drawing.Point(0, -1);
            this.btnAuthenticate.Name = "btnAuthenticate";
            this.helpProvider1.SetShowHelp(this.btnAuthenticate, true);
            this.btnAuthenticate.Size = new System.Drawing.Size(115, 23);
            this.btnAuthenticate.TabIndex = 1;
            this.btnAuthenticate.Text = "Authenticate...";
            this.btnAuthenticate.UseVisualStyleBackColor = false;
            this.btnAuthenticate.Click += new System.EventHandler(this.btnAuth_Click);
            // 
            // tabPageAACP25Networks
            // 
            this.tabPageAACP25Networks.Controls.Add(this.dataGridViewP25Networks);
            this.tabPageAACP25Networks.Location = new System.Drawing.Point(4, 22);
            this.tabPageAACP25Networks.Name = "tabPageAACP25Networks";
            this.tabPageAACP25Networks.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAACP25Networks.Size = new System.Drawing.Size(942, 179);
            this.tabPageAACP25Networks.TabIndex = 1;
            this.tabPageAACP25Networks.Text = "AAC P25 Networks";
            this.tabPageAACP25Networks.UseVisualStyleBackColor = true;
            // 
            // dataGridViewP25Networks
            // 
            this.dataGridViewP25Networks.AllowUserToAddRows = false;
            this.dataGridViewP25Networks.AllowUserToDeleteRows = false;
            this.dataGridViewP25Networks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewP25Networks.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewP25Networks.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewP25Networks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewP25Networks.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewP25Networks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewP25Networks.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.helpProvider1.SetHelpKeyword(this.dataGridViewP25Networks, "html/AAC_P25Networks_Info.htm");
            this.helpProvider1.SetHelpNavigator(this.dataGridViewP25Networks, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewP25Networks.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewP25Networks.Name = "dataGridViewP25Networks";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewP25Networks.RowHeadersVisible = false;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewP25Networks.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewP25Networks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dataGridViewP25Networks, true);
            this.dataGridViewP25Networks.Size = new System.Drawing.Size(936, 173);
            this.dataGridViewP25Networks.TabIndex = 4;
            // 
            // tabPageAACSecurity
            // 
            this.tabPageAACSecurity.Controls.Add(this.dataGridViewsSecurityKeys);
            this.tabPageAACSecurity.Location = new System.Drawing.Point(4, 22);
            this.tabPageAACSecurity.Name = "tabPageAACSecurity";
            this.tabPageAACSecurity.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAACSecurity.Size = new System.Drawing.Size(942, 179);
            this.tabPageAACSecurity.TabIndex = 2;
            this.tabPageAACSecurity.Text = "Security Keys";
            this.tabPageAACSecurity.UseVisualStyleBackColor = true;
            // 
            // dataGridViewsSecurityKeys
            // 
            this.dataGridViewsSecurityKeys.AllowUserToAddRows = false;
            this.dataGridViewsSecurityKeys.AllowUserToDeleteRows = false;
            this.dataGridViewsSecurityKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewsSecurityKeys.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewsSecurityKeys.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewsSecurityKeys.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewsSecurityKeys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewsSecurityKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewsSecurityKeys.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewsSecurityKeys.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.helpProvider1.SetHelpKeyword(this.dataGridViewsSecurityKeys, "html/AAC_P25Networks_Info.htm");
            this.helpProvider1.SetHelpNavigator(this.dataGridViewsSecurityKeys, System.Windows.Forms.HelpNavigator.Topic);
            this.dataGridViewsSecurityKeys.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewsSecurityKeys.Name = "dataGridViewsSecurityKeys";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewsSecurityKeys.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewsSecurityKeys.RowHeadersVisible = false;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewsSecurityKeys.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewsSecurityKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dataGridViewsSecurityKeys, true);
            this.dataGridViewsSecurityKeys.Size = new System.Drawing.Size(943, 168);
            this.dataGridViewsSecurityKeys.TabIndex = 5;
            // 
            // AACLicenseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(950, 205);
            this.ControlBox = false;
            this.Controls.Add(this.tabCtrlAACLicense);
            this.helpProvider1.SetHelpKeyword(this, "html/AAC_Information.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(863, 221);
            this.Name = "AACLicenseInfo";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AAC Information";
            this.Load += new System.EventHandler(this.AACLicenseInfo_Load);
            this.tabCtrlAACLicense.ResumeLayout(false);
            this.tabPageAACLicenses.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAACLicenses)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabPageAACP25Networks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP25Networks)).EndInit();
            this.tabPageAACSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewsSecurityKeys)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabCtrlAACLicense;
        private System.Windows.Forms.TabPage tabPageAACLicenses;
        private System.Windows.Forms.TabPage tabPageAACP25Networks;
        private System.Windows.Forms.DataGridView dataGridViewP25Networks;
        private System.Windows.Forms.Button btnAuthenticate;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridViewAACLicenses;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button btnSecurityAuthenticate;
        private System.Windows.Forms.TabPage tabPageAACSecurity;
        private System.Windows.Forms.DataGridView dataGridViewsSecurityKeys;
    }
}
