using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FlyffLegacyTools.Helpers
{
    /// <summary>
    /// Gives the image embedded in this assembly under Resources and named by Source.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource("FlyffLegacyTools.Resources." + Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
        }
    }
}
