/*
 * Builds the grouped list for the support screen and handles what the user picks from it. Each
 * group is a named list of items. An item's Type decides what it does: OpenBrowser items carry a
 * LinkUri for GoToWebView, OpenView items are routed by GoToNextView by matching their display
 * text, and Toggle items hold the logging switches. The two logging toggles are kept as fields,
 * and the daily toggle is enabled only while event logging is on. SaveSettings copies both toggles
 * back into the user, records changes, restarts logging and persists the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Xamarin.Forms;
using XFormsNextGeneration.Models;
using XFormsNextGeneration.Views;
using Microsoft.AppCenter.Analytics;

namespace XFormsNextGeneration.ViewModels
{
    public class SupportViewModel : BaseViewModel
    {
        public List<SupportViewItemList> ListItems { get; }

        /// <summary>
        /// Taken from the global user when the object is built; field initializers run before the
        /// constructor body, so CreateDiagnosticsSection can read it.
        /// </summary>
        private readonly NextGenerationDataService.NGUser _user = Models.Globals.User;
        public SupportViewModel(INavigation navigation)
        {
            _navigation = navigation;

            var versionInfo = CreateVersionNumberSection();
            var supportInfo = CreateSupportSection();
            var legalInfo = CreateLegalInfoSection();
            // This call must run for _logItem and _dailyLogItem to exist before SaveSettings reads
            // them.
            var diagnostics = CreateDiagnosticsSection();
            var advanced = CreateAdvancedSection();

            // Display order is version, support, legal, advanced, then diagnostics, which is not
            // the order the groups were built in.
            ListItems = new List<SupportViewItemList>() { versionInfo, supportInfo, legalInfo, advanced, diagnostics };
        }

        /// <summary>
        /// Logging is reconfigured only when a toggle differs from the user's stored value. A
        /// daily-log change is recorded only if event logging stays on. The session is persisted on
        /// every call, whether or not anything changed.
        /// </summary>
        public void SaveSettings()
        {
            if (_logItem.Toggled != _user.Logging || _dailyLogItem.Toggled != _user.DailyLog)
            {
                if(_logItem.Toggled != _user.Logging)
                {
                    Globals.Logger?.Add($"User logging changed to [{(_logItem.Toggled? "on" : "off")}]");
                }
                if (_logItem.Toggled && (_dailyLogItem.Toggled != _user.DailyLog))
                {
                    Globals.Logger?.Add($"User daily logging changed to [{(_dailyLogItem.Toggled ? "on" : "off")}]");
                }

                _user.Logging = _logItem.Toggled;
                _user.DailyLog = _dailyLogItem.Toggled;

                // Finishes and flushes the current log before SetUpUserLogging applies the new
                // settings.
                Globals.Logger?.Finish();
                Globals.Logger?.ForceWrite();
                SetUpUserLogging();
            }
            _persistent.UpdateUserSession(Globals.EndPoint.URL, Globals.EndPoint.Port, _user);
        }

        /// <summary>
        /// Routes by comparing display text with resource strings; items that match none of them,
        /// such as toggles or the version row, do nothing.
        /// </summary>
        public async Task GoToNextView(SupportViewItem item)
        {
            if (item.ItemName == Resources.VIEW_LOGS)
            {
                await GoToViewLogs();
            }
            else if (item.ItemName == Resources.SUPPORT_LICENSES_TITLE)
            {
                await GoToViewLicenses();
            }
            else if (item.ItemName == Resources.DEVICE_CERTIFICATION)
            {
                await GoToViewCertification();
            }
            else if (item.ItemName == Resources.SUPPORT_RESET_OPTIONS)
            {
                await GoToViewReset();
            }
            else if (item.ItemName == Resources.SUPPORT_PORTAL)
            {
                await GoToViewSupportPortal();
            }
        }

        public void GoToWebView(string uri)
        {
            // new Uri throws on a malformed or relative string; the launch result is discarded.
            _ = Launcher.TryOpenAsync(new Uri(uri));
        }

        private async Task GoToViewLicenses()
        {
            IsBusy = true;
            await _navigation.PushAsync(new LicenseView());
            IsBusy = false;
        }

        private async Task GoToViewCertification()
        {
            IsBusy = true;
            await _navigation.PushAsync(new DeviceCertificationView());
            IsBusy = false;
        }

        private async Task GoToViewReset()
        {
            IsBusy = true;
            await _navigation.PushAsync(new ResetOptionsView());
            IsBusy = false;
        }

        private async Task GoToViewSupportPortal()
        {
            IsBusy = true;
            await _navigation.PushAsync(new ZendeskSupportView());
            IsBusy = false;
        }




        SupportViewItem _logItem;
        SupportViewItem _dailyLogItem;
        /// <summary>
        /// Static because it reads only app version information; the row shows the version string
        /// followed by the build in parentheses.
        /// </summary>
        private static SupportViewItemList CreateVersionNumberSection()
        {
            SupportViewItemList packets = new SupportViewItemList();
            packets.Add(new SupportViewItem { ItemName = $"{AppInfo.VersionString} ({AppInfo.BuildString})", Type = SupportItemType.VersionNumber });
            packets.GroupName = Resources.SUPPORT_VERSION_NUMBER_TITLE;
            return packets;
        }

        private SupportViewItemList CreateSupportSection()
        {
            SupportViewItemList packets = new SupportViewItemList();
            // An OpenView item, so GoToNextView handles it instead of a browser link.
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_PORTAL, Type = SupportItemType.OpenView });
            // OpenBrowser items carry their target in LinkUri, which the view passes to
            // GoToWebView.
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_OFFICES_TITLE , LinkUri = "https://www.support.example/group/support/locations" , Type = SupportItemType.OpenBrowser });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_DISTRIBUTORS_TITLE , LinkUri = "https://www.support.example/group/support/find-a-distributor" , Type = SupportItemType.OpenBrowser });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_REQUESTS_TITLE , LinkUri = "https://www.support.example/cm/tsg" , Type = SupportItemType.OpenBrowser });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_VIDEOS_TITLE , LinkUri = "https://www.support.example/IMx1" , Type = SupportItemType.OpenBrowser });
            packets.GroupName = Resources.SUPPORT_SUPPORT_TITLE;
            return packets;
        }

        private SupportViewItemList CreateLegalInfoSection()
        {
            SupportViewItemList packets = new SupportViewItemList();
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_PRIVACY_POLICY_TITLE, LinkUri = "https://www.support.example/group/footer/privacy-policy.html", Type = SupportItemType.OpenBrowser });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_TERMS_CONDITIONS_TITLE, LinkUri = "https://www.support.example/group/footer/terms-and-conditions.html", Type = SupportItemType.OpenBrowser });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_OWNERSHIP_TITLE, LinkUri = "https://www.support.example/group/footer/site-ownership.html", Type = SupportItemType.OpenBrowser });
            // Its display text must match the resource string checked in GoToNextView, or
            // selecting it does nothing.
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_LICENSES_TITLE, Type = SupportItemType.OpenView });
            packets.GroupName = Resources.SUPPORT_LEGAL_INFO_ITLE;
            return packets;
        }

        private SupportViewItemList CreateDiagnosticsSection()
        {
            // Both toggles start from the user's stored values, and the daily toggle is enabled
            // only if event logging is already on.
            _logItem = new SupportViewItem { ItemName = Resources.SUPPORT_LOG_EVENTS_TITLE, Type = SupportItemType.Toggle, Toggled = _user.Logging, };
            _dailyLogItem = new SupportViewItem { ItemName = Resources.SUPPORT_LOG_PER_DAY_TITLE, Type = SupportItemType.Toggle, Toggled = _user.DailyLog, ToggleEnabled = _user.Logging };
            // Filters on "Toggled" because ToggleEnabled changes also raise PropertyChanged.
            // Turning logging off disables the daily toggle but leaves its value, which
            // SaveSettings still copies to the user.
            _logItem.PropertyChanged += (sender, e) => {
                if (e.PropertyName == "Toggled")
                {
                    _dailyLogItem.ToggleEnabled = ((SupportViewItem)sender).Toggled;
                }
            };


            SupportViewItemList packets = new SupportViewItemList();
            packets.Add(new SupportViewItem { ItemName = Resources.VIEW_LOGS, Type = SupportItemType.OpenView });
            packets.Add(_logItem);
            packets.Add(_dailyLogItem);
            packets.GroupName = Resources.SUPPORT_DIAGNOSTICS_TITLE;
            return packets;
        }

        private SupportViewItemList CreateAdvancedSection()
        {
            SupportViewItemList packets = new SupportViewItemList();
            packets.Add(new SupportViewItem { ItemName = Resources.DEVICE_CERTIFICATION, Type = SupportItemType.OpenView });
            packets.Add(new SupportViewItem { ItemName = Resources.SUPPORT_RESET_OPTIONS, Type = SupportItemType.OpenView });
            packets.GroupName = Resources.SUPPORT_ADVANCED_TITLE;
            return packets;
        }
    }

    /// <summary>
    /// A list that is also a named group; SupportViewItems returns the list itself so bindings can
    /// reach its items through a property.
    /// </summary>
    public class SupportViewItemList : List<SupportViewItem>
    {
        public string GroupName { get; set; }
        public List<SupportViewItem> SupportViewItems
        {
            get
            {
                return this;
            }
        }
    }


    /// <summary>
    /// Only Toggled and ToggleEnabled raise change notifications, and both start as true; name,
    /// link and type are plain properties.
    /// </summary>
    public class SupportViewItem : INotifyPropertyChanged
    {
        public string ItemName { get; set; }
        public string LinkUri { get; set; }

        public SupportItemType Type { get; set; }

        bool _toggled = true;
        public bool Toggled
        {
            get
            {
                return _toggled;
            }
            set
            {
                _toggled = value;
                // Raises the event on every set, even when the value is unchanged.
                OnPropertyChanged();
            }
        }

        bool _toggleEnabled = true;
        public bool ToggleEnabled
        {
            get
            {
                return _toggleEnabled;
            }
            set
            {
                _toggleEnabled = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter reports itself.
        /// </summary>
        void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
