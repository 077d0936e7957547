/*
 * Checks a start without a settings file and an exit from the tray menu.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

[Collection("program")]
public class StartAndExitTests
{
    [Fact]
    public void StartsWithDefaultsAndInfoTextOnLines()
    {
        using (ProgramRun run = new ProgramRun())
        {
            // Defaults are used in memory only: no file is written at start.
            Assert.False(File.Exists(AppContext.configFilePath));
            Assert.True(AppContext.settings.Active);
            Assert.True(run.Ui(() => run.Form.Visible));
            string[] lines = run.Ui(() => ProgramRun.Field<TextBox>(run.Form, "textBoxInfo").Lines);
            Assert.True(lines.Length >= 3);
            // The string \\r is a backslash and an r, so escapes in the info text must become real
            // line breaks and tabs, and one line is indented with a tab.
            Assert.DoesNotContain(lines, line => line.Contains("\\r") || line.Contains("\\n") || line.Contains("\\t"));
            Assert.Contains(lines, line => line.StartsWith("\t"));
            Assert.Equal(5, run.Ui(() => run.Form.Menu.MenuItems.Count));
        }
    }

    [Fact]
    public void ExitRemovesTheTrayIconAndEndsTheProgram()
    {
        using (ProgramRun run = new ProgramRun(new PDASpeaker.Config { TrayIcon = true }))
        {
            TrayIcon icon = AppContext.trayHostForm.trayIcon;
            Assert.True(icon.IsVisible);
            run.Click("menuItemIconExit");
            // Main's thread ends within 10 seconds, and the icon has been deleted from the tray.
            Assert.True(run.Ended(10000));
            Assert.False(icon.IsVisible);
        }
    }
}
