using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class AppContext
{
    public static PDASpeaker.Config settings;

    public static MainForm mainForm;
    public static TrayHostForm settingsForm;

    /// <summary>
    /// The settings file sits next to the program: it keeps the program's path and swaps in another
    /// extension.
    /// </summary>
    public static string configFilePath = Path.ChangeExtension(Assembly.GetExecutingAssembly().GetName().CodeBase, StringTable.LookupString(1819448737));
}
