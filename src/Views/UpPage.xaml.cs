/*
 * Code-behind for a XAML page whose constructor builds the layout, then logs one analytics event
 * per instance.
 */
using FlyffLegacyTools.Services;
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpPage : ContentPage
    {

        public UpPage()
        {
            InitializeComponent();
            // Logged only after InitializeComponent returns, so a page whose XAML throws while
            // loading records no event.
            GlobalService.Instance.AnalyticsService.LogEvent("LoadUpPage");
        }



    }
}
