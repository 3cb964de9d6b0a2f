using System.Linq;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.ViewModels;
using RenvoRia.Views;
using Xunit;

public class InboundTests : AppHost
{
    static string[] Deliveries() => ViewModel<PendingInboundPageViewModel>().PendingInboundList.Select(d => d.DeliveryNumber).ToArray();

    [Fact]
    public void PendingListShowsTheStoresDeliveriesAndSearchFiltersThem()
    {
        Login();
        Do("tap Inbound");
        Until(() => Deliveries().Length == 2, "the list");
        // The lower-case outbound number must still find DN1002.
        Do("type Search ob2002");
        Until(() => Deliveries().SequenceEqual(new[] { "DN1002" }), "the filter");
        Do("type Search zzz");
        Until(() => ViewModel<PendingInboundPageViewModel>().IsNotFound, "not found");
        // Typing Search with no text clears the filter before the tap.
        Do("type Search", "tap DN1001");
        Until(() => Program.Platform.Top is InboundPage { Title: "DN1001" }, "InboundPage");
    }

    [Fact]
    public void DeliveryReceivedWithTagsAndBarcodeIsSubmittedAndLeavesTheList()
    {
        Login();
        Do("tap Inbound", "tap DN1001");
        Until(() => Program.Platform.Top is InboundPage, "InboundPage");
        // Tag12a and Tag12b are two serials of GTIN 012 and Tag50 is one of GTIN 050, while the E2
        // tag is not SGTIN-96 and must add nothing. Re-reading Tag12a must not raise 012 above 2,
        // so with the scanned 029 the total is 2 + 1 + 1 = 4.
        Read((Tag12a, -40), (Tag12b, -40), (Tag50, -40), ("E28011606000020000000001", -40));
        Read((Tag12a, -40));
        Do("scan 9312345000029", "scan 12345");
        UntilLogged("ALERT RenvoRia: Barcode 12345 is not a GTIN");
        var vm = ViewModel<InboundPageViewModel>();
        Until(() => vm.TotalScanCount == 4, "the total");
        Assert.Equal(new[] { ("09312345000050", 1, true), ("09312345000012", 2, false), ("09312345000029", 1, false) },
            vm.ItemList.Select(x => (x.GlobalTradeItemNumber, x.ScannedQTY, x.IsDelTag)));
        // The 050 row is expected first, marked deletable and shown in red.
        Assert.Equal(Xamarin.Forms.Color.Red, vm.ItemList[0].InvalidGTINNumberCLR);
        Do("tap Delete @ 09312345000050");
        Until(() => vm.TotalScanCount == 3, "the deleted row");
        Do("tap Submit");
        UntilLogged("ALERT RenvoRia: Delivery DN1001 received");
        Until(() => Program.Platform.Top is PendingInboundPage && Deliveries().SequenceEqual(new[] { "DN1002" }), "the list without DN1001");
    }

    [Fact]
    public async System.Threading.Tasks.Task SubmitErrorAlertsAndStays()
    {
        Login();
        Do("tap Inbound", "tap DN1002");
        Until(() => Program.Platform.Top is InboundPage, "InboundPage");
        await new RestService().SubmitInboundList("1", ViewModel<InboundPageViewModel>().PendingInboundData);
        Do("tap Submit");
        UntilLogged("ALERT RenvoRia: Delivery DN1002 is not pending");
        Assert.IsType<InboundPage>(Top);
    }

    /// <summary>
    /// The first three EPCs use the SGTIN-96 header and decode to 14-digit GTINs. The next two must
    /// be rejected: a tag of another kind, and one the decoder refuses although it begins with the
    /// SGTIN-96 header. The last is only 64 bits long.
    /// </summary>
    [Theory]
    [InlineData("303638616400004000000001", "09312345000012")]
    [InlineData("3034257BF7194E4000001A85", "80614141123458")]
    [InlineData("302072FA6468514000000007", "51234567890123")]
    [InlineData("E28011606000020000000001", null)]
    [InlineData("303C257BF7194E4000001A85", null)]
    [InlineData("3034257BF7194E40", null)]
    public void SGTIN96DecodesToGTIN14AndOtherTagsAreIgnored(string epc, string gtin)
    {
        Assert.Equal(gtin, RfidModel.GTINFromSGTIN96(epc));
    }

    [Fact]
    public void BarcodesCountOnlyWhileBarcodeInputIsOn()
    {
        Login();
        Do("tap Outbound", "tap Stock Transfer");
        Until(() => Program.Platform.Top is OutboundPage, "OutboundPage");
        // The barcode comes before the read and is expected to be dropped silently, so the total
        // of 1 is the tag alone.
        Do("scan 9312345000029");
        Read((Tag29, -40));
        Until(() => ViewModel<OutboundPageViewModel>().TotalScanCount == 1, "the tag");
        Assert.DoesNotContain(Logged(), l => l.StartsWith("ALERT"));
    }
}
