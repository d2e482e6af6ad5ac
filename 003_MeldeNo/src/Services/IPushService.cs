/*
 * Synchronous contract for setting or updating a device token and topic subscriptions.
 */
namespace MeldeNo.Services
{
    public interface IPushService
    {
        void SetDeviceToken();
        void SubscribeToTopic(string topic);
        void UnSubscribeToTopic(string topic);
        void UpdateDeviceToken();
    }
}
