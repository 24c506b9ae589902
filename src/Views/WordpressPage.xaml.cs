/*
 * Code-behind of one guide category's page: it builds the XAML, logs the load, then binds a
 * WordpressViewModel.
 */
using FlyffLegacyTools.Models;
using FlyffLegacyTools.Services;
using FlyffLegacyTools.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WordpressPage : ContentPage
    {
        /// <summary>
        /// Shows the guide blog's posts of one category.
        /// </summary>
        public WordpressPage(CategoryEnum category)
        {
            InitializeComponent();
            GlobalService.Instance.AnalyticsService.LogEvent("LoadWordpressPage");
            // The view model checks the network and may start the post download from its
            // constructor, so HtmlWebViewSource arrives later through the binding.
            BindingContext = new WordpressViewModel(category);
        }
    }
}
