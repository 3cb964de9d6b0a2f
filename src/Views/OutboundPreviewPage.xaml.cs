using RenvoRia.Helper.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutboundPreviewPage : OutboundPreviewPageXaml
    {
        /// <summary>
        /// An empty preview; the constructor in OutboundPreviewPage.StockOnHand.xaml.cs fills it with the
        /// scanned items against the stock on hand.
        /// </summary>
        public OutboundPreviewPage()
        {
            InitializeComponent();
        }
    }
}
