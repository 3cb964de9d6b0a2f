/*
 * Binds the home page to its view model type through the generic base page.
 */
using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    public class HomePageXaml : BaseContentPage<HomePageViewModel> { }
}
