namespace PELDEBEX.Client.Email.Preview
{
    partial class frmAttachment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                Language.LanguageService.LanguageChanged -= new Language.LanguageChangedDlg(LanguageService_OnLanguageChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAttachment));
            this.m_cmdCopy = new DevExpress.XtraEditors.SimpleButton();
            this.m_grpLine = new DevExpress.XtraEditors.GroupControl();
            this.m_picSecurityWarning = new System.Windows.Forms.PictureBox();
            this.m_lblFrom = new System.Windows.Forms.Label();
            this.m_lblFrom2 = new System.Windows.Forms.Label();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_lblType2 = new System.Windows.Forms.Label();
            this.m_lblFilename = new System.Windows.Forms.Label();
            this.m_lblFilename2 = new System.Windows.Forms.Label();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_picType = new System.Windows.Forms.PictureBox();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdOpen = new DevExpress.XtraEditors.SimpleButton();
            this.m_lblAsk = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picSecurityWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picType)).BeginInit();
            this.SuspendLayout();
            //
            // m_cmdCopy
            //
            this.m_cmdCopy.Location = new System.Drawing.Point(62, 123);
            this.m_cmdCopy.Name = "m_cmdCopy";
            this.m_cmdCopy.Size = new System.Drawing.Size(72, 23);
            this.m_cmdCopy.TabIndex = 36;
            this.m_cmdCopy.Text = "&Copy";
            //
            // m_grpLine
            //
            this.m_grpLine.Location = new System.Drawing.Point(-10, 155);
            this.m_grpLine.Name = "m_grpLine";
            this.m_grpLine.Size = new System.Drawing.Size(388, 4);
            this.m_grpLine.TabIndex = 35;
            this.m_grpLine.Text = "m_grpLine";
            //
            // m_picSecurityWarning
            //
            this.m_picSecurityWarning.Image = ((System.Drawing.Image)(resources.GetObject("m_picSecurityWarning.Image")));
            this.m_picSecurityWarning.Location = new System.Drawing.Point(22, 171);
            this.m_picSecurityWarning.Name = "m_picSecurityWarning";
            this.m_picSecurityWarning.Size = new System.Drawing.Size(32, 32);
            this.m_picSecurityWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picSecurityWarning.TabIndex = 34;
            this.m_picSecurityWarning.TabStop = false;
            //
            // m_lblFrom
            //
            this.m_lblFrom.AutoSize = true;
            this.m_lblFrom.Location = new System.Drawing.Point(138, 87);
            this.m_lblFrom.Name = "m_lblFrom";
            this.m_lblFrom.Size = new System.Drawing.Size(48, 13);
            this.m_lblFrom.TabIndex = 33;
            this.m_lblFrom.Text = "Alex Sample";
            //
            // m_lblFrom2
            //
            this.m_lblFrom2.AutoSize = true;
            this.m_lblFrom2.Location = new System.Drawing.Point(89, 87);
            this.m_lblFrom2.Name = "m_lblFrom2";
            this.m_lblFrom2.Size = new System.Drawing.Size(35, 13);
            this.m_lblFrom2.TabIndex = 32;
            this.m_lblFrom2.Text = "From:";
            //
            // m_lblType
            //
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(138, 65);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(59, 13);
            this.m_lblType.TabIndex = 31;
            this.m_lblType.Text = "Application";
            //
            // m_lblType2
            //
            this.m_lblType2.AutoSize = true;
            this.m_lblType2.Location = new System.Drawing.Point(90, 65);
            this.m_lblType2.Name = "m_lblType2";
            this.m_lblType2.Size = new System.Drawing.Size(35, 13);
            this.m_lblType2.TabIndex = 30;
            this.m_lblType2.Text = "Type:";
            //
            // m_lblFilename
            //
            this.m_lblFilename.AutoSize = true;
            this.m_lblFilename.Location = new System.Drawing.Point(138, 43);
            this.m_lblFilename.Name = "m_lblFilename";
            this.m_lblFilename.Size = new System.Drawing.Size(71, 13);
            this.m_lblFilename.TabIndex = 29;
            this.m_lblFilename.Text = "WISetup.exe";
            //
            // m_lblFilename2
            //
            this.m_lblFilename2.AutoSize = true;
            this.m_lblFilename2.Location = new System.Drawing.Point(86, 43);
            this.m_lblFilename2.Name = "m_lblFilename2";
            this.m_lblFilename2.Size = new System.Drawing.Size(38, 13);
            this.m_lblFilename2.TabIndex = 23;
            this.m_lblFilename2.Text = "Name:";
            //
            // m_lblCaption
            //
            this.m_lblCaption.AutoSize = true;
            this.m_lblCaption.Location = new System.Drawing.Point(22, 11);
            this.m_lblCaption.Name = "m_lblCaption";
            this.m_lblCaption.Size = new System.Drawing.Size(189, 13);
            this.m_lblCaption.TabIndex = 22;
            this.m_lblCaption.Text = "Do you want to open or save this file?";
            //
            // m_picType
            //
            this.m_picType.Location = new System.Drawing.Point(22, 43);
            this.m_picType.Name = "m_picType";
            this.m_picType.Size = new System.Drawing.Size(32, 32);
            this.m_picType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picType.TabIndex = 28;
            this.m_picType.TabStop = false;
            //
            // m_cmdCancel
            //
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(290, 123);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(72, 23);
            this.m_cmdCancel.TabIndex = 27;
            this.m_cmdCancel.Text = "C&ancel";
            //
            // m_cmdSave
            //
            this.m_cmdSave.Location = new System.Drawing.Point(214, 123);
            this.m_cmdSave.Name = "m_cmdSave";
            this.m_cmdSave.Size = new System.Drawing.Size(72, 23);
            this.m_cmdSave.TabIndex = 26;
            this.m_cmdSave.Text = "&Save";
            //
            // m_cmdOpen
            //
            this.m_cmdOpen.Location = new System.Drawing.Point(138, 123);
            this.m_cmdOpen.Name = "m_cmdOpen";
            this.m_cmdOpen.Size = new System.Drawing.Size(72, 23);
            this.m_cmdOpen.TabIndex = 25;
            this.m_cmdOpen.Text = "&Open";
            //
            // m_lblAsk
            //
            this.m_lblAsk.Location = new System.Drawing.Point(66, 163);
            this.m_lblAsk.Name = "m_lblAsk";
            this.m_lblAsk.Size = new System.Drawing.Size(304, 64);
            this.m_lblAsk.TabIndex = 24;
            this.m_lblAsk.Text = resources.GetString("m_lblAsk.Text");
            //
            // frmAttachment
            //
            this.AcceptButton = this.m_cmdOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.ClientSize = new System.Drawing.Size(368, 239);
            this.Controls.Add(this.m_cmdCopy);
            this.Controls.Add(this.m_grpLine);
            this.Controls.Add(this.m_picSecurityWarning);
            this.Controls.Add(this.m_lblFrom);
            this.Controls.Add(this.m_lblFrom2);
            this.Controls.Add(this.m_lblType);
            this.Controls.Add(this.m_lblType2);
            this.Controls.Add(this.m_lblFilename);
            this.Controls.Add(this.m_lblFilename2);
            this.Controls.Add(this.m_lblCaption);
            this.Controls.Add(this.m_picType);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdSave);
            this.Controls.Add(this.m_cmdOpen);
            this.Controls.Add(this.m_lblAsk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAttachment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Attachment Download";
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picSecurityWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton m_cmdCopy;
        private DevExpress.XtraEditors.GroupControl m_grpLine;
        private System.Windows.Forms.PictureBox m_picSecurityWarning;
        private System.Windows.Forms.Label m_lblFrom;
        private System.Windows.Forms.Label m_lblFrom2;
        private System.Windows.Forms.Label m_lblType;
        private System.Windows.Forms.Label m_lblType2;
        private System.Windows.Forms.Label m_lblFilename;
        private System.Windows.Forms.Label m_lblFilename2;
        private System.Windows.Forms.Label m_lblCaption;
        private System.Windows.Forms.PictureBox m_picType;
        private DevExpress.XtraEditors.SimpleButton m_cmdCancel;
        private DevExpress.XtraEditors.SimpleButton m_cmdSave;
        private DevExpress.XtraEditors.SimpleButton m_cmdOpen;
        private System.Windows.Forms.Label m_lblAsk;
    }
}
