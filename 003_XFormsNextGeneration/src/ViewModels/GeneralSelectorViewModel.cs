/*
 * Shows a list of file paths as selectable rows and opens the chosen file in a modal LogView. The
 * constructor turns each path into a row that displays the file name without extension and keeps
 * the full path in Additional. Opening a file subscribes to two MessagingCenter messages from
 * LogViewModel. One re-enables the list and drops both subscriptions; the other deletes the
 * selected file and removes its row. LogViewModelInstance hands out the open view's view model
 * only while the log view is marked visible.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.IO;

using Xamarin.Forms;

using XFormsNextGeneration.Models;
using XFormsNextGeneration.Utils;
using XFormsNextGeneration.Views;

namespace XFormsNextGeneration.ViewModels
{
    class GeneralSelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Gates all behaviour: file actions run only when this is typeof(LogView).
        /// </summary>
        private readonly Type _nextPage;
        private bool _locationListEnabled;

        public string LocationSelectTitle { get; internal set; }

        public string IDLabelText { get; internal set; }
        public bool IDLabelTextVisible { get { return !string.IsNullOrEmpty(IDLabelText); } }

        public string ExtraLineInfoLabelText { get; internal set; }
        public bool ExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(ExtraLineInfoLabelText); } }

        public string SecondExtraLineInfoLabelText { get; internal set; }
        public bool SecondExtraLineInfoLabelVisible { get { return !string.IsNullOrEmpty(SecondExtraLineInfoLabelText); } }

        public string SelectionLabelText { get; internal set; }

        public bool LocationListEnabled
        {
            get
            {
                return _locationListEnabled;
            }
            set
            {
                _locationListEnabled = value;
                OnPropertyChanged("LocationListEnabled");
            }
        }

        public ObservableCollection<ListViewObject> Locations { get; }

        public ListViewObject SelectedLocation { get; set; }

        public GeneralSelectorViewModel(INavigation navigation, string iTitle, string iSelectionInfo, List<string> iItems, Type iNextPage)
        {
            _navigation = navigation;

            _locationListEnabled = true;
            LocationSelectTitle = iTitle;
            SelectionLabelText = iSelectionInfo;
            ExtraLineInfoLabelText = string.Empty;
            SecondExtraLineInfoLabelText = string.Empty;

            _nextPage = iNextPage;

            Locations = new ObservableCollection<ListViewObject>();
            foreach (string l in iItems)
            {
                Locations.Add(new ListViewObject(Path.GetFileNameWithoutExtension(l), l));
            }
        }

        public bool LogViewVisible { get; private set; }

        /// <summary>
        /// Does nothing unless the next page is LogView, the selected row carries a path string,
        /// and the file still exists; SelectedLocation itself must be set. The subscriptions are
        /// made before the push, so messages sent from the new page reach this instance. IsBusy
        /// covers only the push, while LogViewVisible stays true until the enable-list message
        /// arrives.
        /// </summary>
        internal async Task StepToNextSelectionAsync()
        {
            if ((_nextPage == typeof(LogView)) && SelectedLocation.Additional is string)
            {
                _fileName = SelectedLocation.Additional as string;

                if (File.Exists(_fileName))
                {
                    IsBusy = true;
                    LogViewVisible = true;

                    MessagingCenter.Subscribe<LogViewModel>(this, LISTVIEW_ENABLE_MESSAGE, EnableListView);
                    MessagingCenter.Subscribe<LogViewModel>(this, "DELETE_LOG_FILE", DeleteCurrentLog);

                    LogView l = new LogView(_fileName);
                    // The view model is taken from the page's BindingContext so that
                    // LogViewModelInstance can return it.
                    _logViewModelInstance = (LogViewModel)l.BindingContext;
                    await _navigation.PushModalAsync(l, true);
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Unsubscribes only the delete message, so a second delete request is ignored while the
        /// enable-list subscription remains for closing the view. IsBusy is cleared in finally even
        /// if the deletion throws.
        /// </summary>
        private void DeleteCurrentLog(LogViewModel obj)
        {
            IsBusy = true;
            try
            {
                DeleteFile();

                MessagingCenter.Unsubscribe<LogViewModel>(this, "DELETE_LOG_FILE");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Handles the message sent when the log view is done. It resets visibility, forgets the
        /// view model and removes both subscriptions, so a later open subscribes afresh.
        /// </summary>
        private void EnableListView(LogViewModel obj)
        {
            LogViewVisible = false;
            _logViewModelInstance = null;

            LocationListEnabled = true;

            MessagingCenter.Unsubscribe<LogViewModel>(this, LISTVIEW_ENABLE_MESSAGE);
            MessagingCenter.Unsubscribe<LogViewModel>(this, "DELETE_LOG_FILE");
            IsBusy = false;
        }

        /// <summary>
        /// Removes the row from the ObservableCollection after deleting its file, which updates any
        /// bound list. Nothing happens if the file is already gone.
        /// </summary>
        internal void DeleteFile()
        {
            if ((_nextPage == typeof(LogView)) && SelectedLocation.Additional is string)
            {
                string l = SelectedLocation.Additional as string;

                if (File.Exists(l))
                {
                    File.Delete(l);
                    Locations.Remove(SelectedLocation);
                }
            }
        }

        private LogViewModel _logViewModelInstance;
        public LogViewModel LogViewModelInstance()
        {
            if (LogViewVisible)
                return _logViewModelInstance;
            return null;
        }

        public class ListViewObject
        {
            public object Source { get; internal set; }
            public object Additional { get; private set; }

            public ListViewObject(object iSource, object iAdditional = null)
            {
                Source = iSource;
                Additional = iAdditional;
            }

            /// <summary>
            /// Returns false, so every row uses black text and CanMoveOn returns true.
            /// </summary>
            private bool IsAssigned()
            {
                return false;
            }

            /// <summary>
            /// When the name contains the current user name, everything up to and including the
            /// first " - " is dropped. For example, "USER - trace" becomes "USER#trace" and then
            /// "trace". If there is no separator, IndexOf gives -1, so Remove(0, 0) leaves the name
            /// unchanged.
            /// </summary>
            public string LocationName
            {
                get
                {
                    if (Source is string l)
                    {
                        if (l.Contains(Globals.User.UserName))
                        {
                            string x = l.Replace(" - ", "#");
                            x = x.Remove(0, x.IndexOf("#") + 1);
                            return x;
                        }
                        else
                        {
                            return l;
                        }
                    }
                    else
                    {
                        return Source.ToString();
                    }
                }
            }

            public bool SubtitleIsVisible
            {
                get
                {
                    return false;
                }
            }

            public Color ListViewItemColour
            {
                get
                {
                    if (IsAssigned())
                        return _defaultTextColour;
                    else
                        return Color.Black;
                }
            }

            public bool CanMoveOn()
            {
                return !IsAssigned();
            }
        }

        /// <summary>
        /// Path of the most recently opened file, set in StepToNextSelectionAsync.
        /// </summary>
        private string _fileName;
    }
}
