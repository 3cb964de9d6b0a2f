/*
 * Top-tabbed page that owns a view model of type T. The view model is created lazily on first
 * access and bound as BindingContext in the constructor, and appearing and disappearing events
 * reach it before the base handlers run.
 */
using RenvoRia.Models;
using Xamarin.Forms;

namespace RenvoRia.Helper.Base
{
    public class BaseTabbedPage<T> : TopTabbedPage where T : BaseViewModel, new()
    {
        protected T _viewModel;
        public T ViewModel
        {
            get => _viewModel ?? (_viewModel = new T());
        }
        public BaseTabbedPage()
        {
            BindingContext = ViewModel;
        }

        ~BaseTabbedPage()
        {
            _viewModel = null;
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
