/*
 * Turns HTML snippet text into Xamarin.Forms views, splitting each "<ul><li>…</li></ul>" block
 * into a grid row with a drawn ring beside an HTML label. GetHtmlStack is the entry point and
 * fills the instance's textLayout through AddTextToViewStack and AddListToViewStack, which both
 * build labels with CreateHTMLLabel. TextHelper instead rewrites strings: empty paragraphs become
 * newline entities, list tags become an inline bullet span, and <em> tags become italic spans.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using LabelHtml.Forms.Plugin.Abstractions;
using Xamarin.Forms.Markup;
using Xamarin.Forms.PancakeView;

namespace MeldeNo.Content.ZALRANEX.Helpers
{
    public static class TextHelper
    {
        /// <summary>
        /// Inline span that ReplaceUlWithCircle puts in place of each list start.
        /// </summary>
        private static string bullet = "<span style='font-size: 12px; color: #4ABCCC; font-weight: bold; padding: 0 1em 0 0;'>  &xcirc; </span>";
        
        /// <summary>
        /// Only list starts written exactly as "&lt;ul&gt;&lt;li&gt;" and ends as
        /// "&lt;/li&gt;&lt;/ul&gt;" change; inner "&lt;/li&gt;&lt;li&gt;" pairs stay. Example:
        /// "&lt;ul&gt;&lt;li&gt;A&lt;/li&gt;&lt;/ul&gt;" becomes non-breaking spaces, the bullet
        /// span, "A" and a newline entity. Empty paragraphs become newline entities even when there
        /// is no list.
        /// </summary>
        public static string ReplaceUlWithCircle(this string html)
        {
            html = html.Replace("<p></p>", "&#10;");

            if (!html.Contains("<ul><li>")) return html;
            html = html.Replace("<ul><li>", "&nbsp; " + bullet + " &nbsp;");
            html = html.Replace("</li></ul>", "&#10;");
            return html;
        }

        public static string ReplacePTagWithNewLine(this string html) =>
            html.Replace("<p></p>", "&#10;");

        public static string ReplaceEmStart(this string html)
        {
            // 15 on iOS and 14 elsewhere, the same sizes CreateHTMLLabel uses.
            int fontsize = Device.RuntimePlatform == "iOS" ? 15 : 14;
            // Opens a span that ReplaceEmEnd closes, so both must be applied together to keep the
            // tags balanced.
            return html.Replace("<em>", $"<span style=\" font-size: {fontsize}; font-style:italic;\">");
        }

        public static string ReplaceEmEnd(this string html) =>
            html.Replace("</em>", "</span>");
        
    }

    public class HtmlTextRenderer
    {
        readonly string UL_START = "<ul><li>";
        readonly string UL_END = "</li></ul>";

        StackLayout textLayout { get; set; }

        public View GetHtmlStack(string text)
        {
            // textLayout is rebuilt on each call, so an instance builds one stack at a time and
            // earlier results keep their own layout.
            textLayout = new StackLayout().FillExpand().Padding(0).Margin(0);
            textLayout.BackgroundColor = Color.Transparent;


            var hasList = GetHasList(text);
            if (!hasList)
            {
                // Text without a list comes back as a single label rather than the stack.
                return CreateHTMLLabel(text);
            }

            var index = 0;
            var endIndex = 0;
            try
            {
                // Each pass takes the text before the first "<ul><li>", the list body, and the
                // rest. The rest is parsed again only while it still holds a list. If "</li></ul>"
                // comes before the start tag or is missing, Substring throws, and the text not yet
                // added is shown as it is after what was already added.
                while (hasList && (index != -1 && endIndex != -1))
                {
                    index = text.IndexOf(UL_START);
                    endIndex = text.IndexOf(UL_END);

                    // Example: "Intro<ul><li>A</li></ul>Outro" gives index 5 and endIndex 14, so
                    // firstText is "Intro", subText starts at 13 with length 14 - 5 - 8 = 1,
                    // giving "A", and secondText starts at 24, giving "Outro".
                    var firstText = text.Substring(0, index);
                    var subText = text.Substring((index + UL_START.Length), endIndex - index - UL_START.Length);
                    var secondText = text.Substring(endIndex + UL_END.Length);

                    AddTextToViewStack(firstText);
                    // A list body with several items stays one HTML label beside a single ring.
                    AddListToViewStack(subText);

                    hasList = GetHasList(secondText);
                    if (hasList)
                    {
                        text = secondText;
                    }
                    else
                    {
                        AddTextToViewStack(secondText);
                    }
                }

                return textLayout;
            }
            catch (Exception ex)
            {
                AddTextToViewStack(text);
                return textLayout;
            }
        }

        void AddTextToViewStack(string text)
        {
            // Skips blanks and a lone newline entity, the leftover of an empty paragraph, so no
            // empty labels are added.
            if (!string.IsNullOrWhiteSpace(text) && text != "&#10;")
            {
                textLayout.Children.Add(CreateHTMLLabel(text, true));
            }
        }

        void AddListToViewStack(string text)
        {
            if (!string.IsNullOrWhiteSpace(text) && text != "&#10;")
            {
                textLayout.Children.Add(CreateUlList(CreateHTMLLabel(text, true)));
            }
        }

        bool GetHasList(string text)
        {
            return (text.Contains(UL_START));
        }

        Grid CreateUlList(HtmlLabel label)
        {
            // An 8 by 8 border with corner radius 4 draws a ring; the 5-unit top margin lowers it
            // from the row top.
            var circle = new PancakeView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                HeightRequest = 8,
                WidthRequest = 8,
                CornerRadius = 4,
                BorderThickness = Device.RuntimePlatform == "iOS" ? 1.25f : 1.75f,
                BorderColor = Color.FromHex("#42C1D4"),
                Margin = new Thickness(0, 5, 0, 0)
            };

            var grid = CreateListGrid();
            grid.Children.Add(circle, 0, 0);
            grid.Children.Add(label, 1, 0);

            return grid;
        }

        static Grid CreateListGrid()
        {
            var grid = new Grid().FillExpand();
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 20 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            return grid;
        }

        public HtmlLabel CreateHTMLLabel(string text, bool alignLeft = false)
        {
            int fontSize = Device.RuntimePlatform == "iOS" ? 15 : 14;
            var processedText = string.Format(
                "<div style=\"font-size: {0}; text-align: left; font-family: Roboto;\">{1}</div>", fontSize, text);

            var label = new HtmlLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Text = processedText,
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = fontSize,

                FontFamily = "Roboto",
                AndroidLegacyMode = true,
                Padding = new Thickness(0, 0),
                BackgroundColor = Color.Transparent,
                LinkColor = Color.FromHex("#42C1D4")
            };

            // Links starting with "file" are cancelled and published as "Link" with this
            // HtmlTextRenderer as sender, so subscribers must register for that sender type and a
            // string argument; other links navigate as usual.
            label.Navigating += (sender, e) =>
            {
                if (e.Url.StartsWith("file")){
                    e.Cancel = true;
                    MessagingCenter.Send(this, "Link", e.Url);
                }
            };

            return label;
        }
    }
}
