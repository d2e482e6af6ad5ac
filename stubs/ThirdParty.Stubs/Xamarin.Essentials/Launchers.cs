// Stand-in for Xamarin.Essentials Browser, Launcher and Email: what the phone would open is
// printed as one line "OPEN <what>" on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        /// <summary>
        /// launchMode is ignored here. Xamarin.Essentials opens an in-app browser for
        /// SystemPreferred and the external browser for External.
        /// </summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Opener.Open(new Uri(uri).AbsoluteUri);
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            // Always reports true, while Xamarin.Essentials returns false when no app can open the
            // address.
            Opener.Open(uri.AbsoluteUri);
            return Task.FromResult(true);
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    public static class Email
    {
        /// <summary>
        /// Prints the message as a mailto address, e.g. "OPEN mailto:a@b.example?subject=Hi&amp;body=Text".
        /// </summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            var to = string.Join(",", message.To ?? new List<string>());
            var fields = new[] { ("subject", message.Subject), ("body", message.Body) }
                .Where(f => !string.IsNullOrEmpty(f.Item2))
                .Select(f => f.Item1 + "=" + Uri.EscapeDataString(f.Item2));
            var query = string.Join("&", fields);
            Opener.Open("mailto:" + to + (query.Length > 0 ? "?" + query : ""));
            return Task.CompletedTask;
        }
    }

    internal static class Opener
    {
        internal static void Open(string what) => Console.WriteLine("OPEN " + what);
    }
}
