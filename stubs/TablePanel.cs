// Stand-in for DevExpress.Utils.Layout.TablePanel (DevExpress is not served here): a TableLayoutPanel whose rows and
// columns are absolute or relative, and where a hidden row gives its height to the relative rows.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative }

    public abstract class TablePanelEntity
    {
        protected TablePanelEntity(TablePanelEntityStyle style, float size)
        {
            Style = style;
            Size = size;
        }

        public TablePanelEntityStyle Style { get; }
        internal float Size { get; }
        internal TablePanel Owner { get; set; }

        internal SizeType SizeType => Style == TablePanelEntityStyle.Absolute ? SizeType.Absolute : SizeType.Percent;
    }

    public class TablePanelColumn : TablePanelEntity
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width) : base(style, width) { }
    }

    public class TablePanelRow : TablePanelEntity
    {
        private bool visible = true;

        public TablePanelRow(TablePanelEntityStyle style, float height) : base(style, height) { }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                Owner?.OnVisibleChanged(this);
            }
        }
    }

    public class TablePanelEntityCollection<T> : Collection<T> where T : TablePanelEntity
    {
        private readonly TablePanel owner;

        internal TablePanelEntityCollection(TablePanel owner) => this.owner = owner;

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.ApplyStyles();
        }
    }

    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        public TablePanel()
        {
            Appearance = new AppearanceObject(this);
            Columns = new TablePanelEntityCollection<TablePanelColumn>(this);
            Rows = new TablePanelEntityCollection<TablePanelRow>(this);
        }

        public AppearanceObject Appearance { get; }
        public TablePanelEntityCollection<TablePanelColumn> Columns { get; }
        public TablePanelEntityCollection<TablePanelRow> Rows { get; }

        internal void ApplyStyles()
        {
            ColumnStyles.Clear();
            ColumnCount = Columns.Count;
            foreach (TablePanelColumn column in Columns)
                ColumnStyles.Add(new ColumnStyle(column.SizeType, column.Size));
            RowStyles.Clear();
            RowCount = Rows.Count;
            foreach (TablePanelRow row in Rows)
                RowStyles.Add(row.Visible ? new RowStyle(row.SizeType, row.Size) : new RowStyle(SizeType.Absolute, 0));
        }

        /// <summary>The controls of a hidden row are hidden with it.</summary>
        internal void OnVisibleChanged(TablePanelRow row)
        {
            ApplyStyles();
            foreach (Control control in Controls)
            {
                if (GetRow(control) == Rows.IndexOf(row)) control.Visible = row.Visible;
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each added column or row reapplies all
        /// styles at once. In DevExpress they bracket setup, and layout waits until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
