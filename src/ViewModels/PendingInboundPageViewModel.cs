/*
 * Lists the store's pending inbound deliveries and opens the scanning page for one of them.
 * BindData loads the list into MyPendingInboundList and points PendingInboundList at that same
 * collection. It then sets the two visibility flags as opposites, based on whether the list is
 * empty. OpenCommand pushes an InboundPage for the tapped delivery.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;
using static RenvoRia.Models.InboundPendingListModel;

namespace RenvoRia.ViewModels
{
    public class PendingInboundPageViewModel : BaseViewModel
    {
        ObservableCollection<InboundPendingListResult> _pendingInboundList = new ObservableCollection<InboundPendingListResult>();
        public ObservableCollection<InboundPendingListResult> PendingInboundList { get => _pendingInboundList; set => SetProperty(ref _pendingInboundList, value); }

        public ObservableCollection<InboundPendingListResult> MyPendingInboundList { get; set; } = new ObservableCollection<InboundPendingListResult>();

        string _inboundSearchText;
        public string InboundSearchText { get => _inboundSearchText; set => SetProperty(ref _inboundSearchText, value); }

        bool _isNotFound;
        public bool IsNotFound { get => _isNotFound; set => SetProperty(ref _isNotFound, value); }

        bool _isVisibleInboundList = true;
        public bool IsVisibleInboundList { get => _isVisibleInboundList; set => SetProperty(ref _isVisibleInboundList, value); }

        public ICommand OpenCommand { get; }

        public PendingInboundPageViewModel()
        {
            OpenCommand = new Command<InboundPendingListResult>(async delivery => await Navigation.PushAsync(new InboundPage(delivery)));
        }

        public async void BindData()
        {
            var response = await new RestService().GetInboundPendingList(Settings.StoreId);
            // On a failed load the lists and flags keep their previous values, and only an alert
            // is shown.
            if (response?.results == null)
            {
                await Alert(response?.ERROR ?? "Unable to load the pending deliveries");
                return;
            }
            MyPendingInboundList = new ObservableCollection<InboundPendingListResult>(response.results);
            // After this line both properties share one collection instance, so a change made
            // through either one shows in the other.
            PendingInboundList = MyPendingInboundList;
            IsNotFound = MyPendingInboundList.Count == 0;
            IsVisibleInboundList = !IsNotFound;
        }
    }
}
