using System.Linq;
using Xamarin.Forms;
using WordPressPCL;
using Xamarin.Essentials;
using FlyffLegacyTools.Models;
using FlyffLegacyTools.Resources;

namespace FlyffLegacyTools.ViewModels
{
    /// <summary>
    /// Shows the guide blog's posts of one category as HTML, and flags when there is no internet.
    /// </summary>
    public class WordpressViewModel : BaseViewModel
    {
        private HtmlWebViewSource htmlWebViewSource;
        public HtmlWebViewSource HtmlWebViewSource
        {
            get => htmlWebViewSource;
            set => SetProperty(ref htmlWebViewSource, value);
        }

        private bool noInternet;
        public bool NoInternet
        {
            get => noInternet;
            set => SetProperty(ref noInternet, value);
        }

        public WordpressViewModel(CategoryEnum category)
        {
            switch (category)
            {
                case CategoryEnum.Astuce:
                    Title = AppResources.Tips;
                    break;
                case CategoryEnum.PC:
                    Title = AppResources.CP;
                    break;
                default:
                    Title = AppResources.XP;
                    break;
            }
            // Read once, as GuideViewModel does.
            NoInternet = Connectivity.NetworkAccess != NetworkAccess.Internet;
            if (!NoInternet)
                GetPosts(category);
        }

        /// <summary>
        /// Renders the title and content of every post of the category, in the blog's order.
        /// </summary>
        async void GetPosts(CategoryEnum category)
        {
            var client = new WordPressClient(Constantes.GuidesUrl);
            var posts = await client.Posts.GetAll();
            HtmlWebViewSource = new HtmlWebViewSource()
            {
                Html = string.Concat(posts.Where(p => p.Categories.Contains((int)category))
                    .Select(p => $"<h1>{p.Title.Rendered}</h1>{p.Content.Rendered}"))
            };
        }
    }
}
