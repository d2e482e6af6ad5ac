// Stand-in for Microsoft.AppCenter (AppCenter.Start, Analytics.TrackEvent, Crashes.TrackError).
// Each call only records what it is given in a public static list; nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static List<(string AppSecret, Type[] Services)> Starts { get; } = new List<(string, Type[])>();

        public static void Start(string appSecret, params Type[] services)
        {
            Starts.Add((appSecret, services));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static List<string> Events { get; } = new List<string>();

        public static void TrackEvent(string name)
        {
            Events.Add(name);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static List<Exception> Errors { get; } = new List<Exception>();

        public static void TrackError(Exception exception)
        {
            Errors.Add(exception);
        }
    }
}
