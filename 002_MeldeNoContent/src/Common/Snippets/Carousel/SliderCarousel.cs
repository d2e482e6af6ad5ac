/*
 * Builds a cyclical PanCardView carousel from a snippet's slider items, with a different card
 * layout for each item type. CreateSlider defines two card templates: a quote card with an
 * optional author line, and an image card loaded from the item's FilePath. It passes both to
 * SliderDataTemplateSelector, which picks a template for each SliderItem from its type string. The
 * carousel also hosts an indicator strip that marks the current card.
 */
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Models;
using LabelHtml.Forms.Plugin.Abstractions;
using PanCardView;
using PanCardView.Controls;
using Xamarin.Forms;

namespace MeldeNo.Content.Common.Snippets.Carousel
{
    public class SliderCarousel
    {
        public PanCardView.CarouselView CreateSlider(Snippet snippet)
        {
            // Quote card: the quote body is stacked above a right-aligned author line, and both
            // are bound to the SliderItem shown.
            var quoteSlide = new DataTemplate(() =>
            {
                var tmpLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                };

                // HtmlLabel renders the quote's markup. Its -10 bottom margin pulls the author
                // line closer to the quote.
                var tmpQuote = new HtmlLabel()
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    FontSize= 15,
                    Margin = new Thickness(0, 0, 0, -10),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.Transparent,
                };
                tmpQuote.SetBinding(Label.TextProperty, "quote");

                // The right margin is 15 on iOS and 5 on other platforms.
                var tmpAuthor = new Label()
                {
                    FontSize = 15,
                    TextColor = Color.Black,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.End,
                    Margin = new Thickness(0,0, Device.RuntimePlatform=="iOS"?15:5,0)
                };
                // The "-{0}" string format puts a dash before the author, so "Ann" shows as
                // "-Ann".
                tmpAuthor.SetBinding(Label.TextProperty, "author", BindingMode.Default, null, "-{0}");

                tmpLayout.Children.Add(tmpQuote);
                tmpLayout.Children.Add(tmpAuthor);
                // The author line shows only for an item that has an author.
                tmpLayout.BindingContextChanged += (s, e) => tmpAuthor.IsVisible = !string.IsNullOrEmpty((tmpLayout.BindingContext as SliderItem)?.author);

                return tmpLayout;
            });

            // Image card: the loader's source is bound to the item's FilePath, and the view keeps
            // 15 units clear below the image.
            var imageSlide = new DataTemplate(() =>
            {
                var imageView = new SliderImageLoaderView()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 0, 0, 15)

                };
                imageView.SetBinding(ImageLoaderView.ImageLoaderSourceProperty, "FilePath");

                return imageView;

            });


            // Reads snippet.slider.sliderItems directly, so snippet and slider must not be null.
            // IsCyclical lets the last card wrap around to the first. SlideShowDuration is 20000
            // ms.
            var carousel = new PanCardView.CarouselView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemsSource = snippet.slider.sliderItems,
                ItemTemplate = new SliderDataTemplateSelector
                {
                    QuoteTemplate = quoteSlide,
                    ImageTemplate = imageSlide,

                },
                IsCyclical = true,
                SlideShowDuration = 20000,

                HeightRequest = 250,
            };

            // The selected indicator is filled with #325265. Unselected indicators are transparent
            // with a border in the same colour.
            var indicators = new IndicatorsControl
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                SelectedIndicatorStyle = new Style(typeof(Frame))
                {
                    Setters = {
                                new Setter
                                {
                                    Property = VisualElement.BackgroundColorProperty,
                                    Value = Color.FromHex("#325265")
                                }
                            }
                },
                UnselectedIndicatorStyle = new Style(typeof(Frame))
                {
                    Setters = {
                                new Setter
                                {
                                    Property = VisualElement.BackgroundColorProperty,
                                    Value = Color.Transparent
                                },
                                new Setter
                                {
                                    Property = Frame.BorderColorProperty,
                                    Value = Color.FromHex("#325265")
                                }
                            }
                }
            };
            // Adding the indicators to the carousel's Children puts them inside the carousel's own
            // layout.
            carousel.Children.Add(indicators);

            return carousel;
        }
    }

    /// <summary>
    /// Chooses a card template from the exact, case-sensitive value of SliderItem.type.
    /// </summary>
    public class SliderDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate QuoteTemplate { get; set; }

        public DataTemplate ImageTemplate { get; set; }

        /// <summary>
        /// CreateSlider never assigns this, so it stays null for carousels built there.
        /// </summary>
        public DataTemplate VideoTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // This is a direct cast, so an item that is not a SliderItem throws. A null item
            // throws when its type is read.
            var tmpItem = (SliderItem)item;

            switch (tmpItem.type)
            {
                case "QUOTE":
                    return QuoteTemplate;
                case "IMAGE":
                    return ImageTemplate;
                case "VIDEO":
                    return VideoTemplate;
            }

            // Any other type value, including null, gets no template.
            return null;


        }
    }
}
