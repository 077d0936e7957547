/*
 * Puts an icon in the shell's notification area. The constructor fills a 0x98-byte notify-icon
 * buffer with its size, id, window handle, flags, callback message 78 and an icon taken from the
 * calling assembly's file. A hidden MessageWindow receives message 78. Its WndProc turns the
 * LParam mouse codes into the owner's mouse-down, mouse-up and double-click calls. Dispose sets
 * IsVisible false before it releases that window.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

#region Tray
public sealed partial class TrayIcon : Component
{
    private byte[] _data;
    private TrayMessageWindow _messageWindow;
    private TrayIconOptions _options;
    private bool _isVisible;
    /// <summary>
    /// Set by the message window on a left double click; TrayHostForm reads it through
    /// IsDoubleClicked.
    /// </summary>
    private bool _IsDoubleClicked;

    public event EventHandler LeftClick;
    public event EventHandler RightClick;
    public event MouseEventHandler MouseDown;
    public event MouseEventHandler MouseUp;

    #region API

    [DllImport("coredll.dll", SetLastError = true)]
    static extern bool Shell_NotifyIcon(NotifyIconMessage dwMessage, byte[] lpData);

    #endregion

    #region CLI

    [DllImport("coredll.dll", SetLastError = true)]
    static extern IntPtr ExtractIconEx(string lpszFile, int nIconIndex, int phiconLarge, ref IntPtr phiconSmall, uint nIcons);

    public TrayIcon()
    {
        // The window has to exist before the buffer is filled, because its Hwnd is written at
        // offset 0x04 as the callback target.
        _messageWindow = new TrayMessageWindow(this);

        // Six 4-byte fields take up to 0x18, then a 64-character UTF-16 tip adds 128 bytes, so
        // 0x18 + 0x80 = 0x98. The tip is left zeroed, so it is empty.
        _data = new byte[0x98];

        // DWORD cbSize;
        BitConverter.GetBytes(_data.Length).CopyTo(_data,  0x00);            

        // DWORD dwID;
        BitConverter.GetBytes(_ID).CopyTo(_data, 0x08);
        // _ID is static, so the first icon gets 10 and each later one in the process gets the next
        // number.
        _ID++;

        // HICON hIcon;
        IntPtr pIcon = IntPtr.Zero;
        // The call's return value, not the ref argument, is what ends up stored as hIcon at offset
        // 0x14.
        pIcon = ExtractIconEx(Assembly.GetCallingAssembly().GetName().CodeBase, 0x00, 0, ref pIcon, 0x01);
        BitConverter.GetBytes((int)pIcon).CopyTo(_data, 0x14);

        // UINT uFlags = NIF_MESSAGE | NIF_ICON; without NIF_MESSAGE the shell sends no
        // uCallbackMessage, so no tray click would arrive.
        BitConverter.GetBytes(0x00000003u).CopyTo(_data,  0x0C);

        // UINT uCallbackMessage;
        BitConverter.GetBytes(78).CopyTo(_data,  0x10);

        // HWND hWnd;
        BitConverter.GetBytes((int)_messageWindow.Hwnd).CopyTo(_data, 0x04);
    }

    static uint _ID = 10;

    protected override void Dispose(bool disposing)
    {
        // IsVisible is cleared even when disposing is false; only the message window's release
        // depends on disposing.
        IsVisible = false;
        if (disposing)
            _messageWindow.Dispose();
        base.Dispose(disposing);
    }
    #endregion

    #region Message Window
    private sealed class TrayMessageWindow : MessageWindow
    {
        TrayIcon _owner;

        public TrayMessageWindow(TrayIcon owner)
        {
            _owner = owner;
        }

        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            // 78 matches the uCallbackMessage written into the buffer; all other messages go
            // straight to the base handler.
            if 
            (
                (m.Msg == 78)
            )
            {
                // LParam holds the mouse message: 0x201 and 0x202 are left down and up, 0x203 is a
                // left double click, and 0x204 and 0x205 are right down and up.
                switch ((int)m.LParam)
                {
                    case 0x00000201:
                        _owner.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        break;
                    case 0x00000202:
                        _owner.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        break;
                    case 0x00000203:
                        _owner.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                        // The flag is set before OnDoubleClick runs, so code reacting to the
                        // double click already sees it true.
                        _owner._IsDoubleClicked = true;
                        _owner.OnDoubleClick(new System.EventArgs());
                        break;
                    case 0x00000204:
                        _owner.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                        break;
                    case 0x00000205:
                        _owner.OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                        break;
                }
            }

            // Every message, handled or not, also reaches the base WndProc.
            base.WndProc(ref m);
        }
    }

    #endregion
}
#endregion
