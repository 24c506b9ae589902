using FlyffLegacyTools.Resources;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Helpers
{
    /// <summary>
    /// Gives the AppResources string named by Text, in AppResources.Culture.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture);
        }
    }
}
