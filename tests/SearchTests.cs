/*
 * Checks that reads of the typed GTIN set the relative distance and beep, that reads of other
 * GTINs change nothing, and that clearing the GTIN resets the gauge.
 */
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xunit;

public class SearchTests : AppHost
{
    [Fact]
    public void ReadsOfTheGTINGiveItsProximityAndBeepOthersChangeNothing()
    {
        Login();
        Do("tap Search", "type GTIN 9312345000012");
        var search = ViewModel<SearchPageViewModel>();
        Read((Tag12a, -70));
        Until(() => search.RelativeDistance == "20", "the far tag");
        UntilLogged("SOUND 1");
        // Tag29 is another GTIN and must be ignored, so only the -35 read of Tag12b sets 90.
        Read((Tag12b, -35), (Tag29, -30));
        Until(() => search.RelativeDistance == "90", "the near tag");
        Assert.Equal(new Rectangle(0, 0.05, 50, 270), search.DistanceBox);
        Do("type GTIN");
        Until(() => search.RelativeDistance == "0" && search.DistanceBox.Height == 0, "the reset");
    }
}
