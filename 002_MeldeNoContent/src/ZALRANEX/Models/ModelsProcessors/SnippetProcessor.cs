/*
 * Builds a Xamarin.Forms view for each kind of content snippet: button, HTML text, image, spacer,
 * map, video, audio, web app, quote and slider. The class holds no fields; each Create method
 * reads only its arguments and returns a view. HTML text is handed to HtmlTextRenderer and sliders
 * to SliderCarousel. CreateApp loads its HTML asynchronously, resizes the web view from heights
 * the page reports, and routes link clicks either to MessagingCenter or to the system launcher.
 */
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using System;
using System.Threading.Tasks;
using LabelHtml.Forms.Plugin.Abstractions;
using Xamarin.Essentials;
using MeldeNo.Content.ZALRANEX.Helpers;
using PanCardView;
using System.IO;
using System.Linq;
using MediaManager.Forms;
using MediaManager;
using System.Globalization;
using MeldeNo.Content.Common;
using MeldeNo.Content.Common.Snippets.Carousel;

namespace MeldeNo.Content.ZALRANEX.Models.ModelsProcessors
{
    public class SnippetProcessor
    {
        /// <summary>
        /// The button shows snippet.innerText; no click handler is attached here.
        /// </summary>
        public Button CreateButton(Snippet snippet) => new Button
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Text = snippet.innerText,
            FontFamily = "Roboto",
            TextColor = Color.White,
            BackgroundColor = Color.LightGray
        };

        public View CreateHTMLLabel(Snippet snippet)
        {
            var controller = new HtmlTextRenderer();
            // Only empty paragraphs are rewritten here; HtmlTextRenderer splits out the lists.
            return controller.GetHtmlStack(snippet.text.ReplacePTagWithNewLine());
        }

        public View CreateImage(string filePath, bool minHeight = false)
        {
            // new Uri needs an absolute URI; a relative path throws UriFormatException and null
            // throws ArgumentNullException.
            var image = new ImageLoaderView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                ImageLoaderSource = ImageSource.FromUri(new Uri(filePath)),
                BackgroundColor = Color.Transparent
            };
            if (minHeight)
            {
                // Fixed height of 150 when minHeight is set; otherwise the view sizes itself.
                image.HeightRequest = 150;
            }
            return image;
        }

        public StackLayout CreateSpacer(Snippet snippet) => new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            HeightRequest = 10,
            BackgroundColor = Color.WhiteSmoke
        };

        public Xamarin.Forms.Maps.Map CreateMap(Snippet snippet)
        {
            var position = new Position(snippet.latitude, snippet.longitude);
            // The pin label is the coordinates themselves, formatted with the current culture.
            var pin = new Pin
            {
                Label = string.Format("{0}, {1}", snippet.latitude, snippet.longitude),
                Type = PinType.Place,
                Position = position
            };

            var map = new Xamarin.Forms.Maps.Map
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HeightRequest = 200,
                BackgroundColor = Color.WhiteSmoke
            };
            // Example: zoom 12, also used when zoom is 0 or less, gives 360 / 2^12 ≈ 0.088 degrees
            // for both the latitude and longitude span; each step up halves the span.
            int zoom = snippet.zoom > 0 ? snippet.zoom : 12;
            var zoomSpan = 360 / Math.Pow(2, zoom);
            map.MoveToRegion(new MapSpan(position, zoomSpan, zoomSpan));
            map.Pins.Add(pin);

            return map;
        }

        public VideoView CreateVideo(string filePath)
        {
            var view = new VideoView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ShowControls = true,
                HeightRequest = 200,
                Source = filePath,
                VideoAspect = MediaManager.Video.VideoAspectMode.AspectFit,
                AutoPlay = true
            };
            return view;
        }

        public VideoView CreateAudio(string filePath)
        {
            // Builds the same auto-playing VideoView with controls as CreateVideo, using the audio
            // file path as its source.
            var view = new VideoView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ShowControls = true,
                HeightRequest = 200,
                Source = filePath,
                VideoAspect = MediaManager.Video.VideoAspectMode.AspectFit,
                AutoPlay = true
            };
            return view;
        }

        public class HtmlToFileConverter : IValueConverter
        {
            /// <summary>
            /// Writes the string to activity.html in the app data folder, replacing the earlier
            /// contents on each call, and returns that path for binding; a non-string value fails
            /// the cast.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var origin = (string)value;
                var fileName = Path.Combine(FileSystem.AppDataDirectory, "activity.html");
                File.WriteAllText(fileName, origin);
                 return fileName;
            }

            /// <summary>
            /// Maps true to 1 and false to 0; any non-bool value fails the cast.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
                (bool)value ? 1 : 0;
        }

        public async Task<HybridWebView> CreateApp(Snippet snippet, string userData)
        {
            // Snippets typed ContentSnippetAppType load HTML with the user data; every other type
            // loads code HTML.
            var html = snippet.__typename == "ContentSnippetAppType"
                ? await snippet.GetHTML(userData)
                : await snippet.GetCodeHTML();

            var hybridWebView = new HybridWebView
            {
                Uri = html,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = 400
            };

            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Color.Transparent
            };

            var loader = new Syncfusion.SfBusyIndicator.XForms.SfBusyIndicator
            {
                AnimationType = Syncfusion.SfBusyIndicator.XForms.AnimationTypes.Ball,
                ViewBoxHeight = 150, ViewBoxWidth = 150, Title = "Loading your activity",
                TextSize = 16, TextColor = Color.Black, FontFamily = "Roboto", IsBusy = false
            };

            stack.Children.Add(loader);
            stack.Children.Add(hybridWebView);

            // Parses the string sent back from the page as a height; 0, empty or non-numeric data
            // leaves number at 0, so the height stays at 400 or at its last value.
            hybridWebView.RegisterAction(data =>
            {
                double number = 0;
                double.TryParse(data, out number);

                if (number != 0)
                {
                    hybridWebView.HeightRequest = number;
                }
            });

            hybridWebView.Navigating += (s, e) =>
            {
                // The busy indicator turns on for each navigation, and Navigated turns it off.
                loader.IsBusy = true;
                var arr = e.Url.Split(new string[] { "///", "//", "/" }, StringSplitOptions.RemoveEmptyEntries);

                if (e.Url.StartsWith("http"))
                {
                    // URLs whose first segment is content, tab or page stay in the app: the load
                    // is cancelled and the URL is published as "Link" with SnippetProcessor as
                    // sender.
                    if (arr[1] == "content" || arr[1] == "tab" || arr[1] == "page")
                    {
                        e.Cancel = true;
                        MessagingCenter.Send(this, "Link", e.Url);
                        return;
                    }
                }

                // Other http and https URLs, apart from those containing player.vimeo.com or
                // youtube.com, open outside the web view through Launcher and are cancelled here;
                // non-http URLs and those video URLs load inside the view.
                if (e.Url.StartsWith("http") && !e.Url.Contains("player.vimeo.com") &&
                    !e.Url.Contains("youtube.com"))
                {
                    try
                    {
                        Launcher.TryOpenAsync(new Uri(e.Url));
                    }
                    catch (Exception ex) { }
                    e.Cancel = true;
                }
            };

            hybridWebView.Navigated += (s, e) =>
            {
                loader.IsBusy = false;
            };

            return hybridWebView;
        }

        /// <summary>
        /// Wraps snippet HTML in a full page whose container div is measured by script: 500 ms
        /// after load it calls invokeCSharpAction with the container's clientHeight, and
        /// getContentHeight repeats that on demand. Braces in the script are doubled because the
        /// string is interpolated.
        /// </summary>
        public string AttachHtml(string html)
        {
            return $@"
                    <html lang = ""en"">
                        <head>
                            <meta charset = ""UTF-8"">
                            <meta name = ""viewport"" content = ""width=device-width, initial-scale=1.0"">
                            <title>Document</title>
                        </head>
                        <body>
                            <div id=""container"" style=""font-size: 16; text-align: left; font-family: Roboto; style-color:blue; list-style-type:circle; background-color: transparent;"">
                                {html}
                            </div>
                            <script src=""https://code.jquery.com/jquery-2.1.4.min.js""></script>
                        <script type=""text/javascript"">
                            
                  setTimeout(function () {{
                        var container = document.getElementById(""container"");
                        invokeCSharpAction(container.clientHeight);
                  }}, 500);
                
                            
            function getContentHeight(){{
                setTimeout(function () {{
                    var container = document.getElementById(""container"");
                    invokeCSharpAction(container.clientHeight);
                }}, 500);
            }}

        
                        </script>
                        </body>
                    </html>";
        }


        public StackLayout CreateQuote(string quote, string author)
        {
            var stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            // Empty paragraphs in the quote become newline entities; the negative bottom margin
            // here and the author label's negative top margin pull the two together.
            var labelText = new HtmlLabel
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Text = quote.ReplacePTagWithNewLine() ?? "",
                FontFamily = "Roboto",
                FontSize = Device.RuntimePlatform == "iOS" ? 15 : 14,
                Margin = new Thickness(0, 0, 0, -15),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };

            var labelAuthor = new Label
            {
                Text = "- " + author,
                FontFamily = "Roboto-BoldItalic",
                FontSize = Device.RuntimePlatform == "iOS" ? 15 : 14,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Italic,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, -10, 10, 0)
            };

            stack.Children.Add(labelText);
            // The author line is added only for a non-empty author, so no lone dash appears.
            if (!string.IsNullOrEmpty(author))
            {
                stack.Children.Add(labelAuthor);
            }

            return stack;
        }

        public PanCardView.CarouselView CreateSlider(Snippet snippet)
        {
            // Slider building is delegated to SliderCarousel.
            var slider = new SliderCarousel();
            return slider.CreateSlider(snippet);
        }
    }
}
