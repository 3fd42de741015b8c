namespace PELDEBEX.Client.Email.Preview;

partial class CtrlLoading
{
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.ProgressBarControl m_pgbDowload;
    private System.Windows.Forms.Label m_lblTotalresult;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_pgbDowload = new DevExpress.XtraEditors.ProgressBarControl();
      this.m_lblTotalresult = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.m_pgbDowload.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // m_pgbDowload
      // 
      this.m_pgbDowload.Location = new System.Drawing.Point(22, 55);
      this.m_pgbDowload.Name = "m_pgbDowload";
      this.m_pgbDowload.Size = new System.Drawing.Size(308, 14);
      this.m_pgbDowload.TabIndex = 1;
      // 
      // m_lblTotalresult
      // 
      this.m_lblTotalresult.AutoSize = true;
      this.m_lblTotalresult.Font = new System.Drawing.Font("Tahoma", 7.5F);
      this.m_lblTotalresult.Location = new System.Drawing.Point(22, 39);
      this.m_lblTotalresult.Name = "m_lblTotalresult";
      this.m_lblTotalresult.Size = new System.Drawing.Size(74, 12);
      this.m_lblTotalresult.TabIndex = 0;
      // 
      // CtrlLoading
      // 
      this.Appearance.BackColor = System.Drawing.Color.White;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_pgbDowload);
      this.Controls.Add(this.m_lblTotalresult);
      this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.Name = "CtrlLoading";
      this.Size = new System.Drawing.Size(537, 346);
      ((System.ComponentModel.ISupportInitialize)(this.m_pgbDowload.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
}
