using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    public partial class SettingPageXaml : BaseContentPage<SettingPageViewModel>
    {
    }
}
