/*
 * A hidden MessageWindow that filters incoming messages by code and forwards the ones it knows to
 * its UHFMessage owner. Inventory and access messages become parameterless event calls, and the
 * power message carries its state through WParam. Key down and key up messages are reported only
 * for two key codes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace RFID_UHF_Net
{
    #region UHF Message Window

    internal class UHFMsgWindow : MessageWindow
    {
        private const int WM_MSG_INVENTORY = 20481;
        private const int WM_MSG_ACCESS = 20482;
        private const int WM_MSG_POWER = 20496;

        private const int WM_KEYDOWN = 256;
        private const int WM_KEYUP = 257;

        public UHFMsgWindow(UHFMessage Manager)
        {
            _Manager = Manager;
        }

        private UHFMessage _Manager;
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_MSG_INVENTORY:
                    if (_Manager != null)
                    {
                        _Manager.OnInventoryFunc();
                    }
                    break;

                case WM_MSG_ACCESS:
                    if (_Manager != null)
                    {
                        _Manager.OnAccessFunc();
                    }
                    break;

                case WM_MSG_POWER:
                    if (_Manager != null)
                    {
                        // WParam is read as a pointer to an int, not as the value itself. Only the
                        // first element is filled.
                        int[] rArray = new int[2];
                        Marshal.Copy(msg.WParam, rArray, 0, 1);
                        // Any nonzero int gives true and zero gives false. For example, 1 means
                        // powered on.
                        bool bPwrOn = Convert.ToBoolean(rArray[0]);
                        _Manager.OnPowerFunc(bPwrOn);
                    }
                    break;

                case WM_KEYDOWN:
                    {
                        // Only these two key codes raise the key event; every other key is ignored
                        // here.
                        if (msg.WParam.ToInt32() == 125 || msg.WParam.ToInt32() == 133)
                        {
                            _Manager.OnPressedKey(true);
                        }
                    }
                    break;

                case WM_KEYUP:
                    {
                        if (msg.WParam.ToInt32() == 125 || msg.WParam.ToInt32() == 133)
                        {
                            _Manager.OnPressedKey(false);
                        }
                    }
                    break;
            }

            // Every message, handled or not, still reaches the base window procedure.
            base.WndProc(ref msg);
        }
    }
    #endregion
}
