// Stand-in for Plugin.FirebasePushNotification (CrossFirebasePushNotification.Current and its
// event types). It records the subscribed topics. The token is made once per process, as the
// platform would hand out a registration token. No message arrives here, so the notification
// events never fire.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new FirebasePushNotificationManager();
    }

    public interface IFirebasePushNotification
    {
        string Token { get; }

        string[] SubscribedTopics { get; }

        void Subscribe(string topic);

        void Unsubscribe(string topic);

        event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        event FirebasePushNotificationDataEventHandler OnNotificationReceived;

        event FirebasePushNotificationResponseEventHandler OnNotificationOpened;

        event FirebasePushNotificationResponseEventHandler OnNotificationAction;

        event FirebasePushNotificationDataEventHandler OnNotificationDeleted;
    }

    public class FirebasePushNotificationManager : IFirebasePushNotification
    {
        private readonly List<string> _topics = new List<string>();

        public string Token { get; } = Guid.NewGuid().ToString("N");

        public string[] SubscribedTopics => _topics.ToArray();

        /// <summary>
        /// Only the in-memory list changes, and a topic is never added twice; unlike the plugin,
        /// nothing subscribes the device to the topic through Firebase Messaging.
        /// </summary>
        public void Subscribe(string topic)
        {
            if (!_topics.Contains(topic))
                _topics.Add(topic);
        }

        public void Unsubscribe(string topic)
        {
            _topics.Remove(topic);
        }

        /// <summary>
        /// Never raised here, so Token keeps one value for the whole process; the plugin raises
        /// this event when Firebase issues a new token.
        /// </summary>
        public event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        public event FirebasePushNotificationDataEventHandler OnNotificationReceived;

        public event FirebasePushNotificationResponseEventHandler OnNotificationOpened;

        public event FirebasePushNotificationResponseEventHandler OnNotificationAction;

        public event FirebasePushNotificationDataEventHandler OnNotificationDeleted;
    }

    public delegate void FirebasePushNotificationTokenEventHandler(object source, FirebasePushNotificationTokenEventArgs e);

    public delegate void FirebasePushNotificationDataEventHandler(object source, FirebasePushNotificationDataEventArgs e);

    public delegate void FirebasePushNotificationResponseEventHandler(object source, FirebasePushNotificationResponseEventArgs e);

    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public FirebasePushNotificationResponseEventArgs(IDictionary<string, object> data, string identifier)
        {
            Data = data;
            Identifier = identifier;
        }

        public IDictionary<string, object> Data { get; }

        public string Identifier { get; }
    }
}
