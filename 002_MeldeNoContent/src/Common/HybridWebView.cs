/*
 * Extends the Xamarin.Forms WebView with a bindable string Uri and one stored callback.
 * RegisterAction replaces any earlier callback, InvokeAction passes data to it, and Cleanup clears
 * it.
 */
using System;
using Xamarin.Forms;

namespace MeldeNo.Content.Common
{
    public class HybridWebView : WebView
    {
        Action<string> action;

        public static readonly BindableProperty UriProperty = BindableProperty.Create(propertyName: "Uri", returnType: typeof(string), declaringType: typeof(HybridWebView), defaultValue: default(string));
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public void RegisterAction(Action<string> callback)
        {
            action = callback;
        }

        public void Cleanup()
        {
            action = null;
        }

        /// <summary>
        /// Returns without calling anything when no callback is set (before RegisterAction or after
        /// Cleanup) or when data is null.
        /// </summary>
        public void InvokeAction(string data)
        {
            if (action == null || data == null)
            {
                return;
            }
            action.Invoke(data);
        }


    }
}
