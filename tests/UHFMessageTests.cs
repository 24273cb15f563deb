/*
 * Checks that UHFMessage turns messages sent to its window handle into its four events, in the
 * order they were sent. Subscribed records each event as text in a list, and xUnit builds a new
 * class instance for each test, so every test starts with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using RFID_UHF_Net;
using Xunit;

public class UHFMessageTests
{
    private readonly List<string> _lstEvents = new List<string>();

    private UHFMessage Subscribed()
    {
        UHFMessage uhfMessage = new UHFMessage();
        uhfMessage.InventoryFunc += () => _lstEvents.Add("Inventory");
        uhfMessage.AccessFunc += () => _lstEvents.Add("Access");
        uhfMessage.PowerFunc += bPowerOn => _lstEvents.Add("Power " + bPowerOn);
        uhfMessage.KeyFunc += bPressed => _lstEvents.Add("Key " + bPressed);
        return uhfMessage;
    }

    // As the reader's native code does: to the handle UHFMessage hands out.
    private static void Send(UHFMessage uhfMessage, int nMsg, IntPtr wParam)
    {
        // SendMessage calls the target's WndProc directly, so the event has already fired when
        // this returns.
        Message msg = Message.Create(uhfMessage._MsgWnd, nMsg, wParam, IntPtr.Zero);
        MessageWindow.SendMessage(ref msg);
    }

    private static void SendPower(UHFMessage uhfMessage, int nPower)
    {
        // The power value travels by pointer in WParam, and it can be freed right after Send
        // because delivery is synchronous.
        IntPtr pPower = Marshal.AllocHGlobal(sizeof(int));
        Marshal.WriteInt32(pPower, nPower);
        Send(uhfMessage, 20496, pPower);
        Marshal.FreeHGlobal(pPower);
    }

    [Fact]
    public void NotificationsReachTheirEvents()
    {
        UHFMessage uhfMessage = Subscribed();
        Send(uhfMessage, 20481, IntPtr.Zero);
        Send(uhfMessage, 20482, IntPtr.Zero);
        SendPower(uhfMessage, 7);
        // Message 256 with key 125 gives Key True, and 257 with key 133 gives Key False.
        Send(uhfMessage, 256, new IntPtr(125));
        Send(uhfMessage, 257, new IntPtr(133));

        Assert.Equal(new[] { "Inventory", "Access", "Power True", "Key True", "Key False" }, _lstEvents);
    }

    [Fact]
    public void PowerZeroIsOffAndOtherKeysBringNoEvent()
    {
        UHFMessage uhfMessage = Subscribed();
        SendPower(uhfMessage, 0);
        // Key 124 on 256 and key 134 on 257, one past each accepted key, must raise nothing, and
        // power 0 reads as off.
        Send(uhfMessage, 256, new IntPtr(124));
        Send(uhfMessage, 257, new IntPtr(134));

        Assert.Equal(new[] { "Power False" }, _lstEvents);
    }

    // Passes when nothing throws.
    [Fact]
    public void NotificationWithNoSubscriberIsDropped()
    {
        UHFMessage uhfMessage = new UHFMessage();
        // No handlers are attached, so each message must be dropped without invoking a null
        // delegate.
        Send(uhfMessage, 20481, IntPtr.Zero);
        Send(uhfMessage, 20482, IntPtr.Zero);
        SendPower(uhfMessage, 1);
        Send(uhfMessage, 256, new IntPtr(125));
        Send(uhfMessage, 257, new IntPtr(125));
    }
}
