using System;

namespace NorteBex
{
    /// <summary>
    /// Which adapter's address makes the device identity for the licence.
    /// </summary>
    public enum IDType
    {
        idtEthernet,
        idtBluetooth
    }

    /// <summary>
    /// CurrentDT.DetailType of a collection line, as RevenueType shows it: 1 Nakit, 2 Kredi Kartı,
    /// 3 Çek, 4 Senet.
    /// </summary>
    public enum RevenueDetailType
    {
        rdtCash = 1,
        rdtSalePayment = 2,
        rdtReceipt = 3,
        rdtNote = 4
    }

    /// <summary>
    /// Rule numbers of frmMain.CheckSection: 2 new, 4 edit (the literals the same checks use).
    /// </summary>
    public enum Section
    {
        AddOperation = 2,
        EditOperation = 4
    }

    /// <summary>
    /// Serials.State and SerialDetails.State/SerialState of a serial added on the device: the
    /// code paths that add serials without these names write 0 to all three.
    /// </summary>
    public enum Serial_State
    {
        PASSIVE = 0,
        WAITING = 0
    }

    /// <summary>
    /// Products.CardType / Details.CardType as the lines use them: 0 a plain line (the parts a
    /// distribution card brings in), 6 a distribution card, 8 a set.
    /// </summary>
    public enum StockCardTypeConstants
    {
        scExit = 0,
        scUknown = 6,
        scPackage = 8
    }
}
