/*
 * Lists pending inbound deliveries with a search box that filters them in place. OnAppearing
 * reloads the data through BindData, turns barcode handling off and clears the search text.
 * OnDisappearing empties the shown list. The filter always starts from MyPendingInboundList, so
 * the shown PendingInboundList can shrink and grow back as the text changes.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using RenvoRia.Helper.Base;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PendingInboundPage : PendingInboundXaml
    {
        PendingInboundPageViewModel viewmodel;
        public PendingInboundPage()
        {
            InitializeComponent();

            viewmodel = ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.BindData();
            viewmodel.UpdateBarcodeOut();
            viewmodel.InboundSearchText = string.Empty;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            viewmodel.PendingInboundList.Clear();
        }

        void PendingInbound_SearchBar_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // Any exception while filtering is swallowed and the handler simply returns.
            try
            {
                if (viewmodel != null)
                {
                    // An empty search shows the full list again and hides the not-found state.
                    if (String.IsNullOrEmpty(viewmodel.InboundSearchText))
                    {
                        viewmodel.PendingInboundList = viewmodel.MyPendingInboundList;
                        viewmodel.IsNotFound = false;
                        viewmodel.IsVisibleInboundList = true;
                    }
                    else
                    {
                        // Case-insensitive substring match on either number; a null DeliveryNumber
                        // or OutboundNumber does not match.
                        viewmodel.PendingInboundList = new System.Collections.ObjectModel.ObservableCollection<Models.InboundPendingListModel.InboundPendingListResult>(viewmodel.MyPendingInboundList.Where(x => (x.DeliveryNumber ?? string.Empty).ToLowerInvariant().Contains(viewmodel.InboundSearchText.ToLowerInvariant()) || (x.OutboundNumber ?? string.Empty).ToLowerInvariant().Contains(viewmodel.InboundSearchText.ToLowerInvariant())));
                        // For example, the text "12" against delivery numbers "A123" and "B456"
                        // keeps only the first; text that matches nothing sets IsNotFound and
                        // hides the list.
                        if (viewmodel.PendingInboundList.Count == 0)
                        {
                            viewmodel.IsNotFound = true;
                            viewmodel.IsVisibleInboundList = false;
                        }
                        else
                        {
                            viewmodel.IsNotFound = false;
                            viewmodel.IsVisibleInboundList = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
