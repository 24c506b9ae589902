/*
 * Code-behind for a XAML page that builds its compiled layout and logs one analytics event per
 * construction.
 */
using FlyffLegacyTools.ViewModels;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GatchaFamPage
    {
        public GatchaFamPage()
        {
            InitializeComponent();

            // Runs in the constructor, so every new page instance records the event, even if it is
            // never shown.
            FlyffLegacyTools.Services.GlobalService.Instance.AnalyticsService.LogEvent("Gatcha Fam");
        }
    }
}
