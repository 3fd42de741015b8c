using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;

namespace PELDEBEX.Client.Email.Preview;

/// <summary>
/// Shows one mail in the preview pane: Program.exe mail.eml [search term ...].
/// </summary>
internal static class Program
{
    /// <summary>
    /// Windows Forms and the clipboard need a single-threaded apartment.
    /// </summary>
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Program.exe mail.eml [search term ...]");
            // Exit code 2 means the program was called wrongly.
            return 2;
        }
        // Must be set before the preview writes any files.
        Global.Global.TempPath = Path.Combine(Path.GetTempPath(), "EmailPreview");
        Global.Global.LoginUserId = Environment.UserName;
        Application.EnableVisualStyles();

        var preview = new CtrlEmailPreview { Dock = DockStyle.Fill };
        var form = new XtraForm { Text = Path.GetFileName(args[0]), Size = new Size(800, 600) };
        form.Controls.Add(preview);
        Global.Global.FrmMain = form;

        var load = new LoadEmailEventArgs
        {
            Email = new ServerCluster.Email.Email { BinaryFilePath = Path.GetFullPath(args[0]) },
            Terms = args.Skip(1).ToList(),
        };
        // Loading waits for Shown, so the control has a window handle before an action posted to
        // its thread runs.
        form.Shown += (sender, e) => preview.ExecuteAction("PREVIEW_LOAD", form, load);
        // Lets the preview release what it holds when the window closes.
        form.FormClosed += (sender, e) => preview.ExecuteAction("DISPOSE_REGION", form, EventArgs.Empty);
        Application.Run(form);
        return 0;
    }
}
