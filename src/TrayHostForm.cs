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

    #region Events Handlers
    private void tray_LeftClick(object sender, System.EventArgs e)
    {
        // With ShowOnDblClick a single click is not enough: only a double click shows the window.
        if (AppContext.settings.ShowOnDblClick && !trayIcon.IsDoubleClicked)
            return;
        AppContext.mainForm.Show();
        AppContext.mainForm.Activate();
    }

    private void tray_RightClick(object sender, System.EventArgs e)
    {
        // The tray menu belongs to the main form; under Mono a ContextMenu needs a visible owner.
        MainForm owner = AppContext.mainForm;
        owner.Show();
        owner.contextMenuTrayIcon.Show(owner, owner.PointToClient(Control.MousePosition));
    }

    private void TrayHostForm_Activated(object sender, System.EventArgs e)
    {
        // The host form never stays on screen: activation passes on to the main window.
        Hide();
        AppContext.mainForm.Show();
        AppContext.mainForm.Activate();
    }
    #endregion
}
