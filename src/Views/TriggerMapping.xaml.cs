/*
 * Builds a page whose bindings and apply-button clicks both go to one view model instance it
 * creates itself.
 */
using RenvoRia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TriggerMapping : ContentPage
    {

        /// <summary>
        /// Kept so the click handler calls the same instance the bindings use.
        /// </summary>
        TriggerMappingViewModel viewModel;

        public TriggerMapping()
        {
            InitializeComponent();

            this.BindingContext = viewModel = new TriggerMappingViewModel();

            Title = "Trigger Key Mapping";
        }

        void ButtonApplyClicked(object sender, EventArgs e)
        {
            viewModel.ButtonApplyClicked();
        }

    }
}
