// Stand-in for Xamarin.Forms' platform services on a phone: named sizes as Android gives them,
// the main thread as a MainLoop, and an empty set of system resources. What the app never reaches
// throws NotSupportedException.
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ConsoleHost;

public class ConsolePlatform : IPlatformServices, ISystemResourcesProvider
{
    readonly MainLoop? loop;

    ConsolePlatform(MainLoop? loop)
    {
        this.loop = loop;
    }

    /// <summary>
    /// Must run before new App(). Without a loop (tests), main-thread work runs at once.
    /// </summary>
    public static void Setup(MainLoop? loop = null)
    {
        var platform = new ConsolePlatform(loop);
        Device.PlatformServices = platform;
        DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
    }

    public IResourceDictionary GetSystemResources() => new ResourceDictionary();

    public bool IsInvokeRequired => loop != null && !loop.IsCurrentThread;

    public void BeginInvokeOnMainThread(Action action)
    {
        if (loop == null)
            action();
        else
            loop.Post(action);
    }

    public string RuntimePlatform => Device.Android;

    public OSAppTheme RequestedTheme => OSAppTheme.Light;

    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10,
        NamedSize.Small => 14,
        NamedSize.Medium => 17,
        NamedSize.Large => 22,
        _ => 14,
    };

    public Ticker CreateTicker() => throw new NotSupportedException();
    public string GetHash(string input) => throw new NotSupportedException();
    public string GetMD5Hash(string input) => throw new NotSupportedException();
    public Color GetNamedColor(string name) => throw new NotSupportedException();
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
    public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
    public void OpenUriAction(Uri uri) => throw new NotSupportedException();
    public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    public void QuitApplication() => throw new NotSupportedException();
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
}
