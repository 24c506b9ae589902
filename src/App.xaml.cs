/*
 * Starts the application: loads the XAML resources, sets the AdMob ad unit ID, matches resource
 * strings to the device culture, and opens a navigation stack rooted at the menu page.
 */
using FlyffLegacyTools.Views;
using Plugin.Multilingual;
using Xamarin.Forms;
using Plugin.Toast;
using MarcTron.Plugin;
using FlyffLegacyTools.Helpers;
using Xamarin.Essentials;
using WordPressPCL.Models;
using FlyffLegacyTools.Resources;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
       
        public App()
        {
            InitializeComponent();
            CrossMTAdmob.Current.AdsId = "YOUR_ADMOB_AD_UNIT_ID"; 
            // Set before any page is built so that page's localized strings use the device
            // language.
            AppResources.Culture = CrossMultilingual.Current.DeviceCultureInfo;
            // NavigationPage gives the menu a back stack for the pages it pushes.
            MainPage = new NavigationPage(new MenuPage());
          

            PageDisappearing +=
                App_PageDisappearing;
        }

        private void App_PageDisappearing(object sender, Page e)
        {
            
        }

        protected override async void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override async void OnResume()
        {
        }
    }
}
