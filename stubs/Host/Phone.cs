// Stand-in for the phone (its OS and the Xamarin.Forms platform renderers): it plays the host's part and
// no more. It gives Xamarin.Forms its platform services and system resources, runs timers and main-thread
// calls, enables pages and makes them appear and disappear as a platform does when they are shown, prints
// and answers alerts, prints opened addresses, gives the app a UI language (from LANG, else English), and
// serves the platform services the app asks DependencyService for: the database and written files in the
// device folder (Stubs.DeviceFolder), and an interstitial ad that shows nothing and completes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FinalCutPro;
using FinalCutPro.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public static class Phone
    {
        public static App App { get; private set; }
        /// <summary>The answer given to an alert with two buttons (true: the accept button).</summary>
        public static bool AlertAnswer { get; set; } = true;
        public static List<string> Alerts { get; } = new List<string>();
        public static List<string> OpenedUris { get; } = new List<string>();
        public static int AdsShown { get; set; }
        /// <summary>Set by Program: timers then tick by themselves; otherwise only FireTimers runs them.</summary>
        public static bool RealTimers { get; set; }
        public static List<(TimeSpan Interval, Func<bool> Callback)> Timers { get; } = new List<(TimeSpan, Func<bool>)>();
        public static BlockingCollection<Action> MainQueue { get; } = new BlockingCollection<Action>();
        static Thread mainThread;
        static readonly HashSet<Page> shown = new HashSet<Page>();
        static readonly HashSet<object> watched = new HashSet<object>();
        static Page lastPrinted;

        public static App Start()
        {
            mainThread = Thread.CurrentThread;
            var lang = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0];
            CultureInfo culture;
            try { culture = lang.Length == 2 ? new CultureInfo(lang) : new CultureInfo("en"); }
            catch (CultureNotFoundException) { culture = new CultureInfo("en"); }
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = culture;

            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IConfigDataBaseFinalCutPro, DeviceFolderFiles>();
            DependencyService.Register<IWirteService, DeviceFolderFiles>();
            DependencyService.Register<IAdmobInterstitialAds, Ads>();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName);
            // Alerts are answered at once from AlertAnswer, where a phone shows a dialog and waits
            // for a tap; an alert with only a cancel button always gets false.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, args) =>
            {
                var text = args.Title + ": " + args.Message;
                Alerts.Add(text);
                Console.WriteLine("ALERT " + text + (args.Accept == null ? " [" + args.Cancel + "]" : " [" + args.Accept + " / " + args.Cancel + "] -> " + (AlertAnswer ? args.Accept : args.Cancel)));
                args.SetResult(args.Accept != null && AlertAnswer);
            });

            lock (Timers)
                Timers.Clear();
            shown.Clear();
            watched.Clear();
            lastPrinted = null;
            App = new App();
            Watch(App);
            Refresh();
            App.SendStart();
            return App;
        }

        /// <summary>The page the user sees: the flyout while it is open, else the top page of the detail.</summary>
        public static Page ShownPage
        {
            get
            {
                Page page = App.MainPage;
                while (true)
                {
                    if (page is FlyoutPage flyout)
                        page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                    else if (page is NavigationPage navigation)
                        page = navigation.CurrentPage;
                    else
                        return page;
                }
            }
        }

        static IEnumerable<Page> Visible(Page page)
        {
            if (page == null)
                yield break;
            yield return page;
            var children = page is FlyoutPage flyout ? new[] { flyout.Flyout, flyout.Detail }
                : page is NavigationPage navigation ? new[] { navigation.CurrentPage } : new Page[0];
            foreach (var child in children.SelectMany(Visible))
                yield return child;
        }

        static void Watch(INotifyPropertyChanged container)
        {
            if (watched.Add(container))
                container.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "MainPage" || e.PropertyName == "Detail" || e.PropertyName == "CurrentPage" || e.PropertyName == "IsPresented")
                        Refresh();
                };
        }

        /// <summary>As a platform does when the shown pages change: the hidden ones disappear, the new ones are enabled and appear.</summary>
        public static void Refresh()
        {
            var now = Visible(App.MainPage).ToList();
            foreach (var page in shown.Where(p => !now.Contains(p)).ToList())
            {
                shown.Remove(page);
                page.SendDisappearing();
            }
            foreach (var page in now.Where(p => !shown.Contains(p)))
            {
                shown.Add(page);
                if (page is FlyoutPage || page is NavigationPage)
                    Watch(page);
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
            if (ShownPage != lastPrinted)
                Print();
        }

        public static void Print()
        {
            lastPrinted = ShownPage;
            Console.WriteLine("PAGE " + lastPrinted?.Title);
            foreach (var element in Elements(lastPrinted))
            {
                if (element is Label label && !string.IsNullOrEmpty(label.Text))
                    Console.WriteLine("  " + label.Text);
                else if (element is Button button && !string.IsNullOrEmpty(button.Text))
                    Console.WriteLine("  [" + button.Text + "]");
                else if (element is InputView input)
                    Console.WriteLine("  <" + input.Text + ">");
                else if (element is Picker picker)
                    Console.WriteLine("  {" + (picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex]) + "}");
                else if (element is CheckBox box)
                    Console.WriteLine(box.IsChecked ? "  [x]" : "  [ ]");
                else if (element is Microcharts.Forms.ChartView chart && chart.Chart != null)
                    Console.WriteLine("  (" + string.Join(", ", chart.Chart.Entries.Select(e => e.Label + " " + e.ValueLabel)) + ")");
                else if (element is ListView list)
                    foreach (var row in Rows(list))
                        Console.WriteLine("  - " + row);
            }
        }

        /// <summary>Every view on a page, in order, as the renderers would draw them (visible ones only).</summary>
        public static IEnumerable<Element> Elements(Element root)
        {
            if (root == null)
                yield break;
            foreach (Element child in ((IElementController)root).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                yield return child;
                if (!(child is ListView))
                    foreach (var inner in Elements(child))
                        yield return inner;
            }
        }

        public static T Find<T>(string name) where T : Element => (T)Elements(ShownPage).FirstOrDefault(e => e is T && ((e as Element).StyleId == name || (e is Button b && b.Text == name)));

        /// <summary>The texts of a list's rows, from its own row template as a renderer builds it.</summary>
        public static List<string> Rows(ListView list)
        {
            var rows = new List<string>();
            foreach (var item in list.ItemsSource ?? new object[0])
            {
                var content = list.ItemTemplate?.CreateContent();
                if (content is Cell cell)
                    cell.BindingContext = item;
                rows.Add(content is ViewCell view ? string.Join(" ", Elements(view).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)))
                    : (content as TextCell)?.Text ?? item.ToString());
            }
            return rows;
        }

        public static void Tap(Button button) => ((IButtonController)button).SendClicked();

        /// <summary>A finger on a label: each of its tap recognizers fires, in the order they were added.</summary>
        public static void Tap(Label label) => label.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(tap => tap.SendTapped(label));

        public static void TapRow(ListView list, int index) => list.NotifyRowTapped(index, null);

        public static void Back() => App.MainPage.SendBackButtonPressed();

        /// <summary>Runs once each timer started with this interval; one returning false is stopped.</summary>
        public static void FireTimers(TimeSpan interval)
        {
            List<(TimeSpan Interval, Func<bool> Callback)> due;
            lock (Timers)
                due = Timers.Where(t => t.Interval == interval).ToList();
            foreach (var timer in due)
                if (!timer.Callback())
                    lock (Timers)
                        Timers.Remove(timer);
        }

        /// <summary>Runs the calls other threads posted to the main thread.</summary>
        public static void RunPending()
        {
            while (MainQueue.TryTake(out var action))
                action();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != mainThread;
            public string RuntimePlatform => "Phone";
            /// <summary>
            /// The theme is always Light here, whatever the OS is set to, unlike a phone, which
            /// reports the system theme.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action)
            {
                if (IsInvokeRequired)
                    MainQueue.Add(action);
                else
                    action();
            }

            public Ticker CreateTicker() => null;
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// The hash comes from string.GetHashCode, and GetMD5Hash below returns that same
            /// value, where the phone platforms compute an MD5 digest.
            /// </summary>
            public string GetHash(string input) => input.GetHashCode().ToString("x");
            public string GetMD5Hash(string input) => GetHash(input);
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, _ => 14 };
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Any download gives an empty stream at once, where a phone fetches the resource at
            /// the URI.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
            /// <summary>
            /// No isolated storage is given here, only null, where a phone returns the app's own
            /// store.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => null;
            /// <summary>
            /// Every native view measures 100 by 40 here, where a renderer measures its actual
            /// content.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

            public void OpenUriAction(Uri uri)
            {
                OpenedUris.Add(uri.ToString());
                Console.WriteLine("OPEN " + uri);
            }

            /// <summary>
            /// Without RealTimers a timer is only recorded and runs just when FireTimers is called,
            /// whereas Xamarin.Forms on a phone runs it by itself every interval until it returns
            /// false.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                lock (Timers)
                    Timers.Add((interval, callback));
                if (!RealTimers)
                    return;
                Timer timer = null;
                timer = new Timer(_ => MainQueue.Add(() =>
                {
                    if (!callback())
                        timer.Dispose();
                }), null, interval, interval);
            }

            public void QuitApplication() => Environment.Exit(0);
        }

        class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// System resources are an empty dictionary here, unlike the phone platforms, which
            /// supply the built-in styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class DeviceFolderFiles : IConfigDataBaseFinalCutPro, IWirteService
        {
            public string GetFullPathFinalCutPro(string databaseFileNameFinalCutPro) => Stubs.DeviceFolder.File(databaseFileNameFinalCutPro);
            public void wirteFile(string FileName, byte[] data) => File.WriteAllBytes(Stubs.DeviceFolder.File(FileName), data);
        }

        class Ads : IAdmobInterstitialAds
        {
            public Task Display(string adId)
            {
                AdsShown++;
                Console.WriteLine("AD " + adId);
                return Task.CompletedTask;
            }
        }
    }
}
