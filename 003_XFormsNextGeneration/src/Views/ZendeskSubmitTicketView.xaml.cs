using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using XFormsNextGeneration.CustomRenderers;
using XFormsNextGeneration.CustomComponents;
using BrilaNor.Core.Models;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskSubmitTicketView : ContentPage
    {
        /// <summary>
        /// View model bound to this page.
        /// </summary>
        private ZendeskSubmitTicketViewModel context;

        /// <summary>
        /// With an existing ticket, when the ticket is replied to it will have a 
        /// CreateTicketPayload so allow it to pass it onto the view model
        /// </summary>
        /// <param name="iExistingTicketPayload"></param>
        public ZendeskSubmitTicketView(CreateTicketPayload iExistingTicketPayload=null)
        {
            InitializeComponent();
            // The view model takes this page's Navigation to push and pop pages; a null payload
            // starts a new request.
            context = new ZendeskSubmitTicketViewModel(this.Navigation, iExistingTicketPayload);
            BindingContext = context;
        }

        /// <summary>
        /// Disappearing upon removing the page from view.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs on every disappearance, including when another page is pushed on top, so cached
            // photos are cleared then too, not only when this page is closed.
            context.RemoveCachedPhotos();
        }

        /// <summary>
        /// Event handler for when the subject or description text changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TicketTextChanged(object sender, TextChangedEventArgs e)
        {
            // Called for both subject and description changes so SendEnabled is recomputed after
            // every keystroke.
            context.CheckEnabled();
        }

        /// <summary>
        /// Event handler for when the popup buttons are clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnTakePhoto_Clicked(object sender, System.EventArgs e)
        {
            // All three popup buttons share this handler, so the sender is matched against each
            // named button; a sender that matches none does nothing.
            if (sender == this.btnTakePhoto)
            {
                context.TakePhotoAsync();
            }
            else if (sender == this.btnPhotoLibrary)
            {
                context.UsePhotoLibraryAsync();
            }
            else if (sender == this.btnCancel)
            {
                context.CancelPhoto();
            }
        }

        /// <summary>
        /// Event handler for when an image thumbnail is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Any tapped row of AttachmentList is an AttachmentItems; a different item type would
            // pass null to PreviewImage.
            ZendeskSubmitTicketViewModel.AttachmentItems item = e.Item as ZendeskSubmitTicketViewModel.AttachmentItems;
            context.PreviewImage(item);
        }

        /// <summary>
        /// Event handler for when an image thumnail close icon is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Handle_DeleteTapped(object sender, System.EventArgs e)
        {
            // The delete icon's BindingContext is the attachment of its own list row, since the
            // icon sits inside the ItemTemplate; the item list itself has SelectionMode None.
            ZendeskSubmitTicketViewModel.AttachmentItems item = (sender as CustomRenderers.SKIcon).BindingContext as ZendeskSubmitTicketViewModel.AttachmentItems;
            context.DeleteImageAsync(item);
        }

        /// <summary>
        /// Event handler for when an image full preview close icon is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Handle_CloseTapped(object sender, System.EventArgs e)
        {
            // Clears both popup flags, so neither overlay stays visible over the form after the
            // preview is closed.
            context.ImagePopUpViewVisible = false;
            context.PhotoPopUpViewVisible = false;
        }

	}
}
