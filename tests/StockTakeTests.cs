using System.Linq;
using RenvoRia.ViewModels;
using RenvoRia.Views;
using Xunit;

public class StockTakeTests : AppHost
{
    static string[] Rows() => ViewModel<StockTakePageViewModel>().ItemList.Select(x => x.GlobalTradeItemNumber).ToArray();

    [Fact]
    public void FilteredCountIsScannedSubmittedAndItsReportMailed()
    {
        Login();
        Do("tap Stock Take");
        Until(() => ViewModel<StockTakeSelectionPageViewModel>().BrandList?.Count == 2, "the filters");
        var filters = ViewModel<StockTakeSelectionPageViewModel>();
        Assert.Equal(new[] { "Men", "Women" }, filters.GenderList);
        Assert.Equal(new[] { "Shoes", "Tops" }, filters.CategoryList);
        // Tops with Men leaves only 029 on the list.
        Do("pick Category Tops", "pick Gender Men", "tap Start");
        Until(() => Program.Platform.Top is StockTakePage && Rows().SequenceEqual(new[] { "09312345000029" }), "the filtered list");
        // Tag12a is not on the filtered list, so reading it must add a 012 row, placed ahead of
        // 029.
        Read((Tag29, -40), (Tag12a, -40));
        Until(() => ViewModel<StockTakePageViewModel>().TotalScanCount == 2, "the scan");
        Assert.Equal(new[] { "09312345000012", "09312345000029" }, Rows());
        Do("tap Submit");
        UntilLogged("ALERT RenvoRia: Successfully Submitted. Report StockTake_S001_3000.csv mailed");
        Until(() => Program.Platform.Top is StockTakeSelectionPage, "the selection page");
    }

    [Fact]
    public void UnchosenFiltersListAllTheStoresStock()
    {
        Login();
        Do("tap Stock Take", "tap Start");
        Until(() => Program.Platform.Top is StockTakePage && Rows().Length == 3, "all stock");
    }

    [Fact]
    public void BrandWithAnAmpersandListsItsStock()
    {
        Login("bob", "bob123");
        Do("tap Stock Take");
        Until(() => ViewModel<StockTakeSelectionPageViewModel>().BrandList?.Count == 2, "the filters");
        Do("pick Brand Ria & Sons", "tap Start");
        Until(() => Program.Platform.Top is StockTakePage && Rows().SequenceEqual(new[] { "09312345000043" }), "the brand's stock");
    }
}
