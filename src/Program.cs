using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class AppContext
{
    public static PDASpeaker.Config settings;

    public static MainForm mainForm;
    public static TrayHostForm trayHostForm;

    /// <summary>
    /// The settings file sits next to the program: it keeps the program's path and swaps in another
    /// extension.
    /// </summary>
    public static string configFilePath = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, StringTable.LookupString(1819448737));
}

internal static class Program
{
    [STAThread]
    static void Main()
    {
        AppContext.settings = new PDASpeaker.Config(AppContext.configFilePath);
        // The tray host comes first, so the icon is in the tray before the main window shows.
        if (AppContext.settings.TrayIcon)
            AppContext.trayHostForm = new TrayHostForm();
        AppContext.mainForm = new MainForm();
        Application.Run(AppContext.mainForm);
    }
}
