/*
 * Shows a guide page and records, once at construction, whether the device currently has internet
 * access. GetPosts loads WordPress posts and displays the first post's rendered HTML through
 * Source.
 */
using System.Linq;
using Xamarin.Forms;
using WordPressPCL;
using Xamarin.Essentials;

namespace FlyffLegacyTools.ViewModels
{
    public class GuideViewModel : BaseViewModel
    {
        private HtmlWebViewSource source;
        public HtmlWebViewSource Source
        {
            get => source;
            set => SetProperty(ref source, value);
        }

        private bool noInternet;
        public bool NoInternet
        {
            get => noInternet;
            set => SetProperty(ref noInternet, value);
        }

        public GuideViewModel()
        {
            Title = Resources.AppResources.TitleGuide;
            NoInternet = Connectivity.NetworkAccess != NetworkAccess.Internet;
        }

        async void GetPosts()
        {
            var client = new WordPressClient("https://guides.example/wp-json/");
            // Loads every post from the site's REST endpoint, and then only the first one in the
            // returned list is displayed.
            var posts = await client.Posts.GetAll();
            var post = posts.First();
            Source = new HtmlWebViewSource()
            {
                Html = post.Content.Rendered
            };
        }
    }
}
