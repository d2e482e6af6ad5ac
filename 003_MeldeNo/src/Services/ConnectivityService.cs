/*
 * Reports whether the device has full internet access, rereading the Xamarin.Essentials
 * connectivity state on each check and caching it in NetworkAccess.
 */
using Xamarin.Essentials;
using static Xamarin.Essentials.Connectivity;
using MeldeNo.Exceptions;

namespace MeldeNo.Services
{
    public class ConnectivityService : IConnectivityService
    {
        public NetworkAccess NetworkAccess { get; set; }

        public ConnectivityService()
        {
            NetworkAccess = Connectivity.NetworkAccess;
        }

        public void ThrowErrorIfNotConnected()
        {
            NetworkAccess = Connectivity.NetworkAccess;
            // Any state other than Internet, such as local-only or constrained access, counts as
            // not connected.
            if (NetworkAccess != NetworkAccess.Internet)
            {
                throw new TalmeTixException("Please connect to the internet and try again.");
            }
        }

        public bool IsConnected()
        {
            NetworkAccess = Connectivity.NetworkAccess;
            if (NetworkAccess != NetworkAccess.Internet)
            {
                return false;
            }

            return true;
        }
    }
}
