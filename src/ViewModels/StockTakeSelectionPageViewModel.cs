/*
 * Loads the store's gender, category and brand lists for the stock take filters, and starts a
 * stock take with whatever is selected. ListData fills the three lists from one reply.
 * StartCommand pushes a StockTakePage with gender, category and brand in that order.
 */
using System.Collections.Generic;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class StockTakeSelectionPageViewModel : BaseViewModel
    {
        List<string> _genderList, _categoryList, _brandList;
        public List<string> GenderList { get => _genderList; set => SetProperty(ref _genderList, value); }
        public List<string> CategoryList { get => _categoryList; set => SetProperty(ref _categoryList, value); }
        public List<string> BrandList { get => _brandList; set => SetProperty(ref _brandList, value); }

        string _selectedGender, _selectedCategory, _selectedBrand;
        public string SelectedGender { get => _selectedGender; set => SetProperty(ref _selectedGender, value); }
        public string SelectedCategory { get => _selectedCategory; set => SetProperty(ref _selectedCategory, value); }
        public string SelectedBrand { get => _selectedBrand; set => SetProperty(ref _selectedBrand, value); }

        public ICommand StartCommand { get; }

        public StockTakeSelectionPageViewModel()
        {
            // No selection is required, so an unselected filter is passed on as null.
            StartCommand = new Command(async () => await Navigation.PushAsync(new StockTakePage(SelectedGender, SelectedCategory, SelectedBrand)));
        }

        public async void ListData()
        {
            var response = await new RestService().StockTakeSelectionList(Settings.StoreId);
            // On failure the three lists keep their earlier values, and only an alert is shown.
            if (response?.Results == null)
            {
                await Alert(response?.ERROR ?? "Unable to load the stock take filters");
                return;
            }
            GenderList = response.Results.Gender;
            CategoryList = response.Results.Category;
            BrandList = response.Results.Brands;
        }
    }
}
