/*
 * Gates the settings page behind a passcode that the server checks. A blank entry is refused
 * locally; otherwise the service checks it. A Success of 1 closes the popup and pushes
 * SettingPage, while any other result shows the reply's Msg.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace RenvoRia.ViewModels.Popups
{
    public class PasscodePopupViewModel : BaseViewModel
    {
        string _passcodeText;
        public string PasscodeText { get => _passcodeText; set => SetProperty(ref _passcodeText, value); }

        public ICommand CloseCommand { get; }
        public ICommand PasscodeCommand { get; }

        public PasscodePopupViewModel()
        {
            CloseCommand = new Command(async () => await PopupNavigation.Instance.PopAsync());
            PasscodeCommand = new Command(async () => await CheckPasscode());
        }

        async Task CheckPasscode()
        {
            if (string.IsNullOrWhiteSpace(PasscodeText))
            {
                await Alert("Please enter the passcode");
                return;
            }
            var response = await new RestService().PasscodePOST(PasscodeText);
            if (response?.Success == 1)
            {
                // The popup is closed before the push, so the settings page is not opened beneath
                // it.
                await PopupNavigation.Instance.PopAsync();
                await Navigation.PushAsync(new SettingPage());
            }
            else
                await Alert(response?.Msg ?? "Unable to reach the server");
        }
    }
}
