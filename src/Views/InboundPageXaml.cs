using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using RenvoRia.Helper.Base;

namespace RenvoRia.Views
{
    public partial class InboundPageXaml : BaseContentPage<InboundPageViewModel>
    {
    }
}
