// Stand-in for DevExpress.XtraBars (DevExpress is not served here): a bar manager that holds the items and their
// images, and a popup menu shown as a ContextMenuStrip whose clicks raise the items' ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarButtonItem item) => Item = item;

        public BarButtonItem Item { get; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) => container?.Add(this);

        public ImageList Images { get; set; }
        public List<BarButtonItem> Items { get; } = new List<BarButtonItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        /// <summary>
        /// Form is only stored in this stub. In DevExpress, setting it attaches the manager's bars
        /// and dock controls to that form.
        /// </summary>
        public Control Form { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class BarButtonItem
    {
        public BarButtonItem(BarManager manager, string caption, int imageIndex)
        {
            Manager = manager;
            Caption = caption;
            ImageIndex = imageIndex;
            manager.Items.Add(this);
        }

        public BarManager Manager { get; }
        public string Caption { get; }
        public int ImageIndex { get; }
        public object Tag { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// Only the item's own ItemClick is raised here. In DevExpress a click also raises the
        /// BarManager's ItemClick, which this stub lacks.
        /// </summary>
        internal void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container) => container?.Add(this);

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public List<BarButtonItem> ItemLinks { get; } = new List<BarButtonItem>();

        public void ClearLinks() => ItemLinks.Clear();

        /// <summary>Shows the linked items, each with its image from the manager's image list.</summary>
        public void ShowPopup(Point screenPoint)
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            ImageList images = Manager?.Images;
            foreach (BarButtonItem item in ItemLinks)
            {
                var menuItem = new ToolStripMenuItem(item.Caption);
                if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                    menuItem.Image = images.Images[item.ImageIndex];
                menuItem.Click += (sender, e) => item.PerformClick();
                menu.Items.Add(menuItem);
            }
            menu.Show(screenPoint);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
