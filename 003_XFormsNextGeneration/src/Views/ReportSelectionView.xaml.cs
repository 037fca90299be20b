/*
 * Code-behind for a report selection page. It binds a ReportSelectionViewModel built from the
 * page's Navigation and the given ReportActions. Tapping an item's label or icon toggles that
 * item's details. A select-all checkbox and the per-item checkboxes are kept in step, and both
 * checkbox handlers set EnableGenerateButton from the current selection.
 */
using System;
using NextGenerationDataService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;
using static XFormsNextGeneration.ViewModels.ReportSelectionViewModel;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportSelectionView : ContentPage
    {
        /// <summary>
        /// Guards both checkbox handlers against re-entry: setting IsChecked raises CheckedChanged
        /// again, so while this is true those events return without doing anything.
        /// </summary>
        bool _skip = false;

        public ReportSelectionView(ReportActions iReport)
        {
            InitializeComponent();
            BindingContext = new ViewModels.ReportSelectionViewModel(Navigation, iReport);
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            ReportSelectionViewModel.ReportItem item = null;

            if (sender is Label label)
            {
                item = (ReportItem)label.BindingContext;
                (label.Parent.Parent as ViewCell).ForceUpdateSize();
            }
            if (sender is XFormsNextGeneration.CustomRenderers.SKIcon icon)
            {
                item = (ReportItem)icon.BindingContext;
                (icon.Parent.Parent as ViewCell).ForceUpdateSize();
            }
            if (item != null)
            {
                item.DetailsVisible = !item.DetailsVisible;
                // The arrow is hidden after the first tap and nothing here shows it again.
                item.DownArrowVisible = false;
            }
        }

        private void CheckBox_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Copies the select-all value to every item and enables Generate only when it is
            // checked.
            if (!_skip)
            {
                _skip = true;
                ReportSelectionViewModel dataModel = (ReportSelectionViewModel)BindingContext;
                
                foreach (ReportItem item in dataModel.ReportDates)
                {
                    item.DateSelected = e.Value;
                }
                dataModel.EnableGenerateButton = e.Value;
                _skip = false;
            }
        }

        private void ListItem_OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (!_skip)
            {
                _skip = true;
                ReportSelectionViewModel dataModel = (ReportSelectionViewModel)BindingContext;
                CheckBox checkBox = sender as CheckBox;
                if (checkBox != null)
                {
                    if (checkBox.BindingContext != null)
                    {
                        ReportItem item = (ReportItem)checkBox.BindingContext;
                        // DateSelected is written here only while SettingDefaultDate is false, and
                        // the flag is then set, so later events through this handler do not write
                        // it.
                        if (!dataModel.SettingDefaultDate)
                        {
                            item.DateSelected = e.Value;
                            dataModel.SettingDefaultDate = true;
                        }
                    }
                }
                // Example: with 3 items and 2 selected, count is 2, so select-all is unchecked but
                // Generate stays enabled. With all 3 selected, select-all becomes checked, and
                // _skip stops its handler from rewriting the items.
                int count = 0;
                foreach (ReportItem item in dataModel.ReportDates)
                {
                    if (item.DateSelected)
                    {
                        count = count + 1;
                    }
                }
                if (count == dataModel.ReportDates.Count)
                {
                    SelectAllCheckBox.IsChecked = true;
                }
                else if(count == 0)
                {
                    SelectAllCheckBox.IsChecked = false;
                }
                else
                {
                    SelectAllCheckBox.IsChecked = false;
                }
                dataModel.EnableGenerateButton = count > 0;
                _skip = false;
            }
        }
    }
}
