using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Client.Email.Preview
{
  partial class CtrlEmailPreview
  {
    private System.ComponentModel.IContainer _components = null;
    private DevExpress.XtraEditors.PanelControl m_pnlViewer;
    private DevExpress.XtraEditors.PanelControl m_pnlCalendarHeader;
    private DevExpress.Utils.Layout.TablePanel tablePanel1;
    private CtrlEmailHeader m_ctrlEmailHeader;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (_components != null))
      {
        _components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      m_pnlViewer = new DevExpress.XtraEditors.PanelControl();
      m_pnlCalendarHeader = new DevExpress.XtraEditors.PanelControl();
      tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
      m_ctrlEmailHeader = new CtrlEmailHeader();
      ((System.ComponentModel.ISupportInitialize)m_pnlViewer).BeginInit();
      ((System.ComponentModel.ISupportInitialize)m_pnlCalendarHeader).BeginInit();
      ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
      tablePanel1.SuspendLayout();
      SuspendLayout();
      // 
      // m_pnlViewer
      // 
      m_pnlViewer.Appearance.BackColor = Color.White;
      m_pnlViewer.Appearance.Options.UseBackColor = true;
      m_pnlViewer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      tablePanel1.SetColumn(m_pnlViewer, 0);
      m_pnlViewer.Dock = DockStyle.Fill;
      m_pnlViewer.Location = new Point(3, 132);
      m_pnlViewer.Name = "m_pnlViewer";
      tablePanel1.SetRow(m_pnlViewer, 2);
      m_pnlViewer.Size = new Size(531, 265);
      m_pnlViewer.TabIndex = 2;
      // 
      // m_pnlCalendarHeader
      // 
      m_pnlCalendarHeader.Appearance.BackColor = Color.White;
      m_pnlCalendarHeader.Appearance.Options.UseBackColor = true;
      m_pnlCalendarHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      tablePanel1.SetColumn(m_pnlCalendarHeader, 0);
      m_pnlCalendarHeader.Location = new Point(3, 96);
      m_pnlCalendarHeader.Name = "m_pnlCalendarHeader";
      tablePanel1.SetRow(m_pnlCalendarHeader, 1);
      m_pnlCalendarHeader.Size = new Size(531, 30);
      m_pnlCalendarHeader.TabIndex = 1;
      // 
      // tablePanel1
      // 
      tablePanel1.Appearance.BackColor = Color.White;
      tablePanel1.Appearance.Options.UseBackColor = true;
      tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
      tablePanel1.Controls.Add(m_ctrlEmailHeader);
      tablePanel1.Controls.Add(m_pnlViewer);
      tablePanel1.Controls.Add(m_pnlCalendarHeader);
      tablePanel1.Dock = DockStyle.Fill;
      tablePanel1.Location = new Point(0, 0);
      tablePanel1.Name = "tablePanel1";
      tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 87F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
      tablePanel1.Size = new Size(537, 400);
      tablePanel1.TabIndex = 3;
      // 
      // m_ctrlEmailHeader
      // 
      m_ctrlEmailHeader.Appearance.BackColor = Color.White;
      m_ctrlEmailHeader.Appearance.Options.UseBackColor = true;
      tablePanel1.SetColumn(m_ctrlEmailHeader, 0);
      m_ctrlEmailHeader.Dock = DockStyle.Fill;
      m_ctrlEmailHeader.Location = new Point(3, 3);
      m_ctrlEmailHeader.Name = "m_ctrlEmailHeader";
      tablePanel1.SetRow(m_ctrlEmailHeader, 0);
      m_ctrlEmailHeader.Size = new Size(531, 87);
      m_ctrlEmailHeader.TabIndex = 3;
      // 
      // CtrlEmailPreview
      // 
      Appearance.BackColor = Color.White;
      Appearance.Options.UseBackColor = true;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(tablePanel1);
      Name = "CtrlEmailPreview";
      Size = new Size(537, 400);
      ((System.ComponentModel.ISupportInitialize)m_pnlViewer).EndInit();
      ((System.ComponentModel.ISupportInitialize)m_pnlCalendarHeader).EndInit();
      ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
      tablePanel1.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion
  }
}
