/*
 * Builds the home menu and routes taps on it. All seven items share one command, which hands the
 * tapped item to Open. Open switches on HomeMenuNavType rather than on the page type: Settings
 * goes through a passcode popup, Logout clears the stored session and replaces the root page, and
 * every other item is pushed as a new instance of its TargetType.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Models.Enums;
using RenvoRia.Models.Static;
using RenvoRia.Views;
using RenvoRia.Views.Popups;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class HomePageViewModel : BaseViewModel
    {
        public List<HomePageMenuModel> MenuList { get; }

        public string StoreName => Settings.StoreName;

        public HomePageViewModel()
        {
            // One command instance serves every menu item, and the tapped item arrives as the
            // command parameter.
            var tap = new Command<HomePageMenuModel>(async item => await Open(item));
            MenuList = new List<HomePageMenuModel>
            {
                new HomePageMenuModel { Title = "Inbound", TargetType = typeof(PendingInboundPage), HomeMenuNavType = HomeMenuEnums.Inbound, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Outbound", TargetType = typeof(OutboundMainPage), HomeMenuNavType = HomeMenuEnums.Outbound, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Stock Take", TargetType = typeof(StockTakeSelectionPage), HomeMenuNavType = HomeMenuEnums.StockTake, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Search", TargetType = typeof(SearchPage), HomeMenuNavType = HomeMenuEnums.Search, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Trigger Mapping", TargetType = typeof(TriggerMapping), HomeMenuNavType = HomeMenuEnums.TriggerMapping, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Settings", TargetType = typeof(SettingPage), HomeMenuNavType = HomeMenuEnums.Settings, ItemTapCommand = tap },
                new HomePageMenuModel { Title = "Logout", TargetType = typeof(LoginPage), HomeMenuNavType = HomeMenuEnums.Logout, ItemTapCommand = tap },
            };
        }

        async Task Open(HomePageMenuModel item)
        {
            switch (item.HomeMenuNavType)
            {
                case HomeMenuEnums.Settings:
                    // The Settings entry's TargetType is not used here, because the passcode popup
                    // stands between the menu and the settings page.
                    await PopupNavigation.Instance.PushAsync(new PasscodePopup());
                    break;
                case HomeMenuEnums.Logout:
                    Settings.UserLoggedIn = false;
                    Settings.UserId = 0;
                    Settings.UserName = Settings.UserType = Settings.StoreId = Settings.StoreName = string.Empty;
                    Settings.Password = null;
                    // Replacing MainPage with a fresh NavigationPage drops the whole navigation
                    // stack, so no signed-in page stays on it after logout.
                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                    break;
                default:
                    // TargetType must be a Page with a public parameterless constructor; otherwise
                    // CreateInstance or the cast throws.
                    await Navigation.PushAsync((Page)Activator.CreateInstance(item.TargetType));
                    break;
            }
        }
    }
}
