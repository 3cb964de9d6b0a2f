// The Android head's part, done here by a stand-in Xamarin.Forms platform: no renderer draws anything.
// It runs one main-thread loop, registers what the device would (system resources, keyboard, beeper),
// answers and prints alerts, and sends the pages' appearing and disappearing as they are shown and hidden.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RenvoRia;
using RenvoRia.Service;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Platform : IPlatformServices
{
    /// <summary>
    /// Work for the main thread. Only the loop started in the constructor takes items out, in the
    /// order they were added.
    /// </summary>
    readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
    readonly Thread thread;
    /// <summary>
    /// A fixed subscriber key for the alert subscription, shared by every Platform instance because
    /// it is static.
    /// </summary>
    static readonly object alerts = new object();
    /// <summary>
    /// Every line this platform reports goes through this delegate, so assigning it redirects or
    /// captures the output.
    /// </summary>
    public static Action<string> Print = Console.WriteLine;
    public App App { get; private set; }

    public Platform()
    {
        // The loop thread is background, so it does not keep the process alive. An action that
        // throws is printed, and the loop goes on with the next one.
        thread = new Thread(() =>
        {
            // With this context, an await begun on the main thread resumes through Post, back on
            // this queue rather than on a pool thread.
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext(this));
            foreach (var action in queue.GetConsumingEnumerable())
                try { action(); } catch (Exception e) { Print("ERROR " + e); }
        }) { IsBackground = true };
        thread.Start();
        // These registrations come before Start because the App constructor already asks
        // DependencyService for IAudioService.
        Device.PlatformServices = this;
        Device.Info = new Info();
        DependencyService.Register<ISystemResourcesProvider, Resources>();
        DependencyService.Register<IKeyboardHelper, Keyboard>();
        DependencyService.Register<IAudioService, Beeper>();
        // DisplayAlert publishes this message. Completing it with true answers as if accepted, so
        // an awaiting caller continues at once.
        MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (page, alert) =>
        {
            Print("ALERT " + alert.Title + ": " + alert.Message);
            alert.SetResult(true);
        });
    }

    /// <summary>Runs the action on the main thread and waits for it.</summary>
    public void Invoke(Action action)
    {
        // On the main thread itself, queuing and then waiting would block the only thread that can
        // run the item, so it runs inline.
        if (!IsInvokeRequired) { action(); return; }
        var done = new TaskCompletionSource<bool>();
        // The exception goes into the task instead of the loop's printer, so the waiting caller
        // gets it rethrown.
        queue.Add(() => { try { action(); done.SetResult(true); } catch (Exception e) { done.SetException(e); } });
        done.Task.GetAwaiter().GetResult();
    }

    /// <summary>Creates the app, as the device's activity does, and sends it start.</summary>
    public void Start() => Invoke(() =>
    {
        // Handlers are attached after the App constructor has set MainPage, so the first page
        // appears through the explicit Shown call below.
        App = new App();
        App.DescendantAdded += (s, e) => { if (e.Element is Page page) Enable(page); };
        // PropertyChanging fires while the old MainPage is still set, so the replaced page
        // disappears before the new one appears.
        App.PropertyChanging += (s, e) => { if (e.PropertyName == "MainPage") Hide(App.MainPage); };
        App.PropertyChanged += (s, e) => { if (e.PropertyName == "MainPage") Shown(App.MainPage); };
        App.ModalPushing += (s, e) => Enable(e.Modal);
        // Below skips the pushed modal, so the page it covers disappears, then the modal appears.
        App.ModalPushed += (s, e) => { Hide(Below(e.Modal)); Show(e.Modal); };
        // By ModalPopped the modal is off the stack, so Top is the page it uncovered.
        App.ModalPopped += (s, e) => { Hide(e.Modal); Show(Top); };
        Shown(App.MainPage);
        // Start is sent last, after the first page has appeared.
        App.SendStart();
    });

    /// <summary>The page on top: the last modal page, else the navigation page's current page.</summary>
    public Page Top => App.MainPage.Navigation.ModalStack.LastOrDefault() ?? (App.MainPage as NavigationPage)?.CurrentPage ?? App.MainPage;

    /// <summary>
    /// Excluding the modal gives the same result whether or not it is already in ModalStack. The
    /// result is null when no other modal exists and MainPage is not a NavigationPage, which Hide
    /// tolerates.
    /// </summary>
    Page Below(Page modal)
    {
        var modals = App.MainPage.Navigation.ModalStack.Where(p => p != modal).ToList();
        return modals.LastOrDefault() ?? (App.MainPage as NavigationPage)?.CurrentPage;
    }

    void Shown(Page main)
    {
        Enable(main);
        var nav = main as NavigationPage;
        if (nav != null)
        {
            // After a push the new page is last in NavigationStack, so stack [Home, List, Detail]
            // hides List.
            nav.Pushed += (s, e) => { Hide(nav.Navigation.NavigationStack.Reverse().Skip(1).FirstOrDefault()); Show(e.Page); };
            nav.Popped += (s, e) => { Hide(e.Page); Show(nav.CurrentPage); };
            Enable(nav.CurrentPage);
        }
        // The inner current page gets the printed appearing, and the navigation page itself then
        // gets appearing without a print.
        Show(nav?.CurrentPage ?? main);
        main.SendAppearing();
    }

    /// <summary>
    /// Sets the flag a renderer would set when attached, since no renderer attaches to pages here.
    /// </summary>
    static void Enable(Page page) => ((IVisualElementController)page).IsPlatformEnabled = true;

    static void Hide(Page page) => page?.SendDisappearing();

    void Show(Page page)
    {
        // Prints, for example, "PAGE HomePage", with ": " and the title appended when the page has
        // one.
        Print("PAGE " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title));
        page.SendAppearing();
    }

    class MainThreadContext : SynchronizationContext
    {
        readonly Platform platform;
        public MainThreadContext(Platform platform) { this.platform = platform; }
        /// <summary>
        /// Send is not overridden, so it keeps the base behavior of running the callback at once on
        /// the caller's thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => platform.BeginInvokeOnMainThread(() => d(state));
    }

    class Info : DeviceInfo
    {
        /// <summary>
        /// 1080 by 1920 pixels divided by factor 3 give the 360 by 640 scaled size.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class Resources : ISystemResourcesProvider
    {
        /// <summary>
        /// A fresh empty dictionary on each call, so no system resource key resolves from here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class Keyboard : IKeyboardHelper
    {
        public void HideKeyboard() { }
    }

    /// <summary>The handheld's beeper: each sound is printed.</summary>
    class Beeper : IAudioService
    {
        public void InitSystem() { }
        public void PlaySystemSound(int sound) => Print("SOUND " + sound);
    }

    /// <summary>
    /// With empty timer hooks this ticker is never driven, so ticker-based animations get no
    /// frames.
    /// </summary>
    class NoTicker : Ticker
    {
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    public bool IsInvokeRequired => Thread.CurrentThread != thread;
    /// <summary>
    /// Device.RuntimePlatform reports Android, so platform checks take their Android branch.
    /// </summary>
    public string RuntimePlatform => Device.Android;
    public OSAppTheme RequestedTheme => OSAppTheme.Light;
    public void BeginInvokeOnMainThread(Action action) => queue.Add(action);
    public Ticker CreateTicker() => new NoTicker();
    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    /// <summary>
    /// MD5 of the UTF-8 bytes as 32 uppercase hex digits; GetMD5Hash returns the same string.
    /// </summary>
    public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
    public string GetMD5Hash(string input) => GetHash(input);
    /// <summary>
    /// Every named font size, for any element type, is 14.
    /// </summary>
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
    public Color GetNamedColor(string name) => Color.Default;
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
    public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
    public void OpenUriAction(Uri uri) { }
    public void QuitApplication() { }
    /// <summary>
    /// Every view measures 100 by 20 whatever the constraints.
    /// </summary>
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

    public void StartTimer(TimeSpan interval, Func<bool> callback)
    {
        Timer timer = null;
        // The first tick comes after one interval and then repeats. Each tick queues the callback
        // on the main thread, and a false return disposes the timer.
        timer = new Timer(_ => BeginInvokeOnMainThread(() => { if (!callback()) timer.Dispose(); }), null, interval, interval);
    }
}
