// Stand-in for the platform side of a phone: Xamarin.Forms' platform services, its system
// resources, the analytics service and the main thread. No platform renderer runs here.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FlyffLegacyTools.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FlyffLegacyTools.Phone
{
    class PlatformServices : IPlatformServices
    {
        readonly MainThread mainThread;

        public PlatformServices(MainThread mainThread)
        {
            this.mainThread = mainThread;
        }

        public bool IsInvokeRequired => SynchronizationContext.Current != mainThread;

        public string RuntimePlatform => "Phone";

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => mainThread.Post(_ => action(), null);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class Analytics : IAnalyticsService
    {
        public void LogEvent(string eventName) => Console.Error.WriteLine($"event: {eventName}");
    }

    /// <summary>
    /// The phone's main thread: runs what the app posts to it, and counts the async void methods
    /// (event handlers, loads) still running, so that a command's work can be waited for.
    /// </summary>
    class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int running;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref running);
            Post(_ => { }, null);
        }

        /// <summary>
        /// Runs the posted work until nothing runs or waits, or until nothing has come for a while.
        /// </summary>
        public void RunUntilIdle()
        {
            while ((running > 0 || queue.Count > 0) && queue.TryTake(out var work, TimeSpan.FromSeconds(30)))
                work.Item1(work.Item2);
        }
    }
}
