/*
 * Code-behind for the outbound main screen; each time it appears, including on return from another
 * page, it calls the view model's stopReadingMode.
 */
using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutboundMainPage : OutboundMainXaml
    {
        OutboundMainPageViewModel viewmodel;
        public OutboundMainPage()
        {
            InitializeComponent();
            viewmodel = ViewModel;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.stopReadingMode();
        }
    }
}
