/*
 * Declares a page with an empty body, so everything it does comes from its generic base page.
 */
using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;

namespace RenvoRia.Views
{
    public class StockTakeSelectionPageXaml : BaseContentPage<StockTakeSelectionPageViewModel>
    {
    }
}
