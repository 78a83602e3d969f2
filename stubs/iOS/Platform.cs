// Stand-in for Xamarin.Forms.Platform.iOS and for the device that runs it. There is no renderer: the device runs
// the app's main thread, reads commands from standard input, acts on the page shown and prints that page after
// each command (see the README for the commands).
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Foundation;
using UIKit;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init()
        {
            Device.PlatformServices = new Platform.iOS.PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, Platform.iOS.PlatformServices>();
            Registrar.RegisterAll(new Type[0]);
        }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public class FormsApplicationDelegate : UIApplicationDelegate
    {
        /// <summary>
        /// In this stub it only sets Application.Current. The Xamarin.Forms delegate also builds
        /// the window and renders the main page, which Phone prints instead.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
        }
    }

    class PlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        public bool IsInvokeRequired => Thread.CurrentThread != Phone.MainThread;
        public string RuntimePlatform => Device.iOS;
        /// <summary>
        /// Always Light here, whatever the device setting, unlike Xamarin.Forms, which follows the
        /// system theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Phone.Context.Post(_ => action(), null);
        /// <summary>
        /// No ticker is made here, while the platform supplies one that drives animations.
        /// </summary>
        public Ticker CreateTicker() => null;
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(input)));
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size == NamedSize.Large ? 20 : size == NamedSize.Small || size == NamedSize.Micro ? 12 : 16;
        /// <summary>
        /// Every name gives Color.Default here, while the platform maps names to system colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);
        /// <summary>
        /// This throws here; the platform returns the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        /// <summary>
        /// This only prints the address; nothing is opened, unlike Device.OpenUri on iOS.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => new Timer(t => BeginInvokeOnMainThread(() => { if (!callback()) ((Timer)t).Dispose(); })).Change(interval, interval);
        public void QuitApplication() => Environment.Exit(0);
        /// <summary>
        /// Every view measures 100 by 20 here, whatever its content or constraints, while the
        /// platform measures the native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
        /// <summary>
        /// This returns an empty dictionary, so the platform's built-in system styles are absent.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The main thread's queue; counts the async handlers (async void) that have not finished.
    /// </summary>
    class MainThreadContext : SynchronizationContext
    {
        public readonly BlockingCollection<Action> Queue = new();
        public int Operations;

        public override void Post(SendOrPostCallback callback, object state) => Queue.Add(() => callback(state));
        public override void OperationStarted() => Interlocked.Increment(ref Operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref Operations);
    }

    public static class Phone
    {
        internal static Thread MainThread;
        internal static MainThreadContext Context = new();
        static int requests;
        static int busyAtStart;
        static Page shown;
        static VisualElement focused;

        static Phone()
        {
            // Counts the HTTP requests on their way, so the device waits for their answers.
            ActivitySource.AddActivityListener(new ActivityListener
            {
                ShouldListenTo = source => source.Name == "System.Net.Http",
                Sample = (ref ActivityCreationOptions<ActivityContext> options) => ActivitySamplingResult.PropagationData,
                ActivityStarted = activity => Interlocked.Increment(ref requests),
                ActivityStopped = activity => Interlocked.Decrement(ref requests)
            });
        }

        /// <summary>
        /// Unlike UIApplication.Main, which does not return, this ends when input runs out or reads
        /// quit, after calling WillTerminate.
        /// </summary>
        public static void Run(UIApplication application, Func<UIApplicationDelegate> createDelegate)
        {
            var previous = SynchronizationContext.Current;
            MainThread = Thread.CurrentThread;
            Context = new MainThreadContext();
            SynchronizationContext.SetSynchronizationContext(Context);
            shown = null;
            busyAtStart = BusyThreads();
            try
            {
                // The delegate's fields build the Forms app, so the platform is up before the delegate is made.
                Forms.Init();
                var appDelegate = createDelegate();
                appDelegate.FinishedLaunching(application, new NSDictionary());
                Settle();
                Print();
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    Execute(line.Trim());
                    Settle();
                    Print();
                }
                appDelegate.WillTerminate(application);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        static int BusyThreads()
        {
            ThreadPool.GetMaxThreads(out int max, out _);
            ThreadPool.GetAvailableThreads(out int available, out _);
            return max - available;
        }

        static bool Idle() => Context.Operations <= 0 && requests <= 0 && BusyThreads() <= busyAtStart && ThreadPool.PendingWorkItemCount == 0;

        /// <summary>
        /// Runs the main thread's work until the app is idle, showing each page that comes to the front as the
        /// platform does (disappearing, then appearing). Gives up after 20 seconds.
        /// </summary>
        static void Settle()
        {
            var clock = Stopwatch.StartNew();
            for (int quiet = 0; quiet < 3 && clock.Elapsed.TotalSeconds < 20;)
            {
                if (Context.Queue.TryTake(out var work, 10))
                {
                    work();
                    quiet = 0;
                }
                else if (!Idle())
                    quiet = 0;
                else if (Shown() != shown)
                {
                    if (shown != null)
                        ((IPageController)shown).SendDisappearing();
                    shown = Shown();
                    ((IPageController)shown)?.SendAppearing();
                    quiet = 0;
                }
                else
                    quiet++;
            }
        }

        static Page Shown()
        {
            var main = Application.Current?.MainPage;
            var page = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            while (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            return page;
        }

        static IEnumerable<Element> Children(Element element) => element is ListView list
            ? ((ITemplatedItemsView<Cell>)list).TemplatedItems.OfType<ViewCell>().Select(cell => cell.View)
            : ((IElementController)element).LogicalChildren;

        /// <summary>
        /// The visible elements of the page shown, depth first, with their depth.
        /// </summary>
        static IEnumerable<(Element Element, int Depth)> Visible(Element element, int depth = 0)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return (element, depth);
            foreach (var child in Children(element).ToList())
                foreach (var item in Visible(child, depth + 1))
                    yield return item;
        }

        /// <summary>
        /// The visible elements of the page shown that can be named in a command: by x:Name, or an unnamed
        /// tappable view by "#" and its number.
        /// </summary>
        static List<(Element Element, int Depth, string Name)> Named()
        {
            var page = Shown();
            int tappables = 0;
            return page == null ? new() : Visible(page).Skip(1).Select(item => (item.Element, item.Depth,
                item.Element.StyleId ?? (item.Element is View view && view.GestureRecognizers.Count > 0 ? "#" + ++tappables : null))).ToList();
        }

        static void Print()
        {
            Console.WriteLine("== " + Shown()?.GetType().Name + " ==");
            foreach (var (element, depth, name) in Named())
            {
                if (element is VisualElement visual)
                {
                    // The platform's part of Focus(): the element asked for gets the focus.
                    visual.FocusChangeRequested -= FocusRequested;
                    visual.FocusChangeRequested += FocusRequested;
                }
                if (Describe(element, name == null ? "" : name + " ") is string text)
                    Console.WriteLine(new string(' ', depth * 2) + text + (element == focused ? " (focused)" : ""));
            }
        }

        static void FocusRequested(object sender, VisualElement.FocusRequestArgs args)
        {
            focused = args.Focus ? (VisualElement)sender : null;
            args.Result = true;
        }

        static string Describe(Element element, string name)
        {
            switch (element)
            {
                case Label label: return "label " + name + "\"" + label.Text + "\"";
                case Button button: return "button " + name + "\"" + button.Text + "\"";
                case ImageButton imageButton: return "imagebutton " + name.Trim();
                case Entry entry: return "entry " + name + "\"" + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text) + "\"" + (entry.IsEnabled ? "" : " (disabled)");
                case DatePicker date: return "date " + name + date.Date.ToString("yyyy-MM-dd");
                case Picker picker: return "picker " + name + "[" + string.Join("|", picker.ItemsSource?.Cast<object>() ?? picker.Items) + "] \"" + picker.SelectedItem + "\"";
                case Image image: return "image " + name + (image.Source as FileImageSource)?.File;
                case ZXingScannerView scanner: return "scanner " + name + (scanner.IsTorchOn ? "(torch on)" : "");
                case View view when view.GestureRecognizers.Count > 0: return "tappable " + name.Trim();
                default: return null;
            }
        }

        static void Execute(string line)
        {
            var words = line.Split(' ', 3);
            var page = Shown();
            var element = words.Length > 1 ? Named().FirstOrDefault(item => item.Name == words[1]).Element : null;
            string text = words.Length > 2 ? words[2] : "";
            if (words[0] == "show")
                return;
            if (words[0] == "back")
            {
                // The navigation bar's back button: on a page pushed after the first, where the bar shows.
                if (page?.Parent is NavigationPage navigation && NavigationPage.GetHasNavigationBar(page) && navigation.RootPage != page)
                    navigation.PopAsync();
                else
                    Console.WriteLine("this page has no back button");
                return;
            }
            if (words[0] == "scan")
            {
                var scanner = Visible(page).Select(item => item.Element).OfType<ZXingScannerView>().FirstOrDefault();
                if (scanner == null)
                    Console.WriteLine("no scanner on this page");
                scanner?.Read(line.Substring(4).Trim());
                return;
            }
            switch (words[0], element)
            {
                case (_, null):
                    Console.WriteLine("unknown command or name: " + line);
                    break;
                case ("tap", Button button):
                    ((IButtonController)button).SendPressed();
                    ((IButtonController)button).SendReleased();
                    ((IButtonController)button).SendClicked();
                    break;
                case ("tap", ImageButton imageButton):
                    imageButton.SendPressed();
                    imageButton.SendReleased();
                    imageButton.SendClicked();
                    break;
                case ("tap", View view):
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        tap.SendTapped(view);
                    break;
                case ("type", Entry entry):
                    entry.Text = text;
                    ((IEntryController)entry).SendCompleted();
                    break;
                case ("type", DatePicker date):
                    date.Date = DateTime.Parse(text, CultureInfo.InvariantCulture);
                    break;
                case ("pick", Picker picker):
                    picker.SelectedItem = (picker.ItemsSource?.Cast<object>() ?? picker.Items).FirstOrDefault(item => item.ToString() == text);
                    break;
                default:
                    Console.WriteLine("cannot " + words[0] + " " + words[1]);
                    break;
            }
        }
    }
}
