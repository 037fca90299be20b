// A stand-in of the phone platform (the Android platform project's screen, keys and dialogs), written
// for this project: it starts the app on the UI thread, prints the top page as a person would see it
// after each step, and reads tap/type/pick/back commands and alert answers from a TextReader.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Plugin.NFC;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XFormsNextGeneration;

namespace Platform
{
    public class Host
    {
        readonly TextReader _input;
        readonly TextWriter _output;
        readonly bool _echo;
        readonly UiThread _ui = new UiThread();
        readonly ConcurrentQueue<object> _dialogs = new ConcurrentQueue<object>();
        readonly List<(Element element, object item, int index, bool enabled)> _targets = new List<(Element, object, int, bool)>();
        App _app;
        Page _top;

        /// <summary>What the phone shows over the page for a moment (toasts, sounds), printed with the next screen.</summary>
        public static readonly ConcurrentQueue<string> Notices = new ConcurrentQueue<string>();

        // How long the UI thread must be quiet before the screen is printed; the longest wait for a busy indicator to stop.
        const int QuietMilliseconds = 300;
        static readonly TimeSpan LongestWait = TimeSpan.FromSeconds(90);

        public Host(TextReader input, TextWriter output, bool echo)
        {
            _input = input;
            _output = output;
            _echo = echo;
            _ui.Crashed = Threw;
            _ui.AfterEach = ShowTopPage;
        }

        /// <summary>Sets up the platform, then builds the app and starts it on the UI thread.</summary>
        public void Start()
        {
            _ui.Invoke(() =>
            {
                Device.PlatformServices = new PhonePlatformServices(_ui);
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                DependencyService.Register<IDeserializer, PropertiesFile>();
                PhoneServices.Register();
                // Alerts and action sheets are only queued here, printed as text and answered by
                // typing a button's text; the Android platform listens for the same two messages
                // and shows a native dialog instead.
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _dialogs.Enqueue(args));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => _dialogs.Enqueue(args));
                _app = App.Instance;
                ShowTopPage();
                _app.SendStart();
            });
        }

        /// <summary>Prints the screen, then runs each command read and prints the screen after it, to the end of the input.</summary>
        public void Run()
        {
            Print();
            while (true)
            {
                _output.Write("> ");
                _output.Flush();
                var line = _input.ReadLine();
                if (line == null) break;
                if (_echo) _output.WriteLine(line);
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string error = null;
                if (line.StartsWith("wait ") && double.TryParse(line.Substring(5), out var seconds)) Wait(TimeSpan.FromSeconds(seconds));
                else error = _dialogs.TryPeek(out var dialog) ? Answer(dialog, line) : OnUi(() => Command(line));
                if (error != null) _output.WriteLine("?? " + error);
                Print();
            }
            _output.WriteLine();
            _output.Flush();
        }

        // Time passes while a person looks at the screen: until a dialog comes up, at the longest the given time.
        void Wait(TimeSpan time)
        {
            var end = DateTime.UtcNow + time;
            while (_dialogs.IsEmpty && DateTime.UtcNow < end) Thread.Sleep(50);
        }

        // On a phone an exception the app leaves unhandled ends it; here it is shown and the session goes on.
        void Threw(Exception e) => _output.WriteLine("!! the app threw " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);

        string OnUi(Func<string> func)
        {
            try { return _ui.Invoke(func); }
            catch (Exception e) { Threw(e); return null; }
        }

        /// <summary>Waits until the app is quiet and shows no busy indicator (or a dialog is up), then prints the top page or dialog.</summary>
        void Print()
        {
            var start = DateTime.UtcNow;
            while (_dialogs.IsEmpty && DateTime.UtcNow - start < LongestWait)
            {
                if (_ui.Idle(QuietMilliseconds) && !_ui.Invoke(() => Busy(_top))) break;
                Thread.Sleep(20);
            }
            _output.Write(_dialogs.TryPeek(out var dialog) ? Dialog(dialog) : OnUi(Screen));
            _output.Flush();
        }

        // The Android platform sends Appearing/Disappearing as pages come and go and enables each page shown.
        void ShowTopPage()
        {
            var main = _app?.MainPage;
            if (main == null) return;
            main.IsPlatformEnabled = true;
            var modals = main.Navigation.ModalStack;
            var top = modals.Count > 0 ? modals[modals.Count - 1] : main;
            while (true)
            {
                top.IsPlatformEnabled = true;
                if (top is NavigationPage nav && nav.CurrentPage != null) top = nav.CurrentPage;
                else break;
            }
            if (top == _top) return;
            var old = _top;
            _top = top;
            old?.SendDisappearing();
            top.SendAppearing();
        }

        static bool Busy(Element element) => element switch
        {
            null => false,
            VisualElement v when !v.IsVisible => false,
            ActivityIndicator a => a.IsRunning,
            ListView l when l.IsRefreshing => true,
            AbsoluteLayout a when a.Children.LastOrDefault(Covers) is View cover => Busy(cover),
            _ => ((IElementController)element).LogicalChildren.Any(Busy),
        };

        // A popup laid over the whole of its layout takes the person's attention from what runs beneath it.
        static bool Covers(View view) => view.IsVisible && AbsoluteLayout.GetLayoutFlags(view) == AbsoluteLayoutFlags.All && AbsoluteLayout.GetLayoutBounds(view) == new Rectangle(0, 0, 1, 1);

        string Dialog(object dialog)
        {
            var sb = new StringBuilder("---- dialog ----\n");
            if (dialog is AlertArguments alert)
            {
                if (!string.IsNullOrEmpty(alert.Title)) sb.Append(alert.Title).Append('\n');
                if (!string.IsNullOrEmpty(alert.Message)) sb.Append(alert.Message).Append('\n');
                foreach (var button in new[] { alert.Accept, alert.Cancel }.Where(b => b != null)) sb.Append("  [").Append(button).Append("]\n");
            }
            else if (dialog is ActionSheetArguments sheet)
            {
                if (!string.IsNullOrEmpty(sheet.Title)) sb.Append(sheet.Title).Append('\n');
                foreach (var button in new[] { sheet.Destruction }.Concat(sheet.Buttons).Append(sheet.Cancel).Where(b => b != null)) sb.Append("  [").Append(button).Append("]\n");
            }
            return sb.Append("(answer with a button's text)\n").ToString();
        }

        string Answer(object dialog, string line)
        {
            bool Is(string button) => button != null && string.Equals(button, line, StringComparison.OrdinalIgnoreCase);
            if (dialog is AlertArguments alert && (Is(alert.Accept) || Is(alert.Cancel)))
            {
                _dialogs.TryDequeue(out _);
                _ui.Post(_ => alert.SetResult(Is(alert.Accept)), null);
                return null;
            }
            if (dialog is ActionSheetArguments sheet && (Is(sheet.Destruction) || Is(sheet.Cancel) || sheet.Buttons.Any(Is)))
            {
                _dialogs.TryDequeue(out _);
                var chosen = new[] { sheet.Destruction, sheet.Cancel }.Concat(sheet.Buttons).First(Is);
                _ui.Post(_ => sheet.SetResult(chosen), null);
                return null;
            }
            return "a dialog is open: answer with one of its buttons";
        }

        string Command(string line)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts[0] == "back")
            {
                Back();
                return null;
            }
            if (parts[0] == "network" && parts.Length == 2 && (parts[1] == "on" || parts[1] == "off"))
            {
                Xamarin.Essentials.Connectivity.SetNetworkAccess(parts[1] == "on" ? Xamarin.Essentials.NetworkAccess.Internet : Xamarin.Essentials.NetworkAccess.None);
                return null;
            }
            if (parts[0] == "camera") return Camera(line.Substring(parts[0].Length).Trim());
            if (parts[0] == "nfc") return Nfc(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : null);
            if (parts.Length < 2 || !int.TryParse(parts[1], out var n) || n < 1 || n > _targets.Count)
                return "commands: tap N | type N TEXT | type N YYYY-MM-DD | pick N I | back | network on|off | wait SECONDS | camera FILE | nfc mac MAC|text TEXT|empty";
            var (element, item, index, enabled) = _targets[n - 1];
            if (!enabled) return "[" + n + "] is disabled: nothing happens";
            switch (parts[0])
            {
                case "tap": return Tap(element, item, index);
                case "type" when element is InputView input:
                    input.Text = parts.Length > 2 ? parts[2] : string.Empty;
                    return null;
                case "type" when element is DatePicker date && DateTime.TryParse(parts.Length > 2 ? parts[2] : "", out var day):
                    date.Date = day;
                    return null;
                case "pick" when element is Picker picker && parts.Length > 2 && int.TryParse(parts[2], out var i) && i >= 0 && i < picker.Items.Count:
                    picker.SelectedIndex = i;
                    return null;
                default: return "[" + n + "] cannot do " + parts[0];
            }
        }

        string Tap(Element element, object item, int index)
        {
            switch (element)
            {
                case ToolbarItem toolbarItem: ((IMenuItemController)toolbarItem).Activate(); break;
                case ListView list: list.NotifyRowTapped(index, (Cell)item); break;
                case Button button: button.SendClicked(); break;
                case Switch toggle: toggle.IsToggled = !toggle.IsToggled; break;
                case CheckBox box: box.IsChecked = !box.IsChecked; break;
                case View view when Taps(view).Any():
                    foreach (var tap in Taps(view).ToList()) tap.SendTapped(view);
                    break;
                default: return "nothing happens: type into an entry with type N TEXT, choose in a picker with pick N I";
            }
            return null;
        }

        // Back key: the app is asked first (as the platform project's OnBackPressed does), then the top modal page or
        // the main page handles it, and a modal page not handling it is closed. Unhandled at the root, the app is left.
        void Back()
        {
            if (!_app.DoBack) return;
            var modals = _app.MainPage.Navigation.ModalStack;
            if (modals.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed()) _app.MainPage.Navigation.PopModalAsync();
            }
            else if (!_app.MainPage.SendBackButtonPressed())
            {
                _output.WriteLine("(back leaves the app)");
            }
        }

        // The phone's camera: the image file is the frame the camera sees, handed to the code scanner the app opened.
        string Camera(string file)
        {
            var scanner = Descendants(_top).OfType<ZXing.Net.Mobile.Forms.ZXingScannerView>().FirstOrDefault(v => v.IsVisible && v.IsScanning);
            if (scanner == null) return "no camera is open";
            if (!File.Exists(file)) return "no image file " + file;
            return scanner.AnalyzeImageFile(file) == null ? "the camera sees no code" : null;
        }

        // The phone's NFC reader: a tag comes into its field holding the <mac> record a sensor's tag holds, a text record, or no record.
        static string Nfc(string kind, string text)
        {
            var records = kind switch
            {
                "mac" when text != null => new[] { new NFCNdefRecord { Message = "<mac>" + text + "</mac>" } },
                "text" when text != null => new[] { new NFCNdefRecord { Message = text } },
                "empty" => new NFCNdefRecord[0],
                _ => null,
            };
            if (records == null) return "nfc mac MAC | nfc text TEXT | nfc empty";
            // Every tag presented carries these same fixed identifier bytes, whereas a real reader
            // reports the identifier of whichever tag is in its field.
            var tag = new TagInfo(new byte[] { 0x04, 0x1E, 0xC0, 0x4E, 0x46, 0x43, 0x01 }, records);
            return ((NFCImplementation)CrossNFC.Current).PresentTag(tag) ? null : "no app listens to NFC here";
        }

        static IEnumerable<Element> Descendants(Element element) =>
            element == null ? Enumerable.Empty<Element>() : ((IElementController)element).LogicalChildren.SelectMany(c => new[] { c }.Concat(Descendants(c)));

        static IEnumerable<TapGestureRecognizer> Taps(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>();

        string Screen()
        {
            _targets.Clear();
            var sb = new StringBuilder("================\n");
            while (Notices.TryDequeue(out var notice)) sb.Append("(").Append(notice).Append(")\n");
            var page = _top;
            if (page == null) return sb.Append("(no page)\n").ToString();
            if (page.Parent is NavigationPage && NavigationPage.GetHasNavigationBar(page))
            {
                sb.Append("# ").Append(page.Title).Append('\n');
                foreach (var toolbarItem in page.ToolbarItems)
                    Line(sb, 0, (string.IsNullOrEmpty(toolbarItem.Text) ? "icon: " + Path.GetFileNameWithoutExtension((toolbarItem.IconImageSource as FileImageSource)?.File) : toolbarItem.Text)
                        + " (toolbar)", toolbarItem, toolbarItem.IsEnabled);
            }
            Walk(sb, page, 0, true);
            return sb.ToString();
        }

        void Line(StringBuilder sb, int depth, string text, Element target = null, bool enabled = true, object item = null, int index = 0)
        {
            sb.Append(' ', 2 * depth);
            if (target != null)
            {
                _targets.Add((target, item, index, enabled));
                sb.Append('[').Append(_targets.Count).Append("] ");
            }
            sb.Append(text);
            if (target != null && !enabled) sb.Append(" (disabled)");
            sb.Append('\n');
        }

        void Walk(StringBuilder sb, Element element, int depth, bool enabled)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible) return;
                enabled &= visual.IsEnabled;
            }
            var tappable = element is View view && Taps(view).Any() ? element : null;
            switch (element)
            {
                case Label label:
                    if (!string.IsNullOrWhiteSpace(label.Text)) Line(sb, depth, label.Text, tappable, enabled);
                    return;
                case Entry entry:
                    Line(sb, depth, "entry" + Quoted(entry.Placeholder) + ": " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text), entry, enabled);
                    return;
                case Editor editor:
                    Line(sb, depth, "editor" + Quoted(editor.Placeholder) + ": " + editor.Text, editor, enabled);
                    return;
                case Button button:
                    Line(sb, depth, "button: " + button.Text, button, enabled);
                    return;
                case Switch toggle:
                    Line(sb, depth, "switch: " + (toggle.IsToggled ? "on" : "off"), toggle, enabled);
                    return;
                case CheckBox box:
                    Line(sb, depth, "checkbox: " + (box.IsChecked ? "[x]" : "[ ]"), box, enabled);
                    return;
                case Picker picker:
                    Line(sb, depth, "picker" + Quoted(picker.Title) + ": " + (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "")
                        + "  (" + string.Join(", ", picker.Items.Select((s, i) => i + " " + s)) + ")", picker, enabled);
                    return;
                case DatePicker date:
                    Line(sb, depth, "date: " + date.Date.ToString(date.Format), date, enabled);
                    return;
                case WebView web:
                    Web(sb, depth, web);
                    return;
                case ProgressBar progress:
                    Line(sb, depth, "progress: " + Math.Round(progress.Progress * 100) + "%");
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning) Line(sb, depth, "(busy)");
                    return;
                case ListView list when list.IsGroupingEnabled:
                    // A group's header (not a row), then its rows; a row's index counts the headers before it, as the platform's list does.
                    var groups = (ITemplatedItemsList<Cell>)list.TemplatedItems;
                    for (int g = 0, index = 0; g < groups.Count; g++, index++)
                    {
                        var group = groups.GetGroup(g);
                        ShowCell(sb, group.HeaderContent, depth, enabled);
                        for (int i = 0; i < group.Count; i++) Row(sb, list, group[i], ++index, depth, enabled);
                    }
                    return;
                case ListView list:
                    for (int i = 0; i < list.TemplatedItems.Count; i++) Row(sb, list, list.TemplatedItems[i], i, depth, enabled);
                    return;
            }
            if (element is Image || element.GetType().GetProperty("ResourceId") != null)
            {
                Line(sb, depth, "icon: " + IconName(element), tappable, enabled);
                return;
            }
            if (tappable != null) Line(sb, depth++, "tap:", tappable, enabled);
            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is Grid) children = children.OrderBy(c => Grid.GetRow((BindableObject)c)).ThenBy(c => Grid.GetColumn((BindableObject)c));
            foreach (var child in children.ToList()) Walk(sb, child, depth, enabled);
        }

        void Row(StringBuilder sb, ListView list, Cell cell, int index, int depth, bool enabled)
        {
            Line(sb, depth, "item:", list, enabled && cell.IsEnabled, cell, index);
            ShowCell(sb, cell, depth + 1, enabled);
        }

        void ShowCell(StringBuilder sb, Cell cell, int depth, bool enabled)
        {
            if (cell is ViewCell viewCell) Walk(sb, viewCell.View, depth, enabled);
            else if (cell is TextCell textCell) Line(sb, depth, textCell.Text);
        }

        // A web view shows its page's address, or the HTML it was handed as text lines. CustomWebView's Uri names a page
        // of the app's files, which the Android renderer loads from the app's assets (Assets/ beside the program);
        // such a local page is shown as its text too.
        void Web(StringBuilder sb, int depth, WebView web)
        {
            var url = (web.Source as UrlWebViewSource)?.Url;
            var html = (web.Source as HtmlWebViewSource)?.Html;
            if (web.Source == null && web is XFormsNextGeneration.CustomComponents.CustomWebView custom && !string.IsNullOrEmpty(custom.Uri))
                url = new Uri(Path.Combine(AppContext.BaseDirectory, "Assets", custom.Uri)).AbsoluteUri;
            if (url != null)
            {
                Line(sb, depth, "web: " + url);
                var uri = new Uri(url);
                if (uri.IsFile && uri.LocalPath.EndsWith(".html") && File.Exists(uri.LocalPath)) html = File.ReadAllText(uri.LocalPath);
            }
            if (html == null) return;
            html = Regex.Replace(html, @"<(head|style|script)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<(br|/p|/div|/li|/tr|/h\d)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            foreach (var text in WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Split('\n'))
                if (!string.IsNullOrWhiteSpace(text)) Line(sb, depth + 1, Regex.Replace(text.Trim(), @"\s+", " "));
        }

        static string Quoted(string text) => string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"";

        static string IconName(Element element)
        {
            var resource = element.GetType().GetProperty("ResourceId")?.GetValue(element) as string;
            if (resource == null && element is Image image) resource = (image.Source as FileImageSource)?.File ?? image.Source?.ToString();
            resource ??= element.AutomationId ?? element.GetType().Name;
            var parts = resource.Split('.');
            return parts.Length > 2 ? parts[parts.Length - 2] : resource;
        }
    }
}
