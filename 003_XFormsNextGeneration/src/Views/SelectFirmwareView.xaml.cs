/*
 * Shows a XAML page listing firmware entries, backed by a view model that gets the page's
 * navigation and the list; a tapped item is passed to the view model's OnSelected.
 */
using System.Collections.Generic;
using NextGenerationDataService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectFirmwareView : ContentPage
	{
		public SelectFirmwareView (List<NGFirmware> iFirmwareList)
		{
			InitializeComponent ();
            BindingContext = new SelectFirmwareViewModel(Navigation, iFirmwareList);
		}

        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // The cast requires every tapped item to be an NGFirmware.
            var firmware = (NGFirmware)e.Item;
            (BindingContext as SelectFirmwareViewModel).OnSelected(firmware);
        }
	}
}
