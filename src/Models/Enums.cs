/*
 * Two enums naming home-menu and outbound-menu entries, valued from zero in declared order.
 */
namespace RenvoRia.Models.Enums
{
    public enum HomeMenuEnums
    {
        Inbound,
        Outbound,
        StockTake,
        Search,
        TriggerMapping,
        Settings,
        Logout
    }

    public enum OutboundMenuEnums
    {
        StockTransfer,
        ConsolidatedStockTransfer
    }
}
