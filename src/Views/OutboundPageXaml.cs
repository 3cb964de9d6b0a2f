/*
 * Binds the outbound page to its view model type through the generic base page.
 */
using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;
using Xamarin.Forms;

namespace RenvoRia.Views
{
    public class OutboundPageXaml : BaseContentPage<OutboundPageViewModel> { }
}
