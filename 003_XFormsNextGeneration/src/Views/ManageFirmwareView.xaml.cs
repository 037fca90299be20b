/*
 * A Xamarin.Forms page that loads its compiled XAML, then binds a ManageFirmwareViewModel built
 * from the page's own navigation, and asks that view model to log out of the broker whenever the
 * page disappears.
 */
using Xamarin.Essentials;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.CustomRenderers;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManageFirmwareView : ContentPage
    {
        #region Constructors

        /// <summary>
        /// Default constructor 
        /// </summary>
        public ManageFirmwareView()
        {
            InitializeComponent();
            // OnDisappearing casts BindingContext back to ManageFirmwareViewModel, so the binding
            // context must stay this type.
            BindingContext = new ManageFirmwareViewModel(this.Navigation);
        }
        #endregion

        #region  Overriden Methods

        /// <summary>
        /// Method used to execute logic to clean-up the View 
        /// </summary>
        protected override void OnDisappearing()
        {
            (BindingContext as ManageFirmwareViewModel).LogOutOfBroker();
        }
        #endregion
    }
}
