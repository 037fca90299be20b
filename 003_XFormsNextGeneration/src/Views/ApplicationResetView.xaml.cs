/*
 * Xamarin.Forms page code-behind that loads its XAML, binds a new ApplicationResetViewModel built
 * from the page's Navigation, and keeps that view model's navigation bar height.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.CustomComponents;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicationResetView : ContentPage
    {
        private double _NavBarHeight = 0;

        public ApplicationResetView()
        {
            InitializeComponent();

            BindingContext = new ApplicationResetViewModel(Navigation);
            // The cast cannot fail here because BindingContext was set to an
            // ApplicationResetViewModel on the previous line.
            ApplicationResetViewModel v = (ApplicationResetViewModel)this.BindingContext;
            _NavBarHeight = v.NavigationBarHeight;
        }
    }
}
