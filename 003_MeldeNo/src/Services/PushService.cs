/*
 * Wraps the Firebase push notification plugin. It subscribes to and unsubscribes from topics, and
 * forwards the device token to the user service, either now or on each later refresh. Errors from
 * that update are reported to App Center Crashes instead of propagating.
 */
using System;
using Microsoft.AppCenter.Crashes;
using Plugin.FirebasePushNotification;
using MeldeNo.Exceptions;


namespace MeldeNo.Services
{
    public class PushService : IPushService
    {
        private IUserService _userService;

        public PushService()
        {
            _userService = new UserService();
        }

        public void SubscribeToTopic(string topic)
        {
            CrossFirebasePushNotification.Current.Subscribe(topic);
        }

        public void UnSubscribeToTopic(string topic)
        {
            CrossFirebasePushNotification.Current.Unsubscribe(topic);
        }

        public void SetDeviceToken()
        {
            var token = CrossFirebasePushNotification.Current.Token;
            if(!string.IsNullOrEmpty(token))
            {
                Update(token);
            }
        }

        public void UpdateDeviceToken()
        {
            // The handler stays attached for the life of the plugin instance; each call attaches
            // one more handler.
            CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
            {
                if(!string.IsNullOrEmpty(p.Token))
                {
                    Update(p.Token);
                }
            };
        }

        /// <summary>
        /// Runs fire-and-forget: callers return before the update finishes, and exceptions are
        /// caught here because an async void method has no task to carry them.
        /// </summary>
        private async void Update(string token)
        {
            try
            {
                if (_userService != null)
                {
                    await _userService.UpdateDeviceToken(token);
                }
            }
            catch (TalmeTixException ex)
            {
                Crashes.TrackError(ex);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
