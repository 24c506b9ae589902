namespace FlyffLegacyTools.Services
{
    /// <summary>
    /// Analytics of the platform, registered in Xamarin.Forms' DependencyService.
    /// </summary>
    public interface IAnalyticsService
    {
        void LogEvent(string eventName);
    }
}
