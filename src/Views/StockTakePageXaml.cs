/*
 * Binds the stock take page to its view model type through the generic base page.
 */
using RenvoRia.ViewModels;
using RenvoRia.Helper.Base;
using Xamarin.Forms;

namespace RenvoRia.Views
{
    public class StockTakePageXaml : BaseContentPage<StockTakePageViewModel> { }
}
