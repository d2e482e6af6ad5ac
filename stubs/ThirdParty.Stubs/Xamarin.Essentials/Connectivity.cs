// Stand-in for Xamarin.Essentials Connectivity: network access worked out from the machine's
// network interfaces.
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>
        /// Internet when an interface other than loopback is up with an address, Local when only
        /// loopback is up, None otherwise.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up || n.OperationalStatus == OperationalStatus.Unknown)
                    .ToList();
                if (up.Any(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                && n.GetIPProperties().UnicastAddresses.Count > 0))
                    return NetworkAccess.Internet;
                return up.Any() ? NetworkAccess.Local : NetworkAccess.None;
            }
        }
    }
}
