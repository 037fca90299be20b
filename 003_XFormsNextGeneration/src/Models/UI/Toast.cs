/*
 * Shows a short or long toast through the platform IToast that DependencyService resolves.
 */
using Xamarin.Forms;
using XFormsNextGeneration.Interfaces;

namespace XFormsNextGeneration.Models.UI
{
    public class Toast
    {
        public static void Popup(string iMessage, bool iLong = false)
        {
            DependencyService.Get<IToast>().Show(iMessage, iLong);
        }
    }
}
