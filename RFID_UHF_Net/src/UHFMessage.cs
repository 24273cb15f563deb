/*
 * Turns window messages into .NET events. The constructor creates a UHFMsgWindow tied to this
 * object and keeps that window's handle. The window's WndProc then calls the On methods, and each
 * one raises its event only when a handler is attached.
 */
using System;

using Microsoft.WindowsCE.Forms;

namespace RFID_UHF_Net
{
    #region Class UHFMessage

    public class UHFMessage
    {
        #region Event Delegates

        public event ReceivedInventory InventoryFunc;
        public event ReceivedMemoryData AccessFunc;
        public event ReceivedPower PowerFunc;
        public event ReceivedKey KeyFunc;

        #endregion

        #region Constructor

        public UHFMessage()
        {
            _Msg = new UHFMsgWindow(this);
            // Saves the hidden window's handle. Messages sent to this handle with the matching
            // codes are what raise the events below.
            _MsgWnd = _Msg.Hwnd;
        }

        #endregion

        #region Event Methods

        public void OnInventoryFunc()
        {
            if (InventoryFunc != null)
            {
                InventoryFunc();
            }
        }

        public void OnAccessFunc()
        {
            if (AccessFunc != null)
            {
                AccessFunc();
            }
        }

        public void OnPowerFunc(bool a_bPowerOn)
        {
            if (PowerFunc != null)
            {
                PowerFunc(a_bPowerOn);
            }
        }

        internal void OnPressedKey(bool a_bPressed)
        {
            if (KeyFunc != null)
            {
                KeyFunc(a_bPressed);
            }
        }

        #endregion

        /// <summary>
        /// Stays IntPtr.Zero until the constructor stores the handle.
        /// </summary>
        internal IntPtr _MsgWnd = IntPtr.Zero;
        private UHFMsgWindow _Msg = null;
    }
    #endregion
}
