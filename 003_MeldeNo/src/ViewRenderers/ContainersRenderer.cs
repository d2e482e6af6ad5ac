/*
 * Builds Xamarin.Forms view trees from sorted content sections and appends each finished view,
 * wrapped in a ViewItem, to a list the caller passes in. PopulateWith walks sections in sort
 * order. Layout id 1 gives one bordered view per container, while any other id lays the containers
 * side by side in a horizontal stack, with column widths from GetContainerWidth applied to
 * GetDeviceWidth. Snippets load through CreateContainer, which places a wrapper first and fills it
 * when the element arrives. Any section, container or snippet whose contentEvent type is not
 * "NONE" is wrapped in a collapsible ShowHideView by CreateShowHide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeNo.Content.AWS;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Models;
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using MeldeNo.Components;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Markup;
using Xamarin.Forms.PancakeView;

namespace MeldeNo.ViewRenderers
{
    public class ContainersRenderer
    {
        private readonly SnippetProcessor SnippetProcessor;
        /// <summary>
        /// The caller owns this list. PopulateWith only appends to it and never clears it, so a
        /// second call adds further items whose ids start again at zero.
        /// </summary>
        private List<ViewItem> ViewItems { get; }
        /// <summary>
        /// Captured once, when the type initializes. GetDeviceWidth reads this copy, so it keeps
        /// the metrics of that moment unless the field is reassigned.
        /// </summary>
        public static DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

        public ContainersRenderer(List<ViewItem> viewItems)
        {
            ViewItems = viewItems;
            SnippetProcessor = new SnippetProcessor();
        }

        /// <summary>
        /// An exception anywhere stops the remaining sections and is swallowed, and items added
        /// before it stay in the list. A null contents list makes OrderBy throw, so nothing is
        /// added.
        /// </summary>
        public void PopulateWith(List<SearchContentSection> contents)
        {
            try
            {
                // Shared by both branches and raised once per ViewItem added, so ids run 0, 1, 2
                // across the whole call.
                int id = 0;
                contents.OrderBy(c => c.sort).ToList().ForEach((section) =>
                {
                    var sectionViewOuter = CreateSectionContainerViewWithStyle(section);
                    var containers = section.sectionContainers.OrderBy(c => c.sort).ToList();

                    // Any value other than 1 takes the multi-column path, including ids
                    // GetContainerWidth does not know, which then give full-width columns.
                    if (section?.contentLayoutId != 1)
                    {
                        // No colors are passed, so this border gets the default white background
                        // and a transparent border.
                        var borderView = CreateBorderView().CenterExpandVertical();
                        var middleStack = CreateViewsWithMultipleColumns(section, containers).Padding(0);

                        borderView.Content = middleStack;
                        sectionViewOuter.Content = borderView;

                        // A null contentEvent or the type "NONE" shows the section directly,
                        // without a collapsible header.
                        if (section.contentEvent != null && section.contentEvent.eventType != "NONE")
                        {
                            var showHide = CreateShowHide(section.contentEvent, sectionViewOuter);
                            ViewItems.Add(new ViewItem
                            {
                                Id = id++,
                                Type = section.__typename,
                                Section = showHide
                            });
                        }
                        else
                        {
                            ViewItems.Add(new ViewItem
                            {
                                Id = id++,
                                Type = section.__typename,
                                Section = sectionViewOuter
                            });
                        }
                    }
                    else
                    {
                        // Every container becomes its own ViewItem, all carrying the section's
                        // __typename. A section with three containers therefore yields three items
                        // with consecutive ids.
                        containers.ForEach((container) =>
                        {
                            // Each container gets its own section view.
                            sectionViewOuter = CreateSectionContainerViewWithStyle(section);
                            var containerBorderView = CreateBorderView(container.backgroundColor, container.borderColor);
                            // Overrides the 1.5 thickness set by CreateBorderView: 4 on iOS and
                            // 1.4 elsewhere.
                            containerBorderView.BorderThickness = DeviceInfo.Platform == DevicePlatform.iOS ? 4 : 1.4f;
                            var snippetStack = CreateContainerStackLayout();

                            // List.ForEach does not await an async lambda, so each CreateContainer
                            // is started and the loop moves on. The stack is attached below before
                            // the elements arrive. Order still holds because CreateContainer adds
                            // its wrapper before its first await.
                            container.snippets.OrderBy(c => c.sort).ToList().ForEach(async (snippet) =>
                            {
                                // If any snippet in the container has id 202, padding and margins
                                // are cleared on the section, border and stack, and the section
                                // margin becomes -2 on three sides. This affects the whole
                                // container, not only that snippet.
                                if (snippet.id == 202)
                                {
                                    sectionViewOuter.Padding(0);
                                    sectionViewOuter.Margin = new Thickness(-2, -2, -2, 3);
                                    containerBorderView.Padding(0).Margin(0);
                                    snippetStack.Padding(0).Margin(0);
                                    snippetStack.Spacing = 0d;
                                }
                                await CreateContainer(snippet, snippetStack);
                            });
                            containerBorderView.Content = snippetStack;

                            // A container event wraps the border. If the section also has an
                            // event, the check below wraps the result again, so two show-hide
                            // views can nest.
                            if (container.contentEvent != null && container.contentEvent.eventType != "NONE")
                            {
                                var showHide = CreateShowHide(container.contentEvent, containerBorderView);
                                sectionViewOuter.Content = showHide;
                            }
                            else
                            {
                                sectionViewOuter.Content = containerBorderView;
                            }

                            if (section.contentEvent != null && section.contentEvent.eventType != "NONE")
                            {
                                var showHide = CreateShowHide(section.contentEvent, sectionViewOuter);
                                ViewItems.Add(new ViewItem
                                {
                                    Id = id++,
                                    Type = section.__typename,
                                    Section = showHide
                                });
                            }
                            else
                            {
                                ViewItems.Add(new ViewItem
                                {
                                    Id = id++,
                                    Type = section.__typename,
                                    Section = sectionViewOuter
                                });
                            }
                        });
                    }
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Each container becomes one column of a horizontal stack, and each column's width depends
        /// on the layout id and its index. For example, layout 3 on a width of 400 gives column 0 a
        /// width of 264 and later columns 132.
        /// </summary>
        private static StackLayout CreateViewsWithMultipleColumns(
            SearchContentSection section, List<SectionContainer> containers)
        {
            var containersStack = CreateContainerStackLayout().Padding(0).Margin(0);
            containersStack.Orientation = StackOrientation.Horizontal;
            // Raised for every container whether or not it is wrapped. GetContainerWidth only
            // tells apart column 0 and, for layout 9, column 2.
            int column = 0;

            // Read once, so every column is sized from the same width.
            double width = GetDeviceWidth();

            containers.ForEach((container) =>
            {
                var snippetStack = CreateContainerStackLayout().Padding(0).Margin(0);
                snippetStack.WidthRequest = GetContainerWidth(section.contentLayoutId, column, width);
                // Start keeps a short column at its own height instead of stretching it to the
                // tallest column.
                snippetStack.VerticalOptions = LayoutOptions.Start;
                snippetStack.Spacing = 8d;

                container.snippets.OrderBy(c => c.sort).ToList().ForEach(async (snippet) =>
                {
                    await CreateContainer(snippet, snippetStack);
                });

                column++;

                if (container.contentEvent != null && container.contentEvent.eventType != "NONE")
                {
                    // The WidthRequest stays on the inner stack, so a wrapped column is sized by
                    // its content rather than by the header.
                    var showHide = CreateShowHide(container.contentEvent, snippetStack);
                    containersStack.Children.Add(showHide);
                }
                else
                {
                    containersStack.Children.Add(snippetStack);
                }
            });

            return containersStack;
        }

        /// <summary>
        /// Form snippets skip the wrapper and go through CreateFormStack. Other snippets get a
        /// border wrapper with a transparent default background. Padding is 10 (bottom 0 outside
        /// iOS) for a colored background and 2 otherwise, and only the exact lowercase string
        /// "#ffffff" counts as white.
        /// </summary>
        private static async System.Threading.Tasks.Task CreateContainer(Snippet snippet, StackLayout snippetStack)
        {
            var snippetViewOuter = CreateBorderView(snippet.backgroundColor, snippet.borderColor, false);
            if (!string.IsNullOrEmpty(snippet.backgroundColor) && (snippet.backgroundColor != "#ffffff"))
            {
                snippetViewOuter.Padding = new Thickness(10, 10, 10, DeviceInfo.Platform == DevicePlatform.iOS ? 10 : 0);
            }
            else
            {
                snippetViewOuter.Padding = new Thickness(2, 2, 2, 0);
            }

            if (snippet.__typename == "ContentSnippetFormType")
            {
                var formStack = CreateFormStack(snippet);
                snippetStack.Children.Add(formStack);
            }
            else
            {
                // Added before the element loads, so snippets keep their sort order; one that
                // fails to load is taken out again.
                snippetStack.Children.Add(snippetViewOuter);
                try
                {
                    // This may finish after the caller has moved on. Any exception here, including
                    // one from CreateShowHide, removes the wrapper again.
                    var element = await snippet.GetElement(false);

                    if (snippet.contentEvent != null && snippet.contentEvent.eventType != "NONE")
                    {
                        var showHide = CreateShowHide(snippet.contentEvent, element);
                        snippetViewOuter.Content = showHide;
                    }
                    else
                    {
                        snippetViewOuter.Content = element;
                    }
                }
                catch (Exception)
                {
                    snippetStack.Children.Remove(snippetViewOuter);
                }
            }
        }

        /// <summary>
        /// Reads only the snippets of the first page's first section's first container. A missing
        /// or empty list at any of those levels throws before anything is added to the caller's
        /// stack.
        /// </summary>
        private static StackLayout CreateFormStack(Snippet snippet)
        {
            var questionStack = CreateContainerStackLayout().Padding(0).Margin(0);

            snippet.form.contentPages[0].contentSections[0].sectionContainers[0].snippets.ForEach(async (questionSnippet) =>
            {
                var snippetViewOuter = CreateBorderView(questionSnippet.backgroundColor, questionSnippet.borderColor, false);
                // Unlike CreateContainer, any non-empty background, white included, gets the
                // 10-unit padding.
                if (!string.IsNullOrEmpty(questionSnippet.backgroundColor))
                {
                    snippetViewOuter.Padding = new Thickness(10, 10, 10, DeviceInfo.Platform == DevicePlatform.iOS ? 10 : 0);
                }
                else
                {
                    snippetViewOuter.Padding = new Thickness(2, 2, 2, 0);
                }

                // Added before the element loads, so questions keep their listed order; one that
                // fails to load is taken out again.
                questionStack.Children.Add(snippetViewOuter);
                try
                {
                    var element = await questionSnippet.GetElement(false);

                    // Tests the form snippet's event, not the question's. When the form has an
                    // event, each question gets its own show-hide carrying that same title.
                    if (snippet.contentEvent != null && snippet.contentEvent.eventType != "NONE")
                    {
                        var showHide = CreateShowHide(snippet.contentEvent, element);
                        // Swaps the show-hide into the wrapper's slot, so the question keeps its
                        // position but loses the wrapper's border and background.
                        questionStack.Children[questionStack.Children.IndexOf(snippetViewOuter)] = showHide;
                    }
                    else
                    {
                        snippetViewOuter.Content = element;
                    }
                }
                catch (Exception)
                {
                    questionStack.Children.Remove(snippetViewOuter);
                }
            });

            return questionStack;
        }

        /// <summary>
        /// Shared defaults. Callers override padding, margin, spacing, orientation or width where a
        /// layout needs it.
        /// </summary>
        private static StackLayout CreateContainerStackLayout()
        {
            var stackLayout = new StackLayout
            {
                Spacing = 3,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Padding = 0
            };

            return stackLayout;
        }

        /// <summary>
        /// An empty border color gives a transparent border. An empty background is white when
        /// hasDefaultBgColor is true and transparent otherwise, and snippet wrappers pass false.
        /// </summary>
        private static PancakeView CreateBorderView(string backgroundColor = "", string borderColor = "", bool hasDefaultBgColor = true)
        {
            var borderView = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3,
                BorderThickness = DeviceInfo.Platform == DevicePlatform.iOS ? 1.5f : 1.5f,
                BorderColor = string.IsNullOrEmpty(borderColor) ? Color.Transparent : Color.FromHex(borderColor),
                Padding = new Thickness(10),
                BackgroundColor = string.IsNullOrEmpty(backgroundColor) ? (hasDefaultBgColor ? Color.White : Color.Transparent) : Color.FromHex(backgroundColor),
            };

            return borderView;
        }

        /// <summary>
        /// Section colors are applied only when set, so an uncolored section keeps PancakeView's
        /// own defaults. The margin is 7 at the sides and 3 at top and bottom.
        /// </summary>
        private static PancakeView CreateSectionContainerViewWithStyle(SearchContentSection section)
        {
            var borderView = new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3,
                BorderThickness = 1.5f,
                Padding = new Thickness(0),
                Margin = new Thickness(7, 3, 7, 3),
            };

            if (!string.IsNullOrEmpty(section.backgroundColor))
            {
                borderView.BackgroundColor = Color.FromHex(section.backgroundColor);
            }

            if (!string.IsNullOrEmpty(section.borderColor))
            {
                borderView.BorderColor = Color.FromHex(section.borderColor);
            }

            return borderView;
        }

        /// <summary>
        /// Copies the event's title, colors, style and optional thumbnail onto a new ShowHideView
        /// whose collapsible body is the given element.
        /// </summary>
        private static ShowHideView CreateShowHide(ContentEvent cEvent, View element)
        {
            var showHideView = new ShowHideView();
            try
            {
	            showHideView.Label = cEvent?.eventTitle;
                if (element != null)
                {
	                showHideView.ShowHideSection = element;
                }
                if (cEvent?.borderColor != null) 
                    showHideView.BorderColor = Color.FromHex(cEvent?.borderColor);
                // A header color switches the title text to white for contrast; without one the
                // text is black.
                if (cEvent?.backgroundColor != null)
                {
                    showHideView.HeaderColor = Color.FromHex(cEvent?.backgroundColor);
                    showHideView.TitleTextColor = Color.White;
                }
                else
                {
                    showHideView.TitleTextColor = Color.Black;
                }
                // Styles other than these two leave both flags false.
                showHideView.IsIconOnly = cEvent?.style == "ICON_ONLY";
                showHideView.IsTextOnly = cEvent?.style == "TEXT_ONLY";
                if (cEvent.asset != null)
                {
                    AWSObject aws = new AWSObject();
                    // AWSObject turns the asset's file name and key into an address, and the
                    // thumbnail is loaded from that URI.
                    string imageUrl = aws.GetPreSignedURL(cEvent.asset.fileName, cEvent.asset.s3Key);
	                showHideView.ThumbImageSource = ImageSource.FromUri(new Uri(imageUrl));
                }
                return showHideView;
            }
            catch (Exception)
            {
                // Any failure, such as an unparsable color, a null event reaching the asset check,
                // or a string Uri rejects, returns the view with whatever was set before it.
                return showHideView;
            }
        }
        
        /// <summary>
        /// Returns a share of the width by layout id and column index. With a width of 360, layout
        /// 9 gives columns 0 and 1 a width of 90 and column 2 a width of 180, and layout 8 gives
        /// column 0 a width of 180 and later columns 90. Layout 1 and unknown ids use the full
        /// width, and columns beyond a layout's expected count get the non-first share.
        /// </summary>
        private static double GetContainerWidth(int contentLayoutId, int col, double width)
        {
            switch (contentLayoutId)
            {
                case 1:
                    return width * 1;
                case 2:
                    return col == 0 ? width * .5 : width * .5;
                case 3:
                    return col == 0 ? width * .66 : width * .33;
                case 4:
                    return col == 0 ? width * .33 : width * .66;
                case 5:
                    return col == 0 ? width * .25 : width * .75;
                case 6:
                    return col == 0 ? width * .75 : width * .25;
                case 7:
                    return width * .33;
                case 8:
                    return col == 0 ? width * .5 : width * .25;
                case 9:
                    return col == 2 ? width * .5 : width * .25;
                case 10:
                    return width * .24;
                default:
                    return width * 1;
            }
        }

        private static double GetDeviceWidth()
        {
            // Converts pixels to device-independent units and then removes 10%. For example, 1080
            // pixels at density 3 gives 360, minus 36, which is 324.
            var width = mainDisplayInfo.Width / mainDisplayInfo.Density;
            var shaveWidth = width * 0.1;

            return width - shaveWidth;
        }
    }

    /// <summary>
    /// One top-level view produced by PopulateWith. Section holds either the section view itself or
    /// the show-hide wrapping it.
    /// </summary>
    public class ViewItem
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public View Section { get; set; }
    }
}
