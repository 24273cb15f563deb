using System;

namespace UHF_Emul
{
    // Enumerazione KeyModifiers (Alt, Shift...)
    [Flags]
    public enum KeyModifiers : int
    {
        /// <summary>
        /// Flag values that can be combined with bitwise OR, for example Alt | Shift = 5.
        /// </summary>
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8,

        /// <summary>
        /// These sit in higher bits than the modifier keys, so they never overlap them.
        /// </summary>
        KeyUp = 0x01000,
        NoRepeat = 0x04000
    }

    // delegate, per gestire l'evento Inventory in modo asincrono
    public delegate void ReceivedTagInventory(string strTag, int nTagLength);

    interface IManageRfid
    {
        // definizione evento Inventory
        event ReceivedTagInventory InventoryEvent;

        bool OpenRfid       (bool bOpen);  // apre o chiude il port del modulo UHF
        void Inventory      (bool bStart); // avvia o ferma Inventory 
        bool IsEnoughGunBattery();        // verifica livello batteria pistola

        bool SetPower(int nPower);        // imposta potenza lettura
        int  GetPower();                  // legge potenza corrente lettura 

        string GetVersion();              // legge la versione della libreria
    }
}
