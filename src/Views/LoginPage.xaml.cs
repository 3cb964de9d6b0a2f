/*
 * Code-behind that only builds the page's XAML-defined content when the page is constructed.
 */
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : LoginPageXaml
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
