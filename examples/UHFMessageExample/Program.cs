/*
 * Drives UHFMessage without the reader: it hooks console writers to its four events, then sends
 * numbered messages to the handle it exposes. MessageWindow.SendMessage delivers each message
 * synchronously, so any handler it triggers runs before Send returns. The power message's WParam
 * is a pointer to unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using RFID_UHF_Net;

namespace UHFMessageExample
{
    // Plays the reader's native code: sends its notifications to the handle UHFMessage hands out.
    class Program
    {
        static void Main()
        {
            UHFMessage uhfMessage = new UHFMessage();
            uhfMessage.InventoryFunc += () => Console.WriteLine("Inventory");
            uhfMessage.AccessFunc += () => Console.WriteLine("Access");
            uhfMessage.PowerFunc += bPowerOn => Console.WriteLine("Power " + bPowerOn);
            uhfMessage.KeyFunc += bPressed => Console.WriteLine("Key " + bPressed);

            Send(uhfMessage, 20481, IntPtr.Zero);
            Send(uhfMessage, 20482, IntPtr.Zero);

            // The power state is an int that WParam points at.
            IntPtr pPower = Marshal.AllocHGlobal(sizeof(int));
            Marshal.WriteInt32(pPower, 1);
            Send(uhfMessage, 20496, pPower);
            Marshal.WriteInt32(pPower, 0);
            Send(uhfMessage, 20496, pPower);
            // Freed only after both sends that pass this pointer.
            Marshal.FreeHGlobal(pPower);

            // Each key code is sent first with 256, then with 257.
            Send(uhfMessage, 256, new IntPtr(125));
            Send(uhfMessage, 257, new IntPtr(125));
            Send(uhfMessage, 256, new IntPtr(133));
            Send(uhfMessage, 257, new IntPtr(133));
            // Any other key brings no event.
            Send(uhfMessage, 256, new IntPtr(65));
        }

        static void Send(UHFMessage uhfMessage, int nMsg, IntPtr wParam)
        {
            // LParam stays zero. A message to a handle with no registered MessageWindow is
            // silently dropped.
            Message msg = Message.Create(uhfMessage._MsgWnd, nMsg, wParam, IntPtr.Zero);
            MessageWindow.SendMessage(ref msg);
        }
    }
}
