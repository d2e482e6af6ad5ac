/*
 * Builds a rounded header panel for one event inside an expander: it is coloured from the event's
 * hex values, shows the bold white title, and ends with an arrow image that changes with the
 * expander's IsExpanded state through two data triggers. When the event has an asset, a circular
 * icon loaded from a presigned storage URL is placed before the title, and the row is made taller.
 */
using System;

using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;

using MeldeNo.Content.AWS;
using MeldeNo.Content.ZALRANEX.DTOs;

using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;

namespace MeldeNo.ViewRenderers
{
    public static class ViewRendererHelper
    {
        /// <summary>
        /// Each call builds a new view tree; nothing is cached or shared between headers, and the
        /// expander is used only as the binding source for the arrow triggers.
        /// </summary>
        public static PancakeView CreateExpanderHeader(ContentEvent @event, Expander expander)
        {
            var fontSize = 15;
            var header = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(8),
                CornerRadius = 3
            };
            // The background and border colours are set only when the strings are non-empty, so an
            // event without them keeps the panel's default colours.
            if (!string.IsNullOrEmpty(@event.backgroundColor))
            {
                header.BackgroundColor = Color.FromHex(@event.backgroundColor);
            }

            if (!string.IsNullOrEmpty(@event.borderColor))
            {
                header.BorderColor = Color.FromHex(@event.borderColor);
            }

            var label = new Label
            {
                Text = @event.eventTitle,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Roboto-bold",
                TextColor = Color.White,
                FontSize = fontSize,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = Color.Transparent
            };

            var imgIcon = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.AspectFill,
                CacheType = FFImageLoading.Cache.CacheType.None,
                BackgroundColor = Color.Transparent
            };

            // The circle crop with a white border applies to whatever image later loads into the
            // icon.
            imgIcon.Transformations.Add(new CircleTransformation {BorderSize = 70, BorderHexColor = "#FFFF"});

            var imgIconDrop = new Image
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                Source = "icon_show.png",
            };
            
            // Both triggers watch the same IsExpanded binding: true switches the arrow to
            // icon_hide.png and false switches it to icon_show.png, so the arrow matches the
            // expander whichever state it starts in.
            var hideTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding {Source = expander, Path = "IsExpanded"},
                Value = true
            };

            var showTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding {Source = expander, Path = "IsExpanded"},
                Value = false
            };
            var hideSetter = new Setter {Property = Image.SourceProperty, Value = "icon_hide.png"};
            var showSetter = new Setter {Property = Image.SourceProperty, Value = "icon_show.png"};
            hideTrigger.Setters.Add(hideSetter);
            showTrigger.Setters.Add(showSetter);

            imgIconDrop.Triggers.Add(hideTrigger);
            imgIconDrop.Triggers.Add(showTrigger);

            // Any failure while building the presigned URL or parsing it as a Uri is swallowed, so
            // the icon is left without a source but is still added to the row below.
            try
            {
                if (@event.asset != null)
                {
                    var awsObject = new AWSObject();
                    var preSignedUrl = awsObject.GetPreSignedURL(@event.asset.fileName, @event.asset.s3Key);
                    imgIcon.Source = ImageSource.FromUri(new Uri(preSignedUrl));
                }
            }
            catch (Exception)
            {
            }

            var content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Orientation = StackOrientation.Horizontal,
                HeightRequest = fontSize + 5
            };

            if (@event.asset != null)
            {
                content.HeightRequest = fontSize * 2 + 8;
                content.Children.Add(imgIcon);
                imgIconDrop.Scale = 0.8;
            }

            // The order children are added sets their left-to-right order: the optional icon, then
            // the title, then the arrow.
            content.Children.Add(label);
            content.Children.Add(imgIconDrop);

            header.Content = content;

            return header;
        }
    }
}
