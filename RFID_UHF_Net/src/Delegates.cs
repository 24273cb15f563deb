/*
 * Declares handler signatures: two carry no data, while the power and key ones carry one flag.
 */
namespace RFID_UHF_Net
{
    #region Event Delegates

    public delegate void ReceivedInventory();
    public delegate void ReceivedMemoryData();
    public delegate void ReceivedPower(bool a_bPowerOn);
    public delegate void ReceivedKey(bool a_bPressed);

    #endregion
}
