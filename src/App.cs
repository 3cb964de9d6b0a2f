/*
 * Builds the app's root. It first takes the platform's beeper into a static property, then opens a
 * navigation page on the home page when a user is logged in, else on the login page.
 */
using RenvoRia.Helper.Base;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;

namespace RenvoRia
{
    public class App : Application
    {
        /// <summary>
        /// The device's beeper, given by the platform.
        /// </summary>
        public static IAudioService Audio { get; private set; }

        public App()
        {
            Audio = DependencyService.Get<IAudioService>();
            MainPage = new NavigationPage(Settings.UserLoggedIn ? new HomePage() : new LoginPage());
        }
    }
}
