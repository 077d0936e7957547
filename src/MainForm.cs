using System;
using System.Windows.Forms;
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
    private ContextMenu contextMenuTrayIcon;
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

    public MainForm()
    {
        InitializeComponent();
        // The stored text keeps its line breaks as escaped sequences: an escaped CR LF pair is
        // dropped and an escaped tab becomes a real tab.
        textBoxInfo.Text = AppContext.settings.Text.Replace(@"\r\n", string.Empty).Replace("\\t", "\t");
        menuItemSay.Enabled = AppContext.settings.TrayIcon;
        // With a tray icon the form has no close box, so the window can only be hidden or left
        // from the menu.
        ControlBox = !AppContext.settings.TrayIcon;
        Show();

        if (AppContext.settings.SaySMS)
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

        if (AppContext.settings.SayRing)
        {
            // Changed is raised whenever the incoming caller number changes, including when it is
            // cleared at the end of a call.
            _systemState = new SystemState(SystemProperty.PhoneIncomingCallerNumber);
            _systemState.Changed += new ChangeEventHandler(systemState_Changed);
        }

        // Without a tray icon the form is the only way in, so it is shown again and brought to the
        // front.
        if (!AppContext.settings.TrayIcon)
        {
            Show();
            Activate();
        }
    }

    #region CLI
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
