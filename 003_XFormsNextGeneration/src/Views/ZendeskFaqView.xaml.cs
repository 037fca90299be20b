/*
 * Shows a page of knowledge-base articles. The constructor wraps the passed list in a
 * ZendeskFaqViewModel, and tapping a list item asks that view model to display its selected
 * article.
 */
using BrilaNor.Core.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFormsNextGeneration.ViewModels;

namespace XFormsNextGeneration.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZendeskFaqView : ContentPage
    {
        public ZendeskFaqView(List<KnowledgeBaseArticle> iArticles)
        {
            InitializeComponent();

            BindingContext = new ZendeskFaqViewModel(Navigation, iArticles);
        }

        private void SelectedArticle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var viewModel = BindingContext as ZendeskFaqViewModel;
            var selectedArticle = viewModel.SelectedArticle;

            // Nothing opens when the selection is empty or is a header row.
            if (selectedArticle != null && !selectedArticle.Header)
                viewModel.DisplayArticle();
        }
    }
}
