/*
 * Home page that gets its view model from the generic base page and stops reading mode each time
 * it appears, presumably so that mode does not carry over from other screens.
 */
using RenvoRia.CustomRenderer;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.ViewModels;
using Plugin.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenvoRia.Views
{
    public partial class HomePage : HomePageXaml
    {
        public HomePageViewModel viewmodel;
        public HomePage()
        {
            // Taken before InitializeComponent, so the field is set before the XAML loads.
            viewmodel = ViewModel;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.stopReadingMode();
        }
    }
}
