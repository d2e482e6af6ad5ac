// Stand-in for LabelHtml.Forms.Plugin (Xam.Plugin.HtmlLabel): a Label whose Text is HTML.
// A label whose text holds a link can be tapped, which taps its first link: Navigating is raised
// with the link's address, and an address the handler does not cancel opens in the browser.
using System;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
        private TapGestureRecognizer linkTap;

        public bool AndroidLegacyMode { get; set; }

        public Color LinkColor { get; set; }

        public event EventHandler<WebNavigatingEventArgs> Navigating;

        private string Link => Regex.Match(Text ?? "", "href=[\"']([^\"']*)[\"']") is var m && m.Success ? m.Groups[1].Value : null;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TextProperty.PropertyName && Link != null && linkTap == null)
                GestureRecognizers.Add(linkTap = new TapGestureRecognizer { Command = new Command(TapLink) });
        }

        private void TapLink()
        {
            var link = Link;
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, link);
            Navigating?.Invoke(this, args);
            if (!args.Cancel) Browser.OpenAsync(link);
        }
    }
}
