/*
 * Binds the login page to its view model type through the generic base page.
 */
using Xamarin.Forms;
using RenvoRia.ViewModels;
using RenvoRia.Helper.Base;

namespace RenvoRia.Views
{
    public class LoginPageXaml : BaseContentPage<LoginPageViewModel> { }
}
