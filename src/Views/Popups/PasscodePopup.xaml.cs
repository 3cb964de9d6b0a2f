using RenvoRia.ViewModels.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views.Popups {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasscodePopup : PopupPage {
        private PasscodePopupViewModel _viewModel;

        public PasscodePopup() {
            InitializeComponent();
            // The cast needs InitializeComponent to have set BindingContext to a
            // PasscodePopupViewModel. Any other type throws InvalidCastException.
            _viewModel = (PasscodePopupViewModel)BindingContext;
        }
    }
}
