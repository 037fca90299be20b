/*
 * Exposes the global user's offline-commissioning flag for binding, and stores the global endpoint
 * URL and port through SaveOrUpdateUser.
 */
namespace XFormsNextGeneration.ViewModels
{
    using XFormsNextGeneration.Models;
    using Xamarin.Forms;

    class OfflineCommissioningViewModel : BaseViewModel
    {
        public OfflineCommissioningViewModel(INavigation iNavigation) : base()
        {
            _navigation = iNavigation;
        }

        internal void SaveSettings()
        {
            // Save URL, Port, User...
            SaveOrUpdateUser(Models.Globals.EndPoint.URL, Models.Globals.EndPoint.Port);
        }

        public bool UseOfflineCommissioning
        {
            // The getter and setter pass straight through to Globals.User, so this view model
            // keeps no copy and raises no change notification here.
            get { return Models.Globals.User.OfflineCommissioning; }
            set { Models.Globals.User.OfflineCommissioning = value; }
        }
    }
}
