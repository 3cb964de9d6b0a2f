using RenvoRia.Helper.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutboundPreviewPage : OutboundPreviewPageXaml
    {
        /// <summary>
        /// Preview screen with no code of its own; all behaviour is in its bound view model.
        /// </summary>
        public OutboundPreviewPage()
        {
            InitializeComponent();
        }
    }
}
