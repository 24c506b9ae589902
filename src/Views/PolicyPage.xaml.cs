/*
 * Code-behind of the policy page: it builds the XAML content, then logs a LoadPolicyPage analytics
 * event.
 */
using FlyffLegacyTools.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PolicyPage : ContentPage
    {
        public PolicyPage()
        {
            InitializeComponent();
            GlobalService.Instance.AnalyticsService.LogEvent("LoadPolicyPage");
        }
    }
}
