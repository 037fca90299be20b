/*
 * Picks the display template for a support list item from its SupportItemType. Each of the four
 * handled type values maps to one of four template properties, which the owner of the selector
 * must set beforehand.
 */
using System;
using Xamarin.Forms;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    public class SupportItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate OpenBrowserTemplate { get; set; }
        public DataTemplate OpenViewTemplate { get; set; }
        public DataTemplate ToggleTemplate { get; set; }
        public DataTemplate VersionNumberTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Only the item's Type is read, so every item shown with this selector is expected to
            // be a SupportViewItem.
            SupportViewItem supportItem = item as SupportViewItem;

            switch (supportItem.Type)
            {
                case SupportItemType.OpenBrowser: return OpenBrowserTemplate;
                case SupportItemType.OpenView: return OpenViewTemplate;
                case SupportItemType.Toggle: return ToggleTemplate;
                case SupportItemType.VersionNumber: return VersionNumberTemplate;
            }

            // A Type outside the four handled values ends up here and gets no template.
            return null;
        }
    }
}
