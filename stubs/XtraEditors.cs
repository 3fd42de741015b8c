// Stand-in for DevExpress.XtraEditors, DevExpress.LookAndFeel and DevExpress.Utils (DevExpress is not served here):
// each control is the Windows Forms control it stands for, with the members the pane calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    /// <summary>Colours and font of a control, applied to it where the matching option is set.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor;
        private Font font;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; }
        public Color BackColor { get => backColor; set { backColor = value; Apply(); } }
        public Font Font { get => font; set { font = value; Apply(); } }

        internal void Apply()
        {
            if (Options.UseBackColor) owner.BackColor = backColor;
            if (Options.UseFont && font != null) owner.Font = font;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject appearance;
        private bool useBackColor;
        private bool useFont;

        internal AppearanceOptions(AppearanceObject appearance) => this.appearance = appearance;

        public bool UseBackColor { get => useBackColor; set { useBackColor = value; appearance.Apply(); } }
        public bool UseFont { get => useFont; set { useFont = value; appearance.Apply(); } }
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) =>
            e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;

        public event EventHandler StyleChanged;

        /// <summary>Changes the skin and tells every listener of StyleChanged.</summary>
        public void SetSkinStyle(string skinName)
        {
            // The skin name is ignored in this stub, which only sets Style and raises
            // StyleChanged. In DevExpress the named skin is applied.
            Style = LookAndFeelStyle.Skin;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    internal static class BorderStyleMap
    {
        public static BorderStyles From(BorderStyle style) => style == BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
        public static BorderStyle To(BorderStyles style) => style == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.Fixed3D;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private readonly TextBox owner;

        public RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; }
        public bool ReadOnly { get => owner.ReadOnly; set => owner.ReadOnly = value; }
        public BorderStyles BorderStyle
        {
            get => BorderStyleMap.From(owner.BorderStyle);
            set => owner.BorderStyle = BorderStyleMap.To(value);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemProgressBar : ISupportInitialize
    {
        private readonly ProgressBar owner;

        public RepositoryItemProgressBar(ProgressBar owner) => this.owner = owner;

        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }
        public int Minimum { get => owner.Minimum; set => owner.Minimum = value; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public XtraUserControl() => Appearance = new AppearanceObject(this);

        public AppearanceObject Appearance { get; }
        /// <summary>
        /// Each control gets a look and feel of its own that is not tied to
        /// UserLookAndFeel.Default, so changes to Default never reach it here. In DevExpress,
        /// UseDefaultLookAndFeel makes the control follow Default.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraForm : Form
    {
        public XtraForm() => IconOptions = new FormIconOptions(this);

        public FormIconOptions IconOptions { get; }
    }

    public class FormIconOptions
    {
        private readonly Form owner;

        internal FormIconOptions(Form owner) => this.owner = owner;

        public Icon Icon { get => owner.Icon; set => owner.Icon = value; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() => Properties = new RepositoryItemTextEdit(this);

        public RepositoryItemTextEdit Properties { get; }
        /// <summary>
        /// StyleController is only stored in this stub. In DevExpress the controller's appearance
        /// is applied to the editor.
        /// </summary>
        public object StyleController { get; set; }
        /// <summary>
        /// EditValue is the Text here, so it always reads back a string, and null becomes an empty
        /// string. In DevExpress the object that was set is kept as it is.
        /// </summary>
        public object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() => Appearance = new AppearanceObject(this);

        public AppearanceObject Appearance { get; }
        public new BorderStyles BorderStyle
        {
            get => BorderStyleMap.From(base.BorderStyle);
            set => base.BorderStyle = BorderStyleMap.To(value);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() => Properties = new RepositoryItemProgressBar(this);

        public RepositoryItemProgressBar Properties { get; }
        public object EditValue { get => Value; set => Value = Convert.ToInt32(value); }
    }

    public class SimpleButton : Button
    {
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
