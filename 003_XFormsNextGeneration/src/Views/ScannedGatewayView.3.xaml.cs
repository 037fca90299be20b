/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML and compiled at build
 * time; the constructor adds no behavior beyond loading that markup.
 */
using System.Runtime.CompilerServices;
using nexus.protocols.ble;
using NexusData.Devices;
using Plugin.NFC;
using XFormsNextGeneration.Components;
using XFormsNextGeneration.CustomComponents;
using XFormsNextGeneration.Pages;
using XFormsNextGeneration.Resources;
using XFormsNextGeneration.Utilities;
using XFormsNextGeneration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Page = Xamarin.Forms.Page;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScannedGatewayView : ContentPage
    {
        public ScannedGatewayView()
        {
            // Builds the controls declared in the XAML; without this call the page would show no
            // content.
            this.InitializeComponent();
        }
    }
}
