/*
 * Turns one content snippet record into a Xamarin.Forms view by switching on its __typename and
 * handing itself to SnippetProcessor. Media types first get presigned S3 URLs from AWSObject. The
 * app type first reads a tracking id and a token from storage and serializes them as AppInfo JSON.
 * GetHTML and GetCodeHTML download snippet files from S3 and wrap them in an HTML page that
 * reports its content height through invokeCSharpAction. Each writes that page to a fixed file in
 * app data and returns its path.
 */
using MeldeNo.Content.AWS;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using MeldeNo.Content.ZALRANEX.Services;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;
using System;
using System.IO;
using Xamarin.Essentials;
using Companion.Common;
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Models
{
    /// <summary>
    /// Property names match the incoming record's field names. Which properties are set depends on
    /// __typename: for example, asset for image and video, slider for sliders, app for app
    /// snippets, and location for GetCodeHTML.
    /// </summary>
    public class Snippet
    {
        public int id { get; set; }
        public object contentEventId { get; set; }
        public int sort { get; set; }
        public bool visible { get; set; }
        public string __typename { get; set; }
        public int appComponentId { get; set; }
        public DTOs.App app { get; set; }
        public string text { get; set; }
        public string author { get; set; }
        public string innerText { get; set; }
        public double longitude { get; set; }
        public double latitude { get; set; }
        public int zoom { get; set; }
        public bool draggable { get; set; }
        public bool grayscale { get; set; }
        public string assetId { get; set; }
        public Asset asset { get; set; }
        public Form form { get; set; }
        public DTOs.Location location { get; set; }
        public int? sliderId { get; set; }
        public DTOs.Slider slider { get; set; }
        public string backgroundColor { get; set; }
        public string borderColor { get; set; }
        public string linkColor { get; set; }
        public string listIconColor { get; set; }
        public ContentEvent contentEvent { get; set; }

        private readonly SnippetProcessor SnippetProcessor;
        private readonly AWSObject awsObject;
        private readonly IStorageService _storageService;
        private readonly IUserAppDataService _userAppDataService;

        /// <summary>
        /// Creates the helpers with new rather than receiving them, so every deserialized snippet
        /// gets its own SnippetProcessor, AWSObject, StorageService and UserAppDataService.
        /// </summary>
        public Snippet()
        {
            SnippetProcessor = new SnippetProcessor();
            awsObject = new AWSObject();
            _storageService = new StorageService();
            _userAppDataService = new UserAppDataService();
        }

        /// <summary>
        /// Returns the view for this snippet's __typename, and minHeight is passed on only in the
        /// image case. Each case reads only the properties its type fills, so a video snippet
        /// without asset throws. Any type name not listed falls to default and yields null, so
        /// callers must handle a null view.
        /// </summary>
        public async Task<View> GetElement(bool minHeight = false)
        {
            AWSObject awsObject = new AWSObject();
            switch (__typename)
            {
                case "ContentSnippetTextType":
                    {
                        return SnippetProcessor.CreateHTMLLabel(this);
                    }
                case "ContentSnippetButtonType":
                    {
                        return SnippetProcessor.CreateButton(this);
                    }
                case "ContentSnippetVideoType":
                    {
                        // Builds a presigned URL from the asset's file name and S3 key, and passes
                        // only that URL to the video builder.
                        return SnippetProcessor.CreateVideo(awsObject.GetPreSignedURL(asset.fileName, asset.s3Key));
                    }
                case "ContentSnippetAppType":
                    {
                        // Stays empty unless a tracking id is stored, even when a token exists.
                        string userData = string.Empty;
                        string trackingId = await _storageService.Get("moduleTrackingId");
                        var token = await _storageService.Get("GeladaToken");

                        // A missing tracking id becomes 0. A stored one is parsed with int.Parse,
                        // so a non-numeric value throws FormatException; for example, a stored
                        // "42" gives trackingId 42.
                        var appData = new AppInfo() { token = token, appApiKey = app.appApiKey, componentId = appComponentId, trackingId = trackingId != null ? int.Parse(trackingId) : 0 };

                        if (trackingId != null)
                        {
                            // Newtonsoft keeps AppInfo's lowercase property names, giving JSON
                            // such as {"token":…,"appApiKey":…,"componentId":5,"trackingId":42}.
                            userData = JsonConvert.SerializeObject(appData);
                        }
                        return await SnippetProcessor.CreateApp(this, userData);
                    }
                case "ContentSnippetCodeType":
                    {
                        // Code snippets reuse the app builder with no user data.
                        return await SnippetProcessor.CreateApp(this, string.Empty);
                    }
                case "ContentSnippetSpacerType":
                    {
                        return SnippetProcessor.CreateSpacer(this);
                    }
                case "ContentSnippetQuoteType":
                    {
                        return SnippetProcessor.CreateQuote(this.text, this.author);
                    }
                case "ContentSnippetMapType":
                    {
                        return SnippetProcessor.CreateMap(this);
                    }
                case "ContentSnippetSliderType":
                    {
                        // NA marks an empty slider so the URL step below is skipped; otherwise the
                        // first item's type decides for the whole slider.
                        string sliderType = "NA";
                        if (slider.sliderItems.Count > 0)
                        {
                            sliderType = slider.sliderItems[0].type;
                        }

                        // Only IMAGE sliders get file paths. Item i gets a presigned URL under the
                        // name slider-i, so the third item uses slider-2, and every item must have
                        // an asset.
                        if (sliderType == "IMAGE")
                        {
                            for (int i = 0; i < slider.sliderItems.Count; i++)
                            {
                                string filePath = awsObject.GetPreSignedURL($"slider-{i}", slider.sliderItems[i].asset.s3Key);
                                slider.sliderItems[i].FilePath = filePath;
                            }
                        }

                        return SnippetProcessor.CreateSlider(this);
                    }
                case "ContentSnippetImageType":
                    {
                        // Same URL step as video, and minHeight goes only to this builder.
                        string imageURL = awsObject.GetPreSignedURL(asset.fileName, asset.s3Key);
                        return SnippetProcessor.CreateImage(imageURL, minHeight);
                    }
                default:
                    {
                        StackLayout layout = new StackLayout()
                        {
                            BackgroundColor = Color.Accent,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand
                        };
                        layout.Children.Add(new Label()
                        {
                            Text = __typename + " is not implemented",
                            TextColor = Color.White,
                            HorizontalTextAlignment = TextAlignment.Center,
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.Center,
                        });

                        return null;
                    }
            }

        }

        /// <summary>
        /// Builds a page from the app's HTML, CSS and JAVASCRIPT files plus userData. app.files
        /// needs one entry of each type and the first match is used. A missing type makes
        /// FirstOrDefault return null, so reading its location throws.
        /// </summary>
        public async Task<string> GetHTML(string userData)
        {
            // The three downloads run one after another, each awaited before the next starts.
            var html = await awsObject.GetObjectFromS3Async(app.files.FirstOrDefault(file => file.fileType == "HTML").location.s3Key);

            var css = await awsObject.GetObjectFromS3Async(app.files.FirstOrDefault(file => file.fileType == "CSS").location.s3Key);

            // The app's JavaScript goes into the inline script after apiAppDetails is set and the
            // ek-content-changed listener is added, so it can read the user data when it runs. The
            // listener names getContentHeight before its declaration further down; this works
            // because JavaScript hoists function declarations.
            var js = await awsObject.GetObjectFromS3Async(app.files.FirstOrDefault(file => file.fileType == "JAVASCRIPT").location.s3Key);

            // Reports the container height once after load, waiting 500 ms on iOS and 2000 ms on
            // other platforms. Later reports come from getContentHeight on each body click or
            // ek-content-changed event, always after 500 ms. Braces are doubled here because the
            // string is interpolated; the getContentHeight text below is appended as a plain
            // verbatim string, so its braces stay single.
            string getContentHeightSnippet = DeviceInfo.Platform == DevicePlatform.iOS ? $@"
                  setTimeout(function () {{
                        var container = document.getElementById(""container"");
                        invokeCSharpAction(container.clientHeight);
                  }}, 500);
                " : $@"
                  setTimeout(function () {{
                        var container = document.getElementById(""container"");
                        invokeCSharpAction(container.clientHeight);
                  }}, 2000);
                ";

            // userData is written as a script literal, so it must be valid JavaScript; an empty
            // string is written as null.
            string htmlSnippet = $@"
                    <html lang = ""en"">
                        <head>
                            <meta charset = ""UTF-8"">
                            <meta name = ""viewport"" content = ""width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no"">
                            <title>Document</title>
                            <style>
                                {css}
                            </style>
                        </head>
                        <body onclick=""getContentHeight()"">
                            <div id=""container"">
                                {html}
                            </div>
                            " +
            @"
            <script type='text/javascript' src = 'https://marketplace-utils.example/utilities.js'></script>
            <script type = 'text/javascript' src = 'https://marketplace-utils.example/get_set_data.js'></script>
            <script type='text/javascript' src='https://marketplace-utils.example/page_functions.js'></script>
            " + $@"
                            <script type=""text/javascript"">
                                var apiAppDetails = {(string.IsNullOrEmpty(userData) ? "null" : userData)};
                                document.addEventListener('ek-content-changed', getContentHeight);
                                {js}
                                {getContentHeightSnippet}
                                " +
            @"
            function getContentHeight(){
                setTimeout(function () {
                    var container = document.getElementById(""container"");
                    invokeCSharpAction(container.clientHeight);
                }, 500);
            }

        " +
            $@"
                            </script>
                        </body>
                    </html>";

            // Every call writes to the same activity.html, replacing the page from any earlier
            // call; the caller gets the file path, not the HTML.
            string path = Path.Combine(FileSystem.AppDataDirectory, "activity.html");
            System.IO.File.WriteAllText(path, htmlSnippet);
            return path;
        }

        /// <summary>
        /// Builds a simpler page for a code snippet: one HTML object fetched by location.s3Key,
        /// with no CSS, no shared scripts and no user data. location must be set, or the first line
        /// throws.
        /// </summary>
        public async Task<string> GetCodeHTML()
        {
            var html = await awsObject.GetObjectFromS3Async(location.s3Key);

            // Same height reporting as GetHTML: 500 ms on iOS and 2000 ms elsewhere, then 500 ms
            // after each click.
            string getContentHeightSnippet = DeviceInfo.Platform == DevicePlatform.iOS ? $@"
                  setTimeout(function () {{
                        var container = document.getElementById(""container"");
                        invokeCSharpAction(container.clientHeight);
                  }}, 500);
                " : $@"
                  setTimeout(function () {{
                        var container = document.getElementById(""container"");
                        invokeCSharpAction(container.clientHeight);
                  }}, 2000);
                ";


            string htmlSnippet = $@"
                    <html lang = ""en"">
                        <head>
                            <meta charset = ""UTF-8"">
                            <meta name = ""viewport"" content = ""width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no"">
                            <title>Document</title>
                        </head>
                        <body onclick=""getContentHeight()"">
                            <div id=""container"">
                                {html}
                            </div>
                        <script type=""text/javascript"">
                            {getContentHeightSnippet}
                            " +
            @"
            function getContentHeight(){
                setTimeout(function () {
                    var container = document.getElementById(""container"");
                    invokeCSharpAction(container.clientHeight);
                }, 500);
            }

        " +
            $@"
                        </script>
                        </body>
                    </html>";

            // Written to its own codeSnippet.html, so it leaves activity.html alone but replaces
            // the previous code page.
            string path = Path.Combine(FileSystem.AppDataDirectory, "codeSnippet.html");
            System.IO.File.WriteAllText(path, htmlSnippet);
            return path;
        }
    }
}
