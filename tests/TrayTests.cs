using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Xunit;

[Collection("program")]
public class TrayTests
{
    /// <summary>
    /// What the shell does on a tap of the icon: with NIF_MESSAGE in uFlags, it posts message 78 to
    /// the window named in the icon's data. The step after it runs once they are handled.
    /// </summary>
    static void Tap(ProgramRun run, params int[] mouseMessages)
    {
        byte[] data = ProgramRun.Field<byte[]>(AppContext.trayHostForm.trayIcon, "_data");
        Assert.True((BitConverter.ToUInt32(data, 0x0C) & 0x01) != 0, "without NIF_MESSAGE the shell sends no tap");
        IntPtr hWnd = new IntPtr(BitConverter.ToInt32(data, 0x04));
        foreach (int mouseMessage in mouseMessages)
        {
            Microsoft.WindowsCE.Forms.Message m = Microsoft.WindowsCE.Forms.Message.Create(hWnd, 78, IntPtr.Zero, new IntPtr(mouseMessage));
            run.Form.BeginInvoke(new Action(() => MessageWindow.SendMessage(ref m)));
        }
    }

    /// <summary>
    /// A tap on an item of a popped-up menu, the way Mono's menu tracker handles it.
    /// </summary>
    static void Pick(ContextMenu menu, MenuItem item)
    {
        object tracker = typeof(Menu).GetProperty("Tracker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu, null);
        tracker.GetType().GetMethod("ExecFocusedItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tracker, new object[] { menu, item });
    }

    [Fact]
    public void TapsOnTheIconBringTheMainWindowAndItsMenu()
    {
        using (ProgramRun run = new ProgramRun(new PDASpeaker.Config { TrayIcon = true }))
        {
            Assert.True(AppContext.trayHostForm.trayIcon.IsVisible);
            Func<bool> shown = () => run.Ui(() => run.Form.Visible);

            // ShowOnDblClick: a single tap is not enough, a double tap is.
            run.Ui(() => run.Form.Hide());
            Tap(run, 0x201, 0x202);
            Assert.False(shown());
            Tap(run, 0x201, 0x202, 0x203, 0x202);
            Assert.True(shown());

            run.Ui(() => run.Form.Hide());
            AppContext.settings.ShowOnDblClick = false;
            Tap(run, 0x201, 0x202);
            Assert.True(shown());

            // A right tap pops up the tray menu, and its items work.
            bool popped = false;
            run.Form.contextMenuTrayIcon.Popup += (sender, e) => popped = true;
            Tap(run, 0x204, 0x205);
            Assert.True(run.Ui(() => popped));
            run.Ui(() => Pick(run.Form.contextMenuTrayIcon, ProgramRun.Field<MenuItem>(run.Form, "menuItemIconStart")));
            Assert.False(run.Ui(() => AppContext.settings.Active));

            run.Ui(() => run.Form.Hide());
            run.Click("menuItemIconExpand");
            Assert.True(shown());

            // The host form passes activation on to the main window and does not stay. Xvfb has no
            // window manager to activate it, so the activation is raised as the shell would.
            run.Ui(() => run.Form.Hide());
            run.Ui(() =>
            {
                AppContext.trayHostForm.Show();
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppContext.trayHostForm, new object[] { EventArgs.Empty });
            });
            Assert.False(run.Ui(() => AppContext.trayHostForm.Visible));
            Assert.True(shown());
        }
    }

    [Fact]
    public void AutorunMakesAndRemovesTheStartupShortcut()
    {
        using (ProgramRun run = new ProgramRun(new PDASpeaker.Config { TrayIcon = true }))
        {
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "PDASpeaker.lnk");
            Func<bool> isChecked = () => run.Ui(() => ProgramRun.Field<MenuItem>(run.Form, "menuItemIconAutorun").Checked);
            File.Delete(shortcut);

            run.Click("menuItemIconAutorun");
            string target = "\"" + typeof(MainForm).Assembly.Location + "\"";
            Assert.Equal(target.Length + "#" + target, File.ReadAllText(shortcut));
            Assert.True(isChecked());

            run.Click("menuItemIconAutorun");
            Assert.False(File.Exists(shortcut));
            Assert.False(isChecked());
        }
    }
}
