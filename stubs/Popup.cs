// Small working replacement for Rg.Plugins.Popup (not served): a PopupPage is shown over the
// current page as a modal page, and closed again.
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://rotorgames.com", "Rg.Plugins.Popup.Pages")]

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        /// <summary>
        /// Only stored in this stub; nothing closes the page on a background tap, unlike
        /// Rg.Plugins.Popup, where true closes the popup.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Pages;

    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public Task PushAsync(PopupPage page, bool animate = true) => Application.Current.MainPage.Navigation.PushModalAsync(page, animate);

        public Task PopAsync(bool animate = true) => Application.Current.MainPage.Navigation.PopModalAsync(animate);
    }
}
