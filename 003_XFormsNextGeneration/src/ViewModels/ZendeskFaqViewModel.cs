/*
 * Turns a list of knowledge-base articles into display rows and opens the article the user
 * selects. Each row keeps the title and URL and flags whether the article is a header. Header rows
 * are shown bold on a light grey background; other rows are plain on the app's white resource
 * colour. DisplayArticle reads SelectedArticle, which the view sets, and pushes the article page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BrilaNor.Core.Models;
using BrilaNor.Core.Services;
using Xamarin.Forms;

using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    public class ZendeskFaqViewModel : BaseViewModel
    {
        private readonly ZendeskSupportService _supportService;

        public ZendeskFaqViewModel(INavigation iNavigation, List<KnowledgeBaseArticle> iArticles)
        {
            _navigation = iNavigation;

            _supportService = XFormsNextGeneration.Models.ZendeskSupport.SupportService;

            Articles = new ObservableCollection<ArticleListViewObject>();
            // Keeps the input order, with one row per article; Header is true only for articles of
            // the header type.
            foreach (BrilaNor.Core.Models.KnowledgeBaseArticle article in iArticles)
            {
                Articles.Add( new ArticleListViewObject(article.Title, article.Url, article.ArticleType == KnowledgeBaseArticleType.Header));
            }
        }

        public ObservableCollection<ArticleListViewObject> Articles { get; }
        public ArticleListViewObject SelectedArticle { get; set; }

        public class ArticleListViewObject 
        {
            public string Title { get; set; }
            public bool Header { get; set; }
            public string URL { get; set; }

            public ArticleListViewObject(string iTitle, string iURL, bool iHeader)
            {
                Title = iTitle;
                URL = iURL;
                Header = iHeader;
            }
            public FontAttributes ItemFontAttributes
            {
                get {
                    // Bold marks section header rows; ordinary article rows use no font
                    // attributes.
                    return Header ? FontAttributes.Bold : FontAttributes.None;
                }
            }

            public Color ItemBackgroundColour
            {
                get
                {
                    return Header ? Color.LightGray : (Color)Xamarin.Forms.Application.Current.Resources["CalnoraWhite"];
                }
            }
        }


        /// <summary>
        /// If SelectedArticle is null, reading its Title throws inside the try. The exception is
        /// logged, and busy is still cleared by finally.
        /// </summary>
        internal void DisplayArticle()
        {
            IsBusy = true;

            try
            {
                _navigation.PushAsync(new ZendeskKbaView(SelectedArticle.Title, SelectedArticle.URL));
            }
            catch(Exception e)
            {
                Globals.Logger?.Add("Exception loading KBA: " + e.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
