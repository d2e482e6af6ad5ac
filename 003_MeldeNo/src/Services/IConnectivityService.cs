/*
 * Connectivity check, either as a boolean or as a thrown error.
 */
namespace MeldeNo.Services
{
    public interface IConnectivityService
    {
        void ThrowErrorIfNotConnected();
        bool IsConnected();
    }
}
