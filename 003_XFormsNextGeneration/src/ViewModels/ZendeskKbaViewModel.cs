/*
 * Stores only the navigation object it is given for the article page.
 */
namespace XFormsNextGeneration.ViewModels
{
    class ZendeskKbaViewModel : BaseViewModel
    {
        public ZendeskKbaViewModel(Xamarin.Forms.INavigation iNavigation, string iTitle, string iUrl)
        {
            _navigation = iNavigation;
        }
    }
}
