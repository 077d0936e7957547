using System;
using System.Text;
using System.Windows.Forms;

public sealed partial class TrayIcon
{
    #region Types

    /// <summary>
    /// The dwMessage of Shell_NotifyIcon: NIM_ADD, NIM_MODIFY and NIM_DELETE.
    /// </summary>
    private enum NotifyIconMessage
    {
        Add = 0,
        Modify = 1,
        Delete = 2
    }

    private enum TrayIconOptions
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// The icon's tip: UTF-16 in szTip at 0x18, at most 63 characters and a zero, with NIF_TIP
    /// added to uFlags. A visible icon is modified at once.
    /// </summary>
    public string Icon
    {
        set
        {
            byte[] tip = new byte[0x80];
            Encoding.Unicode.GetBytes(value, 0, Math.Min(value.Length, 63), tip, 0);
            tip.CopyTo(_data, 0x18);

            // UINT uFlags |= NIF_TIP;
            BitConverter.GetBytes(BitConverter.ToUInt32(_data, 0x0C) | 0x00000004u).CopyTo(_data, 0x0C);

            if (_isVisible)
                Shell_NotifyIcon(NotifyIconMessage.Modify, _data);
        }
    }

    /// <summary>
    /// Adds the icon to the tray or deletes it, once per change.
    /// </summary>
    public bool IsVisible
    {
        get { return _isVisible; }
        set
        {
            if (_isVisible != value)
            {
                _isVisible = value;
                Shell_NotifyIcon(value ? NotifyIconMessage.Add : NotifyIconMessage.Delete, _data);
            }
        }
    }

    /// <summary>
    /// True from a double click until the mouse-up that follows it.
    /// </summary>
    public bool IsDoubleClicked
    {
        get { return _IsDoubleClicked; }
    }

    #endregion

    #region Events

    private void OnMouseDown(MouseEventArgs e)
    {
        if (MouseDown != null)
            MouseDown(this, e);
    }

    private void OnMouseUp(MouseEventArgs e)
    {
        if (MouseUp != null)
            MouseUp(this, e);

        // The double click has raised LeftClick already: its mouse-up only clears the flag.
        if (_IsDoubleClicked)
        {
            _IsDoubleClicked = false;
        }
        else if (e.Button == MouseButtons.Left)
        {
            if (LeftClick != null)
                LeftClick(this, EventArgs.Empty);
        }
        else if (e.Button == MouseButtons.Right)
        {
            if (RightClick != null)
                RightClick(this, EventArgs.Empty);
        }
    }

    private void OnDoubleClick(EventArgs e)
    {
        if (_IsDoubleClicked && LeftClick != null)
            LeftClick(this, e);
    }

    #endregion
}
