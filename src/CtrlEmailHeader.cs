/*
 * Shows the header of a previewed email: subject, sender, recipients, send time and an attachment
 * icon whose hover opens a popup menu of attachments. Callers fill it through LoadingCtrl while a
 * message loads, LoadCtrl once cached preview data is ready, and ResetCtrl to blank it. Each of
 * these calls first drops the previous attachment menu items and their click handlers. Attachment
 * items take icons from the shared shell icon list, carry their attachment in Tag and open an
 * attachment window when clicked. Look-and-feel and language events keep editor colors, row
 * spacing and captions current until Dispose detaches them.
 */
#region --- Imports ---

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;

#endregion

namespace PELDEBEX.Client.Email.Preview
{
    public class CtrlEmailHeader : XtraUserControl
    {
        /// <summary>
        /// Menu items built for the current message, kept so their click handlers can be detached
        /// before the bar manager's items are cleared.
        /// </summary>
        private IList<BarButtonItem> _attachments;
        private System.ComponentModel.IContainer components;
        private TextEdit medtDate;
        private TextEdit medtTo;
        private TextEdit medtFrom;
        private TextEdit medtSubject;
        /// <summary>
        /// Hovering this icon opens popupMenu1 at the cursor; the icon is visible only when the
        /// loaded message has attachments.
        /// </summary>
        private PictureBox picAttachment;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private PopupMenu popupMenu1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private LayoutControlItem layCtrlSubject;
        private LayoutControlItem layCtrlTo;
        private LayoutControlItem layCtrlFrom;
        private LayoutControlItem layCtrlDate;
        private LayoutControlItem layCtrlAttachment;
        private SimpleSeparator simpleSeparator1;
        private EmptySpaceItem emptySpaceItem3;

        public CtrlEmailHeader()
        {
            _attachments = new List<BarButtonItem>();

            InitializeComponent();

            // Must run after InitializeComponent, because it uses barManager1 and the layout items
            // it creates.
            SetShellIconList();
            SetEvents();
        }

        private void SetShellIconList()
        {
            // The bar manager draws from the shared image list, so the indices returned by AddIcon
            // in LoadCtrl select the right icons.
            barManager1.Images = ShellIconList.InstanceOf().ImageList;

            ReAssignResource();
        }

        private void SetEvents()
        {
            Load += CtrlEmailHeader_Load;
            // UserLookAndFeel.Default is a static instance, so this subscription keeps the control
            // referenced until Dispose removes it.
            UserLookAndFeel.Default.StyleChanged += OnStyleChanged;
            picAttachment.MouseHover += OnPictureMouseHover;
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        private void CtrlEmailHeader_Load(object sender, System.EventArgs e)
        {
            SetReadOnlyTextEdit();
            UpdateLayoutPadding();
        }

        private void OnStyleChanged(object sender, System.EventArgs e)
        {
            SetReadOnlyTextEdit();
            UpdateLayoutPadding();
        }

        private void OnPictureMouseHover(object sender, System.EventArgs e)
        {
            var me = DXMouseEventArgs.GetMouseArgs(new MouseEventArgs(MouseButtons.Right, 1, Cursor.Position.X, Cursor.Position.Y, 0));
            me.Handled = true;

            // Attachments are chosen from the popup, so it opens on hover instead of on a click.
            popupMenu1.ShowPopup(Cursor.Position);
        }

        private void Attachment_Click(object sender, ItemClickEventArgs e)
        {
            var clsFrmAttachment = new FrmAttachment();
            // Tag holds the IAttachment that LoadCtrl stored on the item; the sender text
            // currently shown goes along with it.
            clsFrmAttachment.SetAttachmentInfo((Utils.Mail.IAttachment)e.Item.Tag, medtFrom.Text);
            clsFrmAttachment.Owner = PELDEBEX.Client.Global.Global.FrmMain;
            clsFrmAttachment.Show();
        }

        public void ResetCtrl()
        {
            UpdateLayoutPadding();

            medtSubject.Text = "";
            medtFrom.Text = "";
            medtTo.Text = "";
            medtDate.Text = "";

            // Handlers are detached before the items are cleared, so discarded items stop
            // referring back to this control.
            foreach (BarButtonItem item in _attachments)
            {
                item.ItemClick -= Attachment_Click;
            }

            _attachments = Array.Empty<BarButtonItem>();

            barManager1.Items.Clear();
            popupMenu1.ClearLinks();

            layCtrlAttachment.ContentVisible = false;
        }

        public void LoadCtrl(PreviewCacheArgs cache)
        {
            UpdateLayoutPadding();

            medtSubject.Text = cache.Subject;
            medtFrom.Text = cache.From;
            medtTo.Text = cache.ToName;
            // SentOn is converted to local time before display; LoadingCtrl shows its Timestamp as
            // given.
            var cacheStamp = cache.SentOn.ToLocalTime();
            medtDate.Text = cacheStamp.ToShortDateString() + @" " + cacheStamp.ToShortTimeString();

            foreach (BarButtonItem item in _attachments)
            {
                item.ItemClick -= Attachment_Click;
            }

            _attachments = new List<BarButtonItem>();

            barManager1.Items.Clear();
            popupMenu1.ClearLinks();

            // With no attachments the icon's content is hidden and the popup stays empty.
            if (cache.Attachments.Count != 0)
            {
                layCtrlAttachment.ContentVisible = true;

                _attachments = new List<BarButtonItem>(cache.Attachments.Count);

                foreach (Utils.Mail.IAttachment attachment in cache.Attachments)
                {
                    // Adds the file's icon to the shared list and returns its index, which becomes
                    // the item's image index.
                    int iIconIndex = ShellIconList.InstanceOf().AddIcon(attachment.Filename);

                    BarButtonItem itmAttachment = new BarButtonItem(barManager1, attachment.ToString(), iIconIndex);
                    _attachments.Add(itmAttachment);

                    popupMenu1.ItemLinks.Add(itmAttachment);
                    itmAttachment.ItemClick += Attachment_Click;

                    itmAttachment.Tag = attachment;
                }
            }
            else
            {
                layCtrlAttachment.ContentVisible = false;
            }
        }

        /// <summary>
        /// Fills the text fields and clears old attachment items but leaves the attachment icon's
        /// visibility as the previous call set it.
        /// </summary>
        public void LoadingCtrl(LoadingEmailEventArgs args)
        {
            UpdateLayoutPadding();
            
            medtSubject.Text = args.Subject;
            medtFrom.Text = args.From;
            medtTo.Text = args.To;
            medtDate.Text = args.Timestamp.ToShortDateString() + @" " + args.Timestamp.ToShortTimeString();
            
            foreach (BarButtonItem item in _attachments)
            {
                item.ItemClick -= Attachment_Click;
            }

            _attachments = new List<BarButtonItem>();

            barManager1.Items.Clear();
            popupMenu1.ClearLinks();
        }

        /// <summary>
        /// The height grows three times as fast as the subject row grows beyond 28 pixels. A
        /// 28-pixel row gives 87 + max(0, -2) = 87, and a 32-pixel row gives 87 + (4 * 3 - 2) = 97.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            const int iMinHeight = 28;
            int iExtraHeight     = layCtrlSubject.Height - iMinHeight;

            return new Size(proposedSize.Width, 87 + Math.Max(0, iExtraHeight * 3 - 2));
        }

        /// <summary>
        /// Moves the From and To items right when a larger font or skin makes the subject row
        /// taller than 28 pixels. A 33-pixel row gives an extra 5, so the left spacing is 3 + 5 / 2
        /// + 1 = 6. Rows of 28 pixels or less keep a spacing of 3.
        /// </summary>
        private void UpdateLayoutPadding()
        {
            const int iPLAYOUT_PADDING      = 3;
            const int iDEFAULT_ROW_HEIGHT   = 28;

            int iGroupHeight = layCtrlSubject.Height;
            int iExtraRow    = iGroupHeight - iDEFAULT_ROW_HEIGHT;

            var perItemPadding = new DevExpress.XtraLayout.Utils.Padding(iPLAYOUT_PADDING
                                           + (iExtraRow > 0
                                               ? (iExtraRow / 2 + 1)
                                               : 0)
                                         , 0
                                         , 0
                                         , 0);

            layCtrlTo.Spacing   = perItemPadding;
            layCtrlFrom.Spacing = perItemPadding;
        }

        #region --- Textbox Properties ---

        /// <summary>
        /// The editors have no border and are read-only; giving them the control's current
        /// BackColor lets them blend into the skin background. OnStyleChanged reapplies it after a
        /// skin change.
        /// </summary>
        private void SetReadOnlyTextEdit()
        {
            medtSubject.Properties.Appearance.BackColor
                = medtFrom.Properties.Appearance.BackColor
                = medtTo.Properties.Appearance.BackColor
                = medtDate.Properties.Appearance.BackColor
                = BackColor;

            medtSubject.Properties.Appearance.Options.UseBackColor
                = medtFrom.Properties.Appearance.Options.UseBackColor
                = medtTo.Properties.Appearance.Options.UseBackColor
                = medtDate.Properties.Appearance.Options.UseBackColor
                = true;
        }

        #endregion --- Textbox Properties ---

        /// <summary>
        /// The language event may be raised off the UI thread, so BeginInvoke queues the caption
        /// update on the control's thread.
        /// </summary>
        private void OnLanguageChanged(object sender, string lang)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReAssignResource));
                return;
            }

            ReAssignResource();
        }

        /// <summary>
        /// Only the labelled items are localized; the subject item has no visible caption.
        /// </summary>
        private void ReAssignResource()
        {
            layCtrlTo.Text          = LanguageService.GetString("Lotus_To");
            layCtrlFrom.Text        = LanguageService.GetString("Lotus_From");
            layCtrlAttachment.Text  = LanguageService.GetString("Lotus_Attachments");
            layCtrlDate.Text        = LanguageService.GetString("Lotus_Date");
        }

        /// <summary>
        /// Detaches the static look-and-feel and language events, since those would otherwise keep
        /// a disposed control alive and keep calling into it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= OnLanguageChanged;
                UserLookAndFeel.Default.StyleChanged -= OnStyleChanged;

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlEmailHeader));
            ColumnDefinition columnDefinition1 = new ColumnDefinition();
            ColumnDefinition columnDefinition2 = new ColumnDefinition();
            ColumnDefinition columnDefinition3 = new ColumnDefinition();
            RowDefinition rowDefinition1 = new RowDefinition();
            RowDefinition rowDefinition2 = new RowDefinition();
            RowDefinition rowDefinition3 = new RowDefinition();
            RowDefinition rowDefinition4 = new RowDefinition();
            medtDate = new TextEdit();
            layoutControl1 = new LayoutControl();
            medtSubject = new TextEdit();
            picAttachment = new PictureBox();
            medtTo = new TextEdit();
            medtFrom = new TextEdit();
            Root = new LayoutControlGroup();
            layCtrlSubject = new LayoutControlItem();
            layCtrlFrom = new LayoutControlItem();
            layCtrlTo = new LayoutControlItem();
            layCtrlDate = new LayoutControlItem();
            layCtrlAttachment = new LayoutControlItem();
            simpleSeparator1 = new SimpleSeparator();
            emptySpaceItem3 = new EmptySpaceItem();
            barManager1 = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            popupMenu1 = new PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(medtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(medtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(medtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(medtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            SuspendLayout();
            // 
            // medtDate
            // 
            medtDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            medtDate.EditValue = "20-7-2007 11:35";
            medtDate.Location = new Point(357, 33);
            medtDate.Name = "medtDate";
            medtDate.Properties.Appearance.BackColor = Color.White;
            medtDate.Properties.Appearance.Options.UseBackColor = true;
            medtDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            medtDate.Properties.ReadOnly = true;
            medtDate.Size = new Size(149, 18);
            medtDate.StyleController = layoutControl1;
            medtDate.TabIndex = 1;
            // 
            // layoutControl1
            // 
            layoutControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
            layoutControl1.BackColor = Color.White;
            layoutControl1.Controls.Add(medtDate);
            layoutControl1.Controls.Add(medtSubject);
            layoutControl1.Controls.Add(picAttachment);
            layoutControl1.Controls.Add(medtTo);
            layoutControl1.Controls.Add(medtFrom);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsView.UseSkinIndents = false;
            layoutControl1.Root = Root;
            layoutControl1.Size = new Size(511, 110);
            layoutControl1.TabIndex = 0;
            // 
            // medtSubject
            // 
            medtSubject.EditValue = "Test Staff Notice";
            medtSubject.Location = new Point(5, 5);
            medtSubject.Name = "medtSubject";
            medtSubject.Properties.Appearance.BackColor = Color.White;
            medtSubject.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            medtSubject.Properties.Appearance.Options.UseBackColor = true;
            medtSubject.Properties.Appearance.Options.UseFont = true;
            medtSubject.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            medtSubject.Properties.ReadOnly = true;
            medtSubject.Size = new Size(501, 18);
            medtSubject.StyleController = layoutControl1;
            medtSubject.TabIndex = 0;
            // 
            // picAttachment
            // 
            picAttachment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picAttachment.Image = (Image)resources.GetObject("picAttachment.Image");
            picAttachment.Location = new Point(357, 61);
            picAttachment.Name = "picAttachment";
            picAttachment.Size = new Size(19, 43);
            picAttachment.SizeMode = PictureBoxSizeMode.CenterImage;
            picAttachment.TabIndex = 31;
            picAttachment.TabStop = false;
            // 
            // medtTo
            // 
            medtTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            medtTo.EditValue = "sy_chau@belnemex.com.hk; mail_outlook@belnemex.com.hk";
            medtTo.Location = new Point(49, 61);
            medtTo.Name = "medtTo";
            medtTo.Properties.Appearance.BackColor = Color.White;
            medtTo.Properties.Appearance.Options.UseBackColor = true;
            medtTo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            medtTo.Properties.ReadOnly = true;
            medtTo.Size = new Size(257, 18);
            medtTo.StyleController = layoutControl1;
            medtTo.TabIndex = 2;
            // 
            // medtFrom
            // 
            medtFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            medtFrom.EditValue = "伍思樂 SL NG/HKG";
            medtFrom.Location = new Point(49, 33);
            medtFrom.Name = "medtFrom";
            medtFrom.Properties.Appearance.BackColor = Color.White;
            medtFrom.Properties.Appearance.Options.UseBackColor = true;
            medtFrom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            medtFrom.Properties.ReadOnly = true;
            medtFrom.Size = new Size(257, 18);
            medtFrom.StyleController = layoutControl1;
            medtFrom.TabIndex = 0;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] { layCtrlSubject, layCtrlFrom, layCtrlTo, layCtrlDate, layCtrlAttachment, simpleSeparator1, emptySpaceItem3 });
            Root.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            Root.Name = "Root";
            columnDefinition1.SizeType = SizeType.Percent;
            columnDefinition1.Width = 100D;
            columnDefinition2.SizeType = SizeType.Absolute;
            columnDefinition2.Width = 70D;
            columnDefinition3.SizeType = SizeType.Absolute;
            columnDefinition3.Width = 130D;
            Root.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new ColumnDefinition[] { columnDefinition1, columnDefinition2, columnDefinition3 });
            rowDefinition1.Height = 28D;
            rowDefinition1.SizeType = SizeType.AutoSize;
            rowDefinition2.Height = 28D;
            rowDefinition2.SizeType = SizeType.AutoSize;
            rowDefinition3.Height = 53D;
            rowDefinition3.SizeType = SizeType.AutoSize;
            rowDefinition4.Height = 1D;
            rowDefinition4.SizeType = SizeType.Absolute;
            Root.OptionsTableLayoutGroup.RowDefinitions.AddRange(new RowDefinition[] { rowDefinition1, rowDefinition2, rowDefinition3, rowDefinition4 });
            Root.Size = new Size(511, 110);
            Root.TextVisible = false;
            // 
            // layCtrlSubject
            // 
            layCtrlSubject.Control = medtSubject;
            layCtrlSubject.Location = new Point(0, 0);
            layCtrlSubject.Name = "layCtrlSubject";
            layCtrlSubject.OptionsTableLayoutItem.ColumnSpan = 3;
            layCtrlSubject.Size = new Size(511, 28);
            layCtrlSubject.TextSize = new Size(0, 0);
            layCtrlSubject.TextVisible = false;
            // 
            // layCtrlFrom
            // 
            layCtrlFrom.Control = medtFrom;
            layCtrlFrom.Location = new Point(0, 28);
            layCtrlFrom.Name = "layCtrlFrom";
            layCtrlFrom.OptionsTableLayoutItem.RowIndex = 1;
            layCtrlFrom.Size = new Size(311, 28);
            layCtrlFrom.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 0, 0, 0);
            layCtrlFrom.Text = "From";
            layCtrlFrom.TextSize = new Size(36, 13);
            // 
            // layCtrlTo
            // 
            layCtrlTo.Control = medtTo;
            layCtrlTo.Location = new Point(0, 56);
            layCtrlTo.Name = "layCtrlTo";
            layCtrlTo.OptionsTableLayoutItem.RowIndex = 2;
            layCtrlTo.Size = new Size(311, 53);
            layCtrlTo.Spacing = new DevExpress.XtraLayout.Utils.Padding(3, 0, 0, 0);
            layCtrlTo.Text = "To";
            layCtrlTo.TextSize = new Size(36, 13);
            // 
            // layCtrlDate
            // 
            layCtrlDate.Control = medtDate;
            layCtrlDate.Location = new Point(311, 28);
            layCtrlDate.Name = "layCtrlCc";
            layCtrlDate.OptionsTableLayoutItem.ColumnIndex = 1;
            layCtrlDate.OptionsTableLayoutItem.ColumnSpan = 2;
            layCtrlDate.OptionsTableLayoutItem.RowIndex = 1;
            layCtrlDate.Size = new Size(200, 28);
            layCtrlDate.Text = "Date";
            layCtrlDate.TextSize = new Size(36, 13);
            // 
            // layCtrlAttachment
            // 
            layCtrlAttachment.Control = picAttachment;
            layCtrlAttachment.Location = new Point(311, 56);
            layCtrlAttachment.Name = "layCtrlAttachment";
            layCtrlAttachment.OptionsTableLayoutItem.ColumnIndex = 1;
            layCtrlAttachment.OptionsTableLayoutItem.RowIndex = 2;
            layCtrlAttachment.Size = new Size(70, 53);
            layCtrlAttachment.Text = "Attachments";
            layCtrlAttachment.TextSize = new Size(36, 13);
            // 
            // simpleSeparator1
            // 
            simpleSeparator1.AllowHotTrack = false;
            simpleSeparator1.Location = new Point(0, 109);
            simpleSeparator1.Name = "simpleSeparator1";
            simpleSeparator1.OptionsTableLayoutItem.ColumnSpan = 3;
            simpleSeparator1.OptionsTableLayoutItem.RowIndex = 3;
            simpleSeparator1.Size = new Size(511, 1);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new Point(381, 56);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.OptionsTableLayoutItem.ColumnIndex = 2;
            emptySpaceItem3.OptionsTableLayoutItem.RowIndex = 2;
            emptySpaceItem3.Size = new Size(130, 53);
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(511, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 110);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(511, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 110);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(511, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 110);
            // 
            // popupMenu1
            // 
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // CtrlEmailHeader
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "CtrlEmailHeader";
            Size = new Size(511, 110);
            ((System.ComponentModel.ISupportInitialize)(medtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(medtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(medtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(medtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layCtrlAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
