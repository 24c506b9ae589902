// Stand-in for the Plugin.MtAdmob package: the ad service is not rebuilt, so AdView shows no ad.
using Xamarin.Forms;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        public string AdsId { get; set; }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class AdView : View
    {
    }
}
