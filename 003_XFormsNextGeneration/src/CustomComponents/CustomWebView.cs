/*
 * Extends the Forms web view with a bindable string Uri property whose default is null; it has no
 * change callback, so setting it only stores the value.
 */
using System;
using Xamarin.Forms;
namespace XFormsNextGeneration.CustomComponents
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create(
            propertyName: "Uri",
            returnType: typeof(string),
            declaringType: typeof(CustomWebView),
            defaultValue: default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
