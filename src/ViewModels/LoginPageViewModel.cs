/*
 * Signs a user in. Once both fields pass a blank check, it calls the login service with the device
 * platform. It then stores the returned user and store details and the typed password in Settings,
 * and fetches the GTIN prefix patterns. Only after that does it mark the user as logged in and
 * swap the root page for the home page.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class LoginPageViewModel : BaseViewModel
    {
        string _userName;
        public string UserName { get => _userName; set => SetProperty(ref _userName, value); }

        string _password;
        public string Password { get => _password; set => SetProperty(ref _password, value); }

        public ICommand LoginCommand { get; }

        public LoginPageViewModel()
        {
            LoginCommand = new Command(async () => await Login());
        }

        async Task Login()
        {
            if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(Password))
            {
                await Alert("Please enter the user name and password");
                return;
            }
            var service = new RestService();
            var response = await service.Login(UserName, Password, Device.RuntimePlatform);
            // Nothing is written to Settings unless the reply carries Results.
            if (response?.Results == null)
            {
                await Alert(response?.ERROR ?? "Unable to reach the server");
                return;
            }
            Settings.UserId = response.Results.UserId;
            Settings.UserName = response.Results.UserName;
            Settings.UserType = response.Results.UserType;
            Settings.Password = Password;
            Settings.StoreId = response.Results.StoreCode;
            Settings.StoreName = response.Results.StoreName;
            // If the pattern request fails, PrefixGTINList becomes null and the login still
            // completes.
            Settings.PrefixGTINList = (await service.GTINPatternPOST())?.Results;
            Settings.UserLoggedIn = true;
            Application.Current.MainPage = new NavigationPage(new HomePage());
        }
    }
}
