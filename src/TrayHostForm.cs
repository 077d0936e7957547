using System.Windows.Forms;
using PDASpeaker;

internal sealed partial class TrayHostForm : Form
{
    public TrayIcon trayIcon;

    public TrayHostForm()
    {
        // The icon is created and its handlers are attached before it is made visible, so no early
        // click is lost.
        trayIcon = new TrayIcon();
        trayIcon.Icon = StringTable.LookupString(1819448752);
        trayIcon.LeftClick += new System.EventHandler(tray_LeftClick);
        trayIcon.RightClick += new System.EventHandler(tray_RightClick);
        trayIcon.IsVisible = true;
        // No control box or minimize box, so the form can only be shown or hidden from the tray
        // handlers.
        ControlBox = false;
        MinimizeBox = false;
        Activated += new System.EventHandler(TrayHostForm_Activated);
    }
}
