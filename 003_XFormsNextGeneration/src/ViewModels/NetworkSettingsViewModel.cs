/*
 * Presents stored server endpoints as a selectable list and separates the choice the user has made
 * on screen from the one saved in storage. BrokerVM wraps one ServerEndpoint and raises a change
 * notification for its Selected flag. NetworkSettingsViewModel builds Brokers from an endpoint
 * list, keeps the saved choice in _initialSelectedID and the on-screen choice in
 * _currentSelectedID, and enables saving only when the two differ. Adding or editing opens a modal
 * EndpointView, waits for it to finish, logs the outcome and reloads the endpoints from
 * _persistent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SqlCache;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Models.UI;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class BrokerVM: INotifyPropertyChanged
    {
        private bool _selected;

        public ServerEndpoint Endpoint { get; set; }

        public string FriendlyName => Endpoint.FriendlyName;

        public string URL => Endpoint.URL;

        public bool UseSecurity => Endpoint.UseTLS;

        public bool Selected
        {
            // Set copies the value only into _selected, never back into Endpoint.Selected, and
            // notifies on every set even when the value is unchanged.
            get => _selected;
            set
            {
                _selected = value;
                OnPropertyChanged(nameof(Selected));
            }
        }

        public BrokerVM(ServerEndpoint endpoint)
        {
            Endpoint = endpoint;
            Selected = endpoint.Selected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
    
    public class NetworkSettingsViewModel: BaseViewModel
    {
        private Command _addEndpoint, _saveSelectedBroker;
        /// <summary>
        /// Only _currentSelectedID starts at -1, which means no choice is known yet;
        /// _initialSelectedID keeps the int default of 0 until an endpoint flagged Selected is
        /// seen.
        /// </summary>
        private int _initialSelectedID, _currentSelectedID = -1;
        public EndpointViewModel EndpointViewModelInstance;
        private bool _monitorSavedVisible;

        public ObservableCollection<BrokerVM> Brokers { get; set; }

        public bool MonitorSavedVisible
        {
            get
            {
                return _monitorSavedVisible;
            }
            set
            {
                _monitorSavedVisible = value;
                OnPropertyChanged("MonitorSavedVisible");
            }
        }

        public NetworkSettingsViewModel(INavigation navigation, List<ServerEndpoint> endpoints, UserSettings user)
        {
            _navigation = navigation;
            Brokers = new ObservableCollection<BrokerVM>();
            UpdateBrokers(endpoints);
            MonitorSavedVisible = false;
        }

        public void UpdateBrokers(List<ServerEndpoint> endpoints)
        {
            Brokers.Clear();
            foreach (ServerEndpoint server in endpoints)
            {
                BrokerVM bvm = new BrokerVM(server);
                // Once a choice exists, it overrides the stored flags, so an unsaved pick stays
                // highlighted after a reload. Example: endpoints 3 (stored as selected) and 5; the
                // first load sets both IDs to 3; picking 5 sets current to 5; a reload keeps 5
                // highlighted while initial stays 3.
                if (_currentSelectedID != -1)
                {
                    bvm.Selected = (server.ID == _currentSelectedID);
                }
                Brokers.Add(bvm);

                if (server.Selected)
                {
                    _initialSelectedID = server.ID;
                    // Only the first load, when no choice exists yet, copies the stored selection
                    // into the current one.
                    if (_currentSelectedID == -1)
                    {
                        _currentSelectedID = _initialSelectedID;
                    }
                }
            }
        }

        public Command SaveSelectedBroker
        {
            get
            {
                // The command is created once and reused. It must be refreshed with
                // ChangeCanExecute whenever either ID changes, because its condition is not
                // re-read on its own.
                return _saveSelectedBroker = _saveSelectedBroker ?? new Command(() => Save(), () =>
                _initialSelectedID != _currentSelectedID && _currentSelectedID != -1);
            }
        }

        public Command AddEndpoint
        {
            get
            {
                return _addEndpoint = _addEndpoint ?? new Command(async () => await AddBroker(), () => !IsBusy);
            }
        }

        public void SetSelectedBroker(BrokerVM selectedBroker)
        {
            // Clears every flag before setting one, so only the chosen item shows as selected.
            foreach (BrokerVM server in Brokers)
            {
                server.Selected = false;
            }
            selectedBroker.Selected = true;
            _currentSelectedID = selectedBroker.Endpoint.ID;
            MonitorSavedVisible =  false;
            SaveSelectedBroker.ChangeCanExecute();
        }

        public void Save()
        {
            // Reads fresh records from storage rather than from Brokers. If the chosen ID no
            // longer exists, nothing is written.
            List<ServerEndpoint> endpoints = _persistent.GetConnections(false);
            ServerEndpoint oldServer = endpoints.Find(x => x.ID == _initialSelectedID);
            ServerEndpoint newServer = endpoints.Find(x => x.ID == _currentSelectedID);
            if (newServer == null)
            {
                return;
            }

            if (oldServer != null)
            {
                oldServer.Selected = false;
                _persistent.UpdateConnection(oldServer);
            }
            newServer.Selected = true;
            _persistent.UpdateConnection(newServer);
            // After a save both IDs match, so the refreshed command reports that it cannot run.
            _initialSelectedID = _currentSelectedID;
            SaveSelectedBroker.ChangeCanExecute();
            UpdateBrokers(endpoints);
            Toast.Popup(Resources.MONITOR_SAVED, false);
        }

        public async Task EditBroker(BrokerVM broker)
        {
            // Ignores the request while a modal from an earlier call is still open.
            if (IsBusy)
            {
                return;
            }
            await GoToBrokerView(ModalOption.Edit, broker.Endpoint);
        }

        private async Task AddBroker()
        {
            await GoToBrokerView(ModalOption.Add, null);
        }

        private async Task GoToBrokerView(ModalOption option, ServerEndpoint endpoint)
        {
            EndpointViewModelInstance = new EndpointViewModel(_navigation, option, endpoint);
            EndpointView eview = new EndpointView(EndpointViewModelInstance);
            // IsBusy stays true from the push until Completed returns, so AddEndpoint's condition
            // reads false and EditBroker returns early during that time.
            IsBusy = true;
            await _navigation.PushModalAsync(eview, true);
            bool result = await EndpointViewModelInstance.Completed();
            // An edit that ended in deletion is logged as a Delete, for example "End point delete:
            // 'Name' url:port".
            if (result && EndpointViewModelInstance.Deleted)
            {
                option = ModalOption.Delete;
            }
            IsBusy = false;
            if (result)
            {
                _persistent.Log($"End point {option.ToString().ToLower()}: '{EndpointViewModelInstance.FriendlyName}' {EndpointViewModelInstance.ServerURL}:{EndpointViewModelInstance.ServerPort}");
                RefreshEndpointListview();
            }
            EndpointViewModelInstance = null;
            // The modal is popped whatever the result.
            await _navigation.PopModalAsync();
        }

        private void RefreshEndpointListview()
        {
            UserSettings settings = _persistent.GetUserSetting();
            List<ServerEndpoint> endpoints = _persistent.GetConnections(false);
            ServerEndpoint selectedserver = endpoints.Find(x => x.ID == _initialSelectedID);
            // Only when exactly one endpoint remains is it selected and saved automatically. With
            // zero or several left, no new selection is stored.
            if (selectedserver == null && endpoints.Count == 1)
            {//selected server is gone and only one server is left
                _currentSelectedID = endpoints.FirstOrDefault().ID;
                Save();
            }
            // This uses the list read before Save, whose flags may be stale, but
            // _currentSelectedID still decides which item is highlighted.
            UpdateBrokers(endpoints);
            SaveSelectedBroker.ChangeCanExecute();
        }


        protected override void SetControlIsBusy()
        {
            // Refreshes AddEndpoint so its !IsBusy condition is read again.
            AddEndpoint.ChangeCanExecute();
        }

    }
}
