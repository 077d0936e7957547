// Stand-in for the phone's Microsoft.WindowsCE.Forms: MessageWindow and Message, the members the
// program calls. Each window gets a handle of its own, and SendMessage delivers a message to the
// window that holds its HWnd, the way the phone's shell reaches a tray icon.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd;
            m.Msg = msg;
            m.WParam = wparam;
            m.LParam = lparam;
            return m;
        }
    }

    public class MessageWindow : IDisposable
    {
        static int _lastHwnd;
        static readonly Dictionary<IntPtr, MessageWindow> _windows = new Dictionary<IntPtr, MessageWindow>();

        public MessageWindow()
        {
            lock (_windows)
            {
                Hwnd = new IntPtr(++_lastHwnd);
                _windows.Add(Hwnd, this);
            }
        }

        public IntPtr Hwnd { get; private set; }

        /// <summary>
        /// Destroys the window: its handle no longer receives messages.
        /// </summary>
        public void Dispose()
        {
            lock (_windows)
            {
                _windows.Remove(Hwnd);
            }
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        public static void SendMessage(ref Message m)
        {
            MessageWindow window;
            lock (_windows)
            {
                _windows.TryGetValue(m.HWnd, out window);
            }
            if (window != null)
                window.WndProc(ref m);
        }
    }
}
