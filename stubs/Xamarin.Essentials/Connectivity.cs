// Stand-in for the platform build of Xamarin.Essentials: the phone stand-in's network access is
// this machine's, read from its network interfaces.
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Values as the package's, which the app's code is compiled against.
    /// </summary>
    public enum NetworkAccess
    {
        None = 1,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
