/*
 * Builds the Ultimate page by loading its compiled XAML, logging a page-load analytics event, then
 * binding the page to a new view model it holds.
 */
using FlyffLegacyTools.Services;
using FlyffLegacyTools.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UltimatePage : ContentPage
    {
        private UltimateViewModel vm;

        public UltimatePage()
        {
            this.InitializeComponent();
            GlobalService.Instance.AnalyticsService.LogEvent("LoadUltimatePage");
            this.vm = new UltimateViewModel();
            // The view model becomes the page's binding context, so the XAML bindings resolve
            // against it.
            this.BindingContext = this.vm;
        }
    }
}
