/*
 * A page that binds to the view model passed to its constructor and hands each tapped list item,
 * as a DeviceInfo, to that view model's OnSelected.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectSensorView : ContentPage
    {
        public SelectSensorView(SelectSensorViewModel vm)
        {
            InitializeComponent();
            // The tap handler reads this back as the view model, so the context must stay a
            // SelectSensorViewModel.
            BindingContext = vm;
        }

        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
    {
            DeviceInfo value = (DeviceInfo)e.Item;
            (BindingContext as SelectSensorViewModel).OnSelected(value);
   }
 }
}
