// Stand-in for Windows CE's Microsoft.WindowsCE.Forms (Compact Framework), which no registry serves
// and which needs Windows CE: no real window, only a handle per MessageWindow, and SendMessage hands
// a message to the WndProc of the window whose handle it names.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
    #region Message

    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }

        public static Message Create(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Message msgNew = new Message();
            msgNew.HWnd = hWnd;
            msgNew.Msg = msg;
            msgNew.WParam = wParam;
            msgNew.LParam = lParam;
            return msgNew;
        }
    }

    #endregion

    #region MessageWindow

    public class MessageWindow
    {
        private static int _nLastHwnd = 0;
        private static readonly ConcurrentDictionary<IntPtr, MessageWindow> _Windows = new ConcurrentDictionary<IntPtr, MessageWindow>();

        public MessageWindow()
        {
            Hwnd = new IntPtr(Interlocked.Increment(ref _nLastHwnd));
            _Windows[Hwnd] = this;
        }

        public IntPtr Hwnd { get; private set; }

        // Default window procedure: nothing left to do with the message.
        protected virtual void WndProc(ref Message msg)
        {
        }

        public static void SendMessage(ref Message msg)
        {
            MessageWindow wndTarget;
            if (_Windows.TryGetValue(msg.HWnd, out wndTarget))
            {
                wndTarget.WndProc(ref msg);
            }
        }
    }

    #endregion
}
