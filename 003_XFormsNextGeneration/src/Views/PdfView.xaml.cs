/*
 * Displays a PDF report, stored under a fixed name in the app's cache directory, inside a viewer
 * control on this page. The constructor binds a PdfViewModel before loading the PDF, because
 * GeneratePdf reads that view model from BindingContext. It then adjusts the toolbar items per
 * platform.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using XFormsNextGeneration.Utils;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PdfView : ContentPage
	{
        public PdfView( string reportTitle )
        {
            this.InitializeComponent();

            // Must run before GeneratePdf, which casts BindingContext to PdfViewModel when sending
            // its message.
            BindingContext = new PdfViewModel( this.Navigation, reportTitle );
            GeneratePdf();
            XFormsNextGeneration.Models.CustomContentPage.TrimToolbarOnPlatform( this, new List<ToolbarItem> { iOSToolbarItem },
                new List<ToolbarItem> { ShareToolbarItem } );
        }

        private void GeneratePdf()
        {
            try
            {
                string filepath = Path.Combine( FileSystem.CacheDirectory, PdfHelpers.PdfFilename );

                // Only the path is handed to the viewer; the file's existence is not checked here.
                PdfViewerControl.Uri = filepath;

                // The bound view model is passed as the sender of the "PdfViewBusy" message.
                MessagingCenter.Send( (PdfViewModel)BindingContext, "PdfViewBusy" );
            }
            catch( Exception ex )
            {
                // Could not load pdf
                XFormsNextGeneration.Models.Globals.Logger?.Add( "Could not load PDF: " + ex.Message );
            }
        }

        /// <summary>
        /// Sharing is left to the bound view model.
        /// </summary>
        private void iOSToolbarItem_Clicked( object sender, System.EventArgs e )
        {
            ( BindingContext as PdfViewModel ).SharePdf();
        }
    }
}
