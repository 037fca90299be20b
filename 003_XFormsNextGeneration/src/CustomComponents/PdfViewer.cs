using Xamarin.Forms;

namespace XFormsNextGeneration.CustomComponents
{
    /// <summary>
    /// Shows the PDF file whose path is set in Uri.
    /// </summary>
    public class PdfViewer : CustomWebView
    {
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == UriProperty.PropertyName)
            {
                Source = string.IsNullOrEmpty(Uri) ? null : new UrlWebViewSource { Url = new System.Uri(System.IO.Path.GetFullPath(Uri)).AbsoluteUri };
            }
        }
    }
}
