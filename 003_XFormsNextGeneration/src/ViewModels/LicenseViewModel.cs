/*
 * Supplies the name of the bundled license HTML file for binding, and keeps the navigation for the
 * base class.
 */
using Xamarin.Forms;

namespace XFormsNextGeneration.ViewModels
{
    class LicenseViewModel : BaseViewModel
    {
        public string Source { get { return LICENCE_FILE; } }

        const string LICENCE_FILE = "License.html";

        public LicenseViewModel(INavigation iNavigation)
        {
            _navigation = iNavigation;
        }
    }
}
