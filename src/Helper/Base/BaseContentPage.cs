/*
 * Page base whose view model of type T is created on first use and bound as the page's
 * BindingContext. Appearing and disappearing reach the view model before the base page handles
 * them.
 */
using RenvoRia.Models;

namespace RenvoRia.Helper.Base
{
    public class BaseContentPage<T> : MainBaseContentPage where T : BaseViewModel, new()
    {
        protected T _viewModel;
        public T ViewModel
        {
            get => _viewModel ?? (_viewModel = new T());
        }

        public BaseContentPage()
        {
            BindingContext = ViewModel;
        }

        protected override void OnAppearing()
        {
            ViewModel.OnAppearing();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            ViewModel.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
