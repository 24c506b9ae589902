/*
 * Gives one shared access point to the analytics service, which is looked up in DependencyService
 * on every read.
 */
using Xamarin.Forms;

namespace FlyffLegacyTools.Services
{
    public class GlobalService
    {
        public static GlobalService Instance { get; } = new GlobalService();

        public IAnalyticsService AnalyticsService => DependencyService.Get<IAnalyticsService>();
    }
}
