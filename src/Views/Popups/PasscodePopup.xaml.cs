namespace RenvoRia.Views.Popups {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PasscodePopup : global::Rg.Plugins.Popup.Pages.PopupPage {
        private global::RenvoRia.ViewModels.Popups.PasscodePopupViewModel _viewModel;

        public PasscodePopup() {
            this.InitializeComponent();
            _viewModel = ((global::RenvoRia.ViewModels.Popups.PasscodePopupViewModel)(this.BindingContext));
        }
    }
}
