/*
 * Shares a file on Android: the extension picks a MIME type, a FileProvider turns the path into a
 * content URI, and a send intent carrying title, text, subject and stream goes to the system
 * chooser, started from the application context captured at construction.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;
using XFormsNextGeneration.Models;
using Uri = Android.Net.Uri;

namespace XFormsNextGeneration.Droid
{
    public class Share : IShare
    {
        readonly Context _context;

        public Share()
        {
            _context = Application.Context;
        }

        public Task Show(string iTitle, string iSubject, string iMessage, string iFileNameWithPath)
        {
            // Text after the last dot, lowercased: "Report.PDF" gives "pdf"; with no dot,
            // LastIndexOf is -1 and the whole path falls to the default type.
            var extn = iFileNameWithPath.Substring(iFileNameWithPath.LastIndexOf(".") + 1).ToLower();
            var mimeType = string.Empty;
            switch (extn)
            {
                case "pdf":
                    mimeType = "application/pdf";
                    break;
                case "png":
                    mimeType = "image/png";
                    break;
                default:
                    mimeType = "application/octetstream";
                    break;
            }
            var file = new Java.IO.File(iFileNameWithPath);
            Uri uri = FileProvider.GetUriForFile(_context, "com.calnora.braretocollectmanager.fileprovider", file);
            // From Android 9 the subject gains the extension, so "Invoice" becomes "Invoice.pdf".
            if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
            {
                iSubject = iSubject + "." + extn;
            }

            var sendIntent = new Intent(Intent.ActionSend);
            
            sendIntent.PutExtra(Intent.ExtraTitle, iTitle);
            sendIntent.PutExtra(Intent.ExtraText, iMessage);
            sendIntent.PutExtra(Intent.ExtraSubject, iSubject);
            sendIntent.SetType(mimeType);
            sendIntent.PutExtra(Intent.ExtraStream, uri);
            var chooser = Intent.CreateChooser(sendIntent, iTitle);
            
            // Needed because the chooser is started from an application context, not an activity.
            chooser.AddFlags(ActivityFlags.NewTask);
            _context.StartActivity(chooser);
            return Task.FromResult(true);
            
        }
    }
}
