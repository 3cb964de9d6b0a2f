/*
 * Code-behind for a XAML page whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewDemo : ContentPage
    {
        public ViewDemo()
        {
            // Builds the XAML layout; named elements are usable only after this.
            InitializeComponent();
        }
    }
}
