// Stand-in for DevExpress.XtraLayout (DevExpress is not served here): a table layout that places each item's control
// in its cell, with the item's caption before it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutMode { Regular, Table }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public class ColumnDefinition
    {
        public SizeType SizeType { get; set; }
        public double Width { get; set; }
    }

    public class RowDefinition
    {
        public SizeType SizeType { get; set; }
        public double Height { get; set; }
    }

    public class OptionsTableLayoutGroup
    {
        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
    }

    public class OptionsTableLayoutItem
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
    }

    public class OptionsView
    {
        public bool UseSkinIndents { get; set; }
    }

    public abstract class BaseLayoutItem : ISupportInitialize
    {
        private string text;

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Height => Size.Height;
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        internal LayoutControl Owner { get; set; }

        public string Text
        {
            get => text;
            set
            {
                text = value;
                Owner?.PerformLayout();
            }
        }

        /// <summary>Places what the item shows inside its cell.</summary>
        internal virtual void Arrange(Rectangle cell) { }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private const int Indent = 5;
        private Label caption;
        private bool contentVisible = true;

        public Control Control { get; set; }
        public Padding Spacing { get; set; }

        public bool ContentVisible
        {
            get => contentVisible;
            set
            {
                contentVisible = value;
                if (Control != null) Control.Visible = value;
            }
        }

        internal override void Arrange(Rectangle cell)
        {
            // Only Spacing.Left is used in this stub, and Right, Top and Bottom are ignored.
            // DevExpress applies all four sides.
            int left = cell.X + Indent + Spacing.Left;
            if (caption == null)
            {
                caption = new Label { AutoSize = false, AutoEllipsis = true, BackColor = Color.Transparent };
                Owner.Controls.Add(caption);
            }
            caption.Visible = TextVisible && !string.IsNullOrEmpty(Text);
            if (caption.Visible)
            {
                int width = TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, caption.Font).Width;
                caption.Text = Text;
                caption.Bounds = new Rectangle(left, cell.Y + Indent, width, Math.Max(TextSize.Height, caption.PreferredHeight));
                left += width + Indent;
            }
            if (Control != null)
                Control.Bounds = new Rectangle(left, cell.Y + Indent, Math.Max(0, cell.Right - Indent - left), Math.Min(Control.Height, Math.Max(0, cell.Height - Indent)));
        }
    }

    public class SimpleSeparator : BaseLayoutItem
    {
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public LayoutMode LayoutMode { get; set; }
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();
        /// <summary>
        /// EnableIndentsWithoutBorders and GroupBordersVisible are only stored in this stub, which
        /// never draws a group border or caption. DevExpress draws them when the borders are
        /// visible.
        /// </summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }
        public OptionsView OptionsView { get; } = new OptionsView();

        /// <summary>
        /// Absolute and auto-sized columns and rows keep their size; percent ones share what is left. Each item
        /// then fills its cell, spanning ColumnSpan columns.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null) return;
            // LayoutMode is never read here: Root's items are always placed as a table, and nested
            // groups are not laid out. DevExpress arranges a Regular group by the positions of its
            // own items.
            int[] x = Split(Root.OptionsTableLayoutGroup.ColumnDefinitions.ConvertAll(c => (c.SizeType, c.Width)), ClientSize.Width);
            int[] y = Split(Root.OptionsTableLayoutGroup.RowDefinitions.ConvertAll(r => (r.SizeType, r.Height)), ClientSize.Height);
            foreach (BaseLayoutItem item in Root.Items)
            {
                OptionsTableLayoutItem cell = item.OptionsTableLayoutItem;
                int right = Math.Min(cell.ColumnIndex + cell.ColumnSpan, x.Length - 1);
                if (cell.ColumnIndex >= x.Length - 1 || cell.RowIndex >= y.Length - 1) continue;
                item.Owner = this;
                item.Location = new Point(x[cell.ColumnIndex], y[cell.RowIndex]);
                item.Size = new Size(x[right] - x[cell.ColumnIndex], y[cell.RowIndex + 1] - y[cell.RowIndex]);
                item.Arrange(new Rectangle(item.Location, item.Size));
            }
            Invalidate();
        }

        /// <summary>The start of each part and, last, the end of the whole.</summary>
        private static int[] Split(List<(SizeType Type, double Size)> parts, int total)
        {
            double fixedSize = 0, percent = 0;
            foreach (var part in parts)
            {
                if (part.Type == SizeType.Percent) percent += part.Size;
                else fixedSize += part.Size;
            }
            var starts = new int[parts.Count + 1];
            for (int i = 0; i < parts.Count; i++)
            {
                // In this stub an AutoSize part takes its value as a fixed size in pixels. In
                // DevExpress an auto-sized row or column fits its content.
                double size = parts[i].Type == SizeType.Percent ? Math.Max(0, total - fixedSize) * parts[i].Size / percent : parts[i].Size;
                starts[i + 1] = starts[i] + (int)size;
            }
            return starts;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root == null) return;
            foreach (BaseLayoutItem item in Root.Items)
            {
                if (item is SimpleSeparator && item.Owner == this)
                    e.Graphics.DrawLine(SystemPens.ControlDark, item.Location.X, item.Location.Y, item.Location.X + item.Size.Width, item.Location.Y);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
