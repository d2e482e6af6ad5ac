// Stand-in for LabelHtml.Forms.Plugin (Xam.Plugin.HtmlLabel): a Label whose Text is HTML.
// Navigating belongs to a tap on a link in the text, which nothing does headless.
using System;
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
        public bool AndroidLegacyMode { get; set; }

        public Color LinkColor { get; set; }

        public event EventHandler<WebNavigatingEventArgs> Navigating;
    }
}
