/*
 * Code-behind for the menu page: construction builds the XAML layout and logs an analytics event,
 * and each button handler pushes a new page onto the navigation stack.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FlyffLegacyTools.Helpers;
using FlyffLegacyTools.Services;

namespace FlyffLegacyTools.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            // Builds the XAML-defined controls, including the buttons whose Clicked events are
            // wired to the handlers below.
            InitializeComponent();

            // Logs once per constructed page, not each time the page reappears.
            GlobalService.Instance.AnalyticsService.LogEvent("LoadMenuPage");
        }
        
        /// <summary>
        /// A new page instance is created on every click.
        /// </summary>
        private async void Up_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new UpPage());
        }

        private async void Ultimate_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new UltimatePage());
        }

        private async void Guide_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new GuidePage());
        }

        private async void Gacha_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new GatchaFamPage());
        }

        private async void Policy_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new PolicyPage());
        }


    }
}
