using System.Linq;
using System.Threading.Tasks;
using RenvoRia.Service;
using RenvoRia.ViewModels;
using RenvoRia.Views;
using Xunit;

public class OutboundTests : AppHost
{
    [Fact]
    public async Task TransferIsPreviewedAgainstStockOnHandSubmittedAndPendingAtTheDestination()
    {
        Login();
        // Preview without a store chosen and without any scan must alert.
        Do("tap Outbound", "tap Stock Transfer", "tap Preview");
        UntilLogged("ALERT RenvoRia: Please choose the store and scan the items");
        Do("pick Store Melbourne Central");
        // Tag12a is one serial of GTIN 012 and the other three are serials of GTIN 029, so 029 is
        // counted 3 times and 012 once.
        Read((Tag12a, -40), (Tag29, -40), ("303638616400008000000002", -40), ("303638616400008000000003", -40));
        Until(() => ViewModel<OutboundPageViewModel>().TotalScanCount == 4, "the scan");
        Assert.DoesNotContain(ViewModel<OutboundPageViewModel>().AllOutboundItems, x => x.InvalidGTINNumberCLR == System.Drawing.Color.Red);
        Do("tap Preview");
        Until(() => Program.Platform.Top is OutboundPreviewPage, "OutboundPreviewPage");
        var preview = ViewModel<OutboundPreviewPageViewModel>();
        // On preview, ActualQuantityDelivered holds the stock on hand. The 029 row is red with 3
        // scanned against 1 on hand; the 012 row, with 1 against 5, is not.
        Assert.Equal(new[] { ("09312345000029", 3, 1, true), ("09312345000012", 1, 5, false) },
            preview.AllSOHOutboundItems.Select(x => (x.GlobalTradeItemNumber, x.ScannedQTY, x.ActualQuantityDelivered, x.InvalidGTINNumberCLR == System.Drawing.Color.Red)));
        Do("tap Submit");
        UntilLogged("ALERT RenvoRia: Transfer OB3000 sent to Melbourne Central");
        Until(() => Program.Platform.Top is OutboundMainPage, "OutboundMainPage");
        // The new delivery must be pending at the destination and carry the scanned counts as
        // delivered quantities.
        var delivery = (await new RestService().GetInboundPendingList("S002")).results.Single(d => d.DeliveryNumber == "DN3000");
        Assert.Equal(new[] { ("09312345000029", 3), ("09312345000012", 1) }, delivery.ItemList.Select(x => (x.GlobalTradeItemNumber, x.ActualQuantityDelivered)));
    }

    [Fact]
    public async Task ConsolidatedTransferIsPickedScannedSubmittedAndLeavesTheList()
    {
        Login();
        Do("tap Outbound", "tap Consolidated Stock Transfer", "tap Brisbane Mall");
        Until(() => Program.Platform.Top is ConsolidatedSTJobPage { Title: "Brisbane Mall" }, "ConsolidatedSTJobPage");
        Read((Tag12a, -40), (Tag12b, -40));
        Do("scan 9312345000036");
        var job = ViewModel<ConsolidatedSTJobPageViewModel>();
        Until(() => job.TotalScanCount == 3, "the scan");
        // Each expected quantity from the consolidated job matches its scanned count: 2 for 012
        // and 1 for 036.
        Assert.Equal(new[] { ("09312345000012", 2, 2), ("09312345000036", 1, 1) }, job.ItemList.Select(x => (x.GlobalTradeItemNumber, x.ScannedQTY, x.ActualQuantityDelivered)));
        Do("tap Submit");
        UntilLogged("ALERT RenvoRia: Transfer OB3000 sent to Brisbane Mall");
        Until(() => Program.Platform.Top is ConsolidatedStockTransferPage, "the list");
        Assert.Empty((await new RestService().GetPendingConsolidatedOutboundList("S001")).Results);
        Assert.Single((await new RestService().GetInboundPendingList("S003")).results);
    }
}
