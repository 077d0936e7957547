using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;
using Microsoft.WindowsMobile.Status;
using PDASpeaker;

public sealed partial class MainForm : Form
{
    private MessageInterceptor _messageInterceptor;
    private SystemState _systemState;

    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;
    private MenuItem menuItemExit;
    private MenuItem menuItemConfig;
    private TextBox textBoxInfo;
    private MenuItem menuItemSay;
    private MenuItem menuItemAbout;
    private MenuItem menuItemStart;
    internal ContextMenu contextMenuTrayIcon;
    private MenuItem menuItemIconStart;
    private MenuItem menuItemIconConfig;
    private MenuItem menuItemIconSay;
    private MenuItem menuItemIconExit;
    private MenuItem menuItemIconExpand;
    private MenuItem menuItemIconAbout;
    private MenuItem menuItemIconAutorun;
    private MenuItem menuItemIconSeparator;
    [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError = true)]
    private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

    /// <summary>
    /// Standard virtual-key codes for Ctrl, C, X, V and Z, used with keybd_event to send
    /// keystrokes.
    /// </summary>
    private byte VK_CONTROL = 0x11;
    private byte VK_C = 0x43;
    private byte VK_X = 0x58;
    private byte VK_V = 0x56;
    private byte VK_Z = 0x5A;
    private const int KEYEVENTF_KEYUP = 0x0002;

    public MainForm()
    {
        InitializeComponent();
        // The stored text keeps its line breaks as escaped sequences: an escaped CR LF pair
        // becomes a line break and an escaped tab becomes a real tab.
        textBoxInfo.Text = AppContext.settings.Text.Replace(@"\r\n", "\r\n").Replace("\\t", "\t");
        menuItemSay.Enabled = AppContext.settings.TrayIcon;
        menuItemIconAutorun.Checked = File.Exists(AutorunShortcut);
        // With a tray icon the form has no close box, so the window can only be hidden or left
        // from the menu.
        ControlBox = !AppContext.settings.TrayIcon;
        Show();

        FollowSettings();

        // Without a tray icon the form is the only way in, so it is shown again and brought to the
        // front.
        if (!AppContext.settings.TrayIcon)
        {
            Show();
            Activate();
        }
    }

    /// <summary>
    /// The Start marks follow Active, and the interceptor and the state are made for what is on,
    /// also when it was off when the program started.
    /// </summary>
    private void FollowSettings()
    {
        menuItemStart.Checked = menuItemIconStart.Checked = AppContext.settings.Active;

        if (AppContext.settings.SaySMS && _messageInterceptor == null)
        {
            // Notify lets the message still reach the inbox; the interceptor only raises an event
            // and does not consume it.
            _messageInterceptor = new MessageInterceptor(InterceptionAction.Notify);
            _messageInterceptor.MessageCondition = new MessageCondition();
            _messageInterceptor.MessageCondition.Property = MessageProperty.Body;
            _messageInterceptor.MessageCondition.ComparisonType = MessagePropertyComparisonType.Contains;
            // Every body contains the empty string, so this condition matches every incoming
            // message.
            _messageInterceptor.MessageCondition.ComparisonValue = string.Empty;
            _messageInterceptor.MessageReceived += new MessageInterceptorEventHandler(messageInterceptor_MessageReceived);
        }

        if (AppContext.settings.SayRing && _systemState == null)
        {
            // Changed is raised whenever the incoming caller number changes, including when it is
            // cleared at the end of a call.
            _systemState = new SystemState(SystemProperty.PhoneIncomingCallerNumber);
            _systemState.Changed += new ChangeEventHandler(systemState_Changed);
        }
    }

    /// <summary>
    /// The shortcut to the program in the Startup folder (the phone's \Windows\StartUp).
    /// </summary>
    private static string AutorunShortcut
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location) + ".lnk"); }
    }

    #region Events Handlers
    private void messageInterceptor_MessageReceived(object sender, MessageInterceptorEventArgs e)
    {
        SmsMessage sms = (SmsMessage)e.Message;
        if (AppContext.settings.SaySMS)
            new SpeechEngine().Say("SMS от " + sms.From.Address + ". " + sms.Body);
    }

    private void systemState_Changed(object sender, ChangeEventArgs args)
    {
        // The number is emptied when the call is over: nothing is said then.
        string number = args.NewValue as string;
        if (AppContext.settings.SayRing && !string.IsNullOrEmpty(number))
            new SpeechEngine().Say("Звонит " + number);
    }

    private void menuItemSay_Click(object sender, EventArgs e)
    {
        // Ctrl+C copies the selection of the window in front, and the clipboard's text is spoken.
        keybd_event(VK_CONTROL, 0, 0, 0);
        keybd_event(VK_C, 0, 0, 0);
        keybd_event(VK_C, 0, KEYEVENTF_KEYUP, 0);
        keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, 0);
        string text = Clipboard.GetText();
        if (text.Length > 0)
            new SpeechEngine().Say(text);
    }

    private void menuItemStart_Click(object sender, EventArgs e)
    {
        // Active switches SaySMS and SayRing with it.
        AppContext.settings.Active = !AppContext.settings.Active;
        AppContext.settings.SaveTo(AppContext.configFilePath);
        FollowSettings();
    }

    private void menuItemConfig_Click(object sender, EventArgs e)
    {
        // The form edits a copy and saves it to the file; the program's settings then follow the file.
        using (SettingsForm settingsForm = new SettingsForm())
        {
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                AppContext.settings.LoadFrom(AppContext.configFilePath);
                FollowSettings();
            }
        }
    }

    private void menuItemAbout_Click(object sender, EventArgs e)
    {
        using (AboutForm aboutForm = new AboutForm())
        {
            aboutForm.ShowDialog();
        }
    }

    private void menuItemIconExpand_Click(object sender, EventArgs e)
    {
        Show();
        Activate();
    }

    private void menuItemIconAutorun_Click(object sender, EventArgs e)
    {
        string shortcut = AutorunShortcut;
        if (File.Exists(shortcut))
        {
            File.Delete(shortcut);
        }
        else
        {
            // The phone's shortcut text: the length of the quoted target, '#', the quoted target.
            string target = "\"" + Assembly.GetExecutingAssembly().Location + "\"";
            File.WriteAllText(shortcut, target.Length + "#" + target);
        }
        menuItemIconAutorun.Checked = File.Exists(shortcut);
    }

    private void menuItemExit_Click(object sender, EventArgs e)
    {
        // The tray icon is removed before the program ends.
        if (AppContext.trayHostForm != null)
            AppContext.trayHostForm.trayIcon.IsVisible = false;
        Application.Exit();
    }
    #endregion

    #region CLI
    protected override void Dispose(bool disposing)
    {
        // The phone's interceptor and state are released with the window.
        if (disposing && (_messageInterceptor != null))
        {
            _messageInterceptor.Dispose();
        }
        if (disposing && (_systemState != null))
        {
            _systemState.Dispose();
        }
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
