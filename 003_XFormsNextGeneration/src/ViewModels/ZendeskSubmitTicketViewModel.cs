/*
 * Backs the page for writing a support ticket, either a new one or a reply to an existing ticket
 * when the constructor gets a payload. The user adds attachments through a photo popup, from the
 * camera or the photo library, and each chosen file path goes into Attachments. Camera shots are
 * also tracked so RemoveCachedPhotos can delete them later. CheckEnabled has to run after Subject
 * or Description change, because SubmitRequest only re-reads SendEnabled when ChangeCanExecute is
 * raised. Submitting sends every attachment path to the support service and, on success, opens the
 * confirmation page with the returned ticket.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;

using BrilaNor.Core.Models;
using BrilaNor.Core.Services;
using BrilaNor.Core.Utils;

using XFormsNextGeneration.Models;


namespace XFormsNextGeneration.ViewModels
{

    class ZendeskSubmitTicketViewModel : BaseViewModel
    {

        #region Attributes

        /// <summary>
        /// Both commands are created on first access and then reused, so ChangeCanExecute calls
        /// reach the same instance the view binds to.
        /// </summary>
        private Command _attachFiles;
        private Command _submitRequest;

        private ZendeskSupportService _supportService;

        private bool _popUpViewVisible;
        private bool _imagePopUpViewVisible;

        /// <summary>
        /// Holds full paths of camera captures only; library picks are never added, so
        /// RemoveCachedPhotos leaves them on disk.
        /// </summary>
        private List<String> _photosTaken = new List<String>();

        /// <summary>
        /// Ticket being replied to, null for a new request; on submit its Ticket.Id is the reply
        /// target.
        /// </summary>
        private CreateTicketPayload _existingTicketPayload;

        #endregion

        #region Constructor

        /// <summary>
        /// A null payload leaves ExistingRequest false and Subject unset, so the page starts as a
        /// new request.
        /// </summary>
        public ZendeskSubmitTicketViewModel(INavigation iNavigation, CreateTicketPayload iExistingTicketPayload = null)
        {
            _navigation = iNavigation;

            _supportService = ZendeskSupport.SupportService;

            Attachments = new ObservableCollection<AttachmentItems>();

            // Repeat ticket
            if (iExistingTicketPayload != null)
            {
                _existingTicketPayload = iExistingTicketPayload;
                Subject = _existingTicketPayload.Ticket.Subject;
                ExistingRequest = true;
            }
        }

        #endregion

        #region Public Proprties

        public string Subject { get; set; }

        public bool NewRequest { get { return !ExistingRequest; } }

        public bool ExistingRequest { get; set; }

        public string Description { get; set; }

        public ObservableCollection<AttachmentItems> Attachments { get; }

        /// <summary>
        /// Converts a quarter of the screen height from pixels to device-independent units, e.g. a
        /// 2400 px tall display at density 3 gives 2400 / 4 / 3 = 200.
        /// </summary>
        public int EditorHeight { get { return (int)(((DeviceDisplay.MainDisplayInfo.Height / 4) / DeviceDisplay.MainDisplayInfo.Density)); } }

        public bool PhotoPopUpViewVisible
        {
            get
            {
                return _popUpViewVisible;
            }
            set
            {
                _popUpViewVisible = value;
                OnPropertyChanged(nameof(PhotoPopUpViewVisible));
            }
        }

        public bool ImagePopUpViewVisible
        {
            get
            {
                return _imagePopUpViewVisible;
            }
            set
            {
                _imagePopUpViewVisible = value;
                OnPropertyChanged(nameof(ImagePopUpViewVisible));
            }
        }

        public Command AttachFiles
        {
            get
            {
                if (_attachFiles == null)
                    _attachFiles = new Command(
                        async () => await AttachFilesAsync(), 
                        () => !IsBusy);

                return _attachFiles;
            }
        }

        /// <summary>
        /// Caps attachments at five: with 4 already listed the photo popup opens, while with 5 or
        /// more only an alert is shown.
        /// </summary>
        async Task AttachFilesAsync()
        {
            if (Attachments.Count < 5)
            {
                PhotoPopUpViewVisible = true;
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert(null, Resources.MAXIMUM_TICKETS_SELECTED, Resources.CLOSE);
            }

        }

        /// <summary>
        /// A cancelled capture returns null and adds nothing, and the popup closes either way. A
        /// captured path goes into both Attachments and _photosTaken.
        /// </summary>
        internal async Task TakePhotoAsync()
        {
            FileResult photo = await MediaPicker.CapturePhotoAsync();

            if (photo != null)
            {
                Attachments.Add(new AttachmentItems(photo.FileName, photo.FullPath));
                _photosTaken.Add(photo.FullPath);
            }

            PhotoPopUpViewVisible = false;
        }

        /// <summary>
        /// Unlike TakePhotoAsync, the picked file is not recorded in _photosTaken, so it is never
        /// deleted later.
        /// </summary>
        internal async Task UsePhotoLibraryAsync()
        {
            FileResult photo = await MediaPicker.PickPhotoAsync();

            if (photo != null)
            {
                try
                {
                    Attachments.Add(new AttachmentItems(photo.FileName, photo.FullPath));
                }
                catch (Exception) { }
            }

            PhotoPopUpViewVisible = false;
        }

        internal void CancelPhoto()
        {
            PhotoPopUpViewVisible = false;
        }

        /// <summary>
        /// Enabled only when not busy and SendEnabled is true; SendEnabled is refreshed through
        /// CheckEnabled.
        /// </summary>
        public Command SubmitRequest
        {
            get
            {
                if (_submitRequest == null)
                    _submitRequest = new Command(
                        async () => await SubmitRequestAsync(),
                        () => !IsBusy && SendEnabled);

                return _submitRequest;
            }
        }

        /// <summary>
        /// IsBusy is reset on every path; an exception from the service is logged and shown to
        /// the user.
        /// </summary>
        async Task SubmitRequestAsync()
        {
            IsBusy = true;

            try
            {
                List<string> lAttachments = new List<string>();

                foreach (AttachmentItems item in Attachments)
                {
                    lAttachments.Add(item.FullPath);
                }

                // Collate ticket info
                var lTicketRequest = new BrilaNor.Core.Models.ZenDeskSupportTicketRequest()
                {
                    Subject = Subject,
                    Comment = Description,
                    Attachments = lAttachments.ToArray()
                };

                // The constructor sets ExistingRequest only while storing _existingTicketPayload,
                // so a reply sends that ticket's id, and a new request sends 0 as the id.
                BrilaNor.Core.Models.ZendeskResponse lResponse = await _supportService.SubmitOrOutbox(ExistingRequest ? ZendeskRequestType.Reply : ZendeskRequestType.NewRequest, 
                                                                                                        ExistingRequest ? _existingTicketPayload.Ticket.Id : 0,
                                                                                                        lTicketRequest);

                // On success the confirmation page gets the returned ticket and the same request
                // type, which picks its message.
                if (lResponse.Success)
                {
                    CreateTicketPayload lPayload = new CreateTicketPayload()
                    {
                        Ticket = lResponse.ResultingTicket.Ticket,
                        RequestSucceeded = lResponse.Success,
                        RequestType = ExistingRequest ? ZendeskRequestType.Reply : ZendeskRequestType.NewRequest,
                    };

                    await _navigation.PushAsync(new Views.ZendeskTicketConfirmationView(lPayload));
                }
                else
                {
                    // A failed response is not an exception: the failing field name is logged and
                    // also formatted into the alert text.
                    Globals.Logger?.Add($"Failed to submit Zendesk ticket [{lTicketRequest.Subject}] - Failed field: {lResponse.FailedField}");
                    await Application.Current.MainPage.DisplayAlert(Resources.ERROR, string.Format(Resources.TICKET_SUBMIT_FAILED, lResponse.FailedField), Resources.CLOSE);
                }
            }
            catch (Exception ex)
            {
                Globals.Logger?.Add($"Failed to submit Zendesk ticket [{Subject}] - {ex.Message}");
                await Application.Current.MainPage.DisplayAlert(Resources.ERROR, ex.Message, Resources.CLOSE);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool SendEnabled { get; set; }

        /// <summary>
        /// Both fields must be non-empty; whitespace-only text still counts as filled.
        /// ChangeCanExecute makes the bound button query the command again.
        /// </summary>
        internal void CheckEnabled()
        {
            SendEnabled = !string.IsNullOrEmpty(Subject) && !string.IsNullOrEmpty(Description);
            SubmitRequest.ChangeCanExecute();
        }

        /// <summary>
        /// Does nothing while the photo popup is open. If one File.Delete throws, the loop stops
        /// and the list is not cleared, so a later call tries every path again.
        /// </summary>
        internal void RemoveCachedPhotos()
        {
            if (!PhotoPopUpViewVisible)
            {
                try
                {
                    foreach (String lPhoto in _photosTaken)
                    {
                        File.Delete(lPhoto);
                    }

                    _photosTaken.Clear();
                }
                catch (Exception) { }
            }
        }

        public string SelectedImageName { get; set; }

        public ImageSource SelectedImageSource { get; set; }

        public double SelectedImageHeight { get; set; }

        /// <summary>
        /// Raises change notifications for the name and source before opening the popup, so the
        /// popup shows the new image; it opens only when the created source is not empty.
        /// </summary>
        internal void PreviewImage(AttachmentItems iAttachment)
        {
            SelectedImageName = iAttachment.Name;
            SelectedImageSource = ImageSource.FromFile(iAttachment.FullPath);

            OnPropertyChanged(nameof(SelectedImageName));


            OnPropertyChanged(nameof(SelectedImageSource));

            ImagePopUpViewVisible = !SelectedImageSource.IsEmpty;
        }

        /// <summary>
        /// Removes the item only after the user confirms. A camera shot's path stays in
        /// _photosTaken, so RemoveCachedPhotos still deletes that file.
        /// </summary>
        internal async Task DeleteImageAsync(AttachmentItems iAttachment)
        {
            bool lResponse = await Application.Current.MainPage.DisplayAlert(Resources.CONFIRM, string.Format(Resources.CONFIRM_REMOVAL_OF_IMAGE, iAttachment.Name),
                                                                                                              Resources.YES, Resources.NO);

            if (lResponse)
            {
                Attachments.Remove(iAttachment);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Re-queries both commands' CanExecute so their buttons follow the current IsBusy value.
        /// </summary>
        protected override void SetControlIsBusy()
        {
            AttachFiles.ChangeCanExecute();
            SubmitRequest.ChangeCanExecute();
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Pairs a display name with the full file path; FullPath is what gets previewed and sent
        /// with the ticket.
        /// </summary>
        public class AttachmentItems
        {
            public AttachmentItems(string iName, string iFullPath)
            {
                Name = iName;
                FullPath = iFullPath;
            }

            public string Name { get; set; }
            public string FullPath { get; set; }
        }

        #endregion

    }
}
