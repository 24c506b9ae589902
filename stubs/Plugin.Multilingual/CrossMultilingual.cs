// Stand-in for the Plugin.Multilingual package: the device's culture is the process's UI culture.
using System.Globalization;

namespace Plugin.Multilingual
{
    public class CrossMultilingual
    {
        public static CrossMultilingual Current { get; } = new CrossMultilingual();

        public CultureInfo DeviceCultureInfo => CultureInfo.CurrentUICulture;
    }
}
