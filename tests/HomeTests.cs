using Com.Zebra.Rfid.Api3;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Views;
using RenvoRia.Views.Popups;
using Xunit;

public class HomeTests : AppHost
{
    /// <summary>
    /// Each row logs in, taps one home menu item, and waits for the page of the given type to come
    /// on top.
    /// </summary>
    [Theory]
    [InlineData("Inbound", typeof(PendingInboundPage))]
    [InlineData("Outbound", typeof(OutboundMainPage))]
    [InlineData("Stock Take", typeof(StockTakeSelectionPage))]
    [InlineData("Search", typeof(SearchPage))]
    [InlineData("Trigger Mapping", typeof(TriggerMapping))]
    public void MenuTapOpensItsPage(string item, System.Type page)
    {
        Login();
        Do("tap " + item);
        Until(() => page.IsInstanceOfType(Program.Platform.Top), page.Name);
    }

    [Fact]
    public void LogoutClearsTheLoginAndTheNextStartOpensHomeOnlyWhileLoggedIn()
    {
        Login();
        // Start boots the app again but keeps the same preferences file, so a stored login must
        // open HomePage directly.
        Start();
        Assert.IsType<HomePage>(Top);
        Do("tap Logout");
        Until(() => Program.Platform.Top is LoginPage, "LoginPage");
        Assert.False(Settings.UserLoggedIn);
        Assert.Equal("", Settings.StoreId);
        // Once logged out, the same preferences file must now boot into LoginPage.
        Start();
        Assert.IsType<LoginPage>(Top);
    }

    [Fact]
    public void PasscodeOpensSettingsOnlyWhenTheServerAcceptsIt()
    {
        Login();
        Do("tap Settings");
        Until(() => Program.Platform.Top is PasscodePopup, "PasscodePopup");
        Do("tap OK");
        UntilLogged("ALERT RenvoRia: Please enter the passcode");
        Do("type Passcode 9999", "tap OK");
        UntilLogged("ALERT RenvoRia: Invalid passcode");
        Assert.IsType<PasscodePopup>(Top);
        Do("type Passcode 1234", "tap OK");
        Until(() => Program.Platform.Top is SettingPage, "SettingPage");
        // The popup must be closed, not left on the modal stack under the settings page.
        Assert.Empty(OnMain(() => Program.Platform.Top.Navigation.ModalStack));
    }

    [Fact]
    public void SavedPowerReachesTheChosenScanScreensOnly()
    {
        Login();
        Do("tap Settings", "type Passcode 1234", "tap OK", "tap Save");
        UntilLogged("ALERT RenvoRia: Please choose the scan screens");
        Do("slide 150");
        Assert.Equal(150, BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1).TransmitPowerIndex);
        // The second Stock Take tap turns that screen off again, so only Outbound receives the
        // power, giving (0, 150, 0).
        Do("tap Outbound", "tap Stock Take", "tap Stock Take", "tap Save");
        UntilLogged("ALERT RenvoRia: Power 150 saved for Outbound");
        Assert.Equal((0, 150, 0), (Settings.InboundRFIDPower, Settings.OutboundRFIDPower, Settings.StockTakeRFIDPower));
        // The slider is moved to 10 and left without saving, so opening OutboundPage must apply
        // the saved 150 to the reader rather than 10.
        Do("slide 10", "back", "tap Outbound", "tap Stock Transfer");
        Until(() => Program.Platform.Top is OutboundPage, "OutboundPage");
        Assert.Equal(150, BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1).TransmitPowerIndex);
    }

    [Fact]
    public void AppliedTriggerMappingReachesTheReader()
    {
        Login();
        Do("tap Trigger Mapping", "pick uppertrigger Sled Scanner", "pick lowertrigger No Action", "tap APPLY");
        UntilLogged("ALERT RenvoRia: Upper trigger set to Sled Scanner, lower trigger set to No Action");
        Assert.Equal(ENUM_NEW_KEYLAYOUT_TYPE.SledScan, StandIn.Reader.Config.UpperTriggerValue);
        Assert.Equal(ENUM_NEW_KEYLAYOUT_TYPE.NoAction, StandIn.Reader.Config.LowerTriggerValue);
    }

    [Fact]
    public void PageBarColoursReachTheNavigationPageThatHoldsIt()
    {
        // This test does not log in. The page is built on the main thread with System.Drawing
        // colours, and the wrapping NavigationPage must show the matching Xamarin.Forms colours.
        var navigation = OnMain(() => new Xamarin.Forms.NavigationPage(new MainBaseContentPage { BarBackgroundColor = System.Drawing.Color.Navy, BarTextColor = System.Drawing.Color.White }));
        Assert.Equal(Xamarin.Forms.Color.Navy, navigation.BarBackgroundColor);
        Assert.Equal(Xamarin.Forms.Color.White, navigation.BarTextColor);
    }
}
