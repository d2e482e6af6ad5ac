/*
 * Builds the Xamarin.Forms views for single questionnaire questions and reports edits back through
 * MessagingCenter. Each public Create method takes a QuestionSnippet and stacks an HTML question
 * label above an input: a bordered one-line entry, a bordered multi-line editor, a radio group or
 * a list of checkboxes. Each input is preset from the snippet's stored answers. Its event handlers
 * publish an AnswerPayload under the message "Answer" only when the user's choice differs from
 * that stored state. Sending is the only output, so whatever subscribes to "Answer" decides what
 * happens with the new value.
 */
using MeldeNo.Content.Common;
using MeldeNo.Content.ZALRANEX.DTOs;
using LabelHtml.Forms.Plugin.Abstractions;
using Newtonsoft.Json.Linq;
using Syncfusion.XForms.Buttons;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace MeldeNo.Content.ZALRANEX.Models.ModelsProcessors
{
    /// <summary>
    /// Turns a QuestionSnippet into a ready-to-add view, choosing the input type by which Create
    /// method the caller invokes.
    /// </summary>
    public class QuestionSnippetProcessors
    {
        private readonly QuestionSnippet _snippet;

        public QuestionSnippetProcessors(QuestionSnippet snippet) {
            _snippet = snippet;
        }

        /// <summary>
        /// Builds a one-line text question whose entry starts with the stored answer text, or empty
        /// when there are no answers.
        /// </summary>
        public StackLayout CreateSingleText(QuestionSnippet snippet)
        {
            var questionLabel = GetQuestionLabel(snippet);

            var contentEntry = new ImageEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Text = snippet.answers?.text,
                FontFamily = "Roboto",
                TextColor = Color.Black,
                FontSize = 15,
                BackgroundColor = Color.Transparent,
            };

            // Reports the answer on focus loss rather than per keystroke, so one edit produces at
            // most one message.
            contentEntry.Unfocused += (sender, e) =>
            {
                var field = sender as ImageEntry;

                // Skips sending when the text still equals the stored answer, e.g. stored "abc"
                // and the user leaves "abc" unchanged.
                if (field.Text == snippet?.answers?.text) return;

                var payload = new AnswerPayload
                {
                    QuestionSnippet = snippet,
                    Text = field.Text  
                };

                // Subscribers must listen with QuestionSnippetProcessors as the sender type and
                // "Answer" as the message to receive this payload.
                MessagingCenter.Send(this, "Answer", payload);
            };

            var container = GetContentWithBorder(contentEntry);

            var stack = CreateStackLayout();

            stack.Children.Add(questionLabel);
            stack.Children.Add(container);

            return stack;
        }

        /// <summary>
        /// Same flow as CreateSingleText, but with a 75-unit-high Editor and a placeholder for
        /// longer free-text answers.
        /// </summary>
        public StackLayout CreateMultiText(QuestionSnippet snippet)
        {
            var questionLabel = GetQuestionLabel(snippet);

            var contentEntry = new Editor
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Text = snippet.answers?.text,
                FontFamily = "Roboto",
                FontSize = 15,
                Placeholder = "Type your answer here...",
                PlaceholderColor = Color.LightGray,
                HeightRequest = 75,
                TextColor = Color.Black,
                BackgroundColor = Color.Transparent,
            };

            contentEntry.Unfocused += (sender, e) =>
            {
                var field = sender as Editor;

                // Same unchanged-text check as the single-line entry, so only a changed text is
                // sent.
                if (field.Text == snippet?.answers?.text) return;

                var payload = new AnswerPayload
                {
                    QuestionSnippet = snippet,
                    Text = field.Text
                };

                MessagingCenter.Send(this, "Answer", payload);
            };

            var container = GetContentWithBorder(contentEntry);

            var stack = CreateStackLayout();
            stack.Children.Add(questionLabel);
            stack.Children.Add(container);

            return stack;
        }

        /// <summary>
        /// Builds one radio button per available response, checking the one whose id matches the
        /// stored radio answer.
        /// </summary>
        public View CreateRadio(QuestionSnippet snippet)
        {
            // One key per call groups this question's buttons, so checking one unchecks the others
            // without affecting other questions.
            var radioKey = new SfRadioGroupKey();

            var stack = CreateStackLayout();

            stack.Children.Add(GetQuestionLabel(snippet));

            snippet.configuration.responseSet.availableResponses.ForEach(response =>
            {
                var isChecked = snippet.answers?.questionResponseRadioId == response.id;

                var radio = new SfRadioButton
                {
                    GroupKey = radioKey,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = Color.Black,
                    FontSize = Device.RuntimePlatform == "iOS" ? 15 : 14,
                    FontFamily = "Roboto",
                    CheckedColor = Color.FromHex("#4ABCCC"),
                    IsChecked = isChecked,
                    Text = response.label,
                    LineBreakMode = Syncfusion.XForms.Buttons.LineBreakMode.WordWrap
                };
            
                // StateChanged fires for both the newly checked and the newly unchecked button, so
                // the checks below keep only one message per selection.
                radio.StateChanged += (sender, e) =>
                {
                    // Ignores the event when this response is already the stored answer, which
                    // includes the initial preset selection.
                    if (snippet.answers?.questionResponseRadioId == response.id)
                        return;

                    // Drops the unchecked side of a switch. Only an explicit false returns here; a
                    // null state still sends.
                    if (e.IsChecked.HasValue && !e.IsChecked.Value) return;

                    var payload = new AnswerPayload
                    {
                        QuestionSnippet = snippet,
                        Number = response.id
                    };

                    MessagingCenter.Send(this, "Answer", payload);
                };

                stack.Children.Add(radio);
            });

            return stack;
        }

        /// <summary>
        /// Builds one checkbox per available response and sends the whole current selection list,
        /// not just the toggled item, on every change.
        /// </summary>
        public View CreateCheckBox(QuestionSnippet snippet)
        {
            var stack = CreateStackLayout();

            stack.Children.Add(GetQuestionLabel(snippet));

            var availableResponses = snippet.configuration.responseSet.availableResponses;
            // This local is captured by every checkbox handler below, so all checkboxes of the
            // question read and change the same list.
            var selectedAnswers = snippet.answers?.selectedAnswers;

            availableResponses.ForEach(response =>
            {
                // A response starts checked when any stored selection carries its id; with no
                // stored selections every box starts unchecked.
                var isChecked = selectedAnswers != null ? selectedAnswers.Any(a => a?.questionResponseCheckboxId == response.id) : false;

                var checkBox = new SfCheckBox
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,

                    CheckedColor = Color.FromHex("#4ABCCC"),
                    BackgroundColor = Color.Transparent,
                    IsChecked = isChecked,
                    Text = response.label,
                    FontSize = Device.RuntimePlatform == "iOS" ? 15 : 14,
                    LineBreakMode = Syncfusion.XForms.Buttons.LineBreakMode.WordWrap
                };

                checkBox.StateChanged += (sender, e) =>
                {
                    try
                    {

                        // An indeterminate (null) state leaves the list untouched and sends
                        // nothing.
                        if (!e.IsChecked.HasValue) return;

                        // Creates the list lazily on the first toggle; because the local is
                        // shared, later toggles of other boxes reuse this list.
                        if (selectedAnswers == null)
                        {
                            selectedAnswers = new System.Collections.Generic.List<SelectedAnswer>();
                        }

                        if (e.IsChecked.HasValue && e.IsChecked.Value)
                        {
                            selectedAnswers.Add(new SelectedAnswer
                            {
                                questionResponseCheckboxId = response.id
                            });
                        }
                        else 
                        {
                            // Removes the first entry with this response id, so a duplicate id
                            // would need one uncheck per copy.
                            selectedAnswers.Remove(selectedAnswers.FirstOrDefault(a => a.questionResponseCheckboxId == response.id));
                        }

                        // Sends the shared list itself, so a receiver sees later toggles applied
                        // to the same object.
                        var payload = new AnswerPayload
                        {
                            QuestionSnippet = snippet,
                            CheckBoxAnswers = selectedAnswers
                            

                        };

                        MessagingCenter.Send(this, "Answer", payload);
                    }
                    catch (Exception)
                    {
                    }
                    
                };

                stack.Children.Add(checkBox);

            });

            return stack;
        }

        /// <summary>
        /// Plain label with a negative left margin of 15 that pulls the text toward a control
        /// placed to its left.
        /// </summary>
        private static Label CreateLabelForRadioCheckbox(string label)
        {
            return new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Text = label,
                FontFamily = "Roboto",
                FontSize = 15,
                TextColor = Color.Black,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(-15, 0, 0, 0)
            };
        }

        /// <summary>
        /// Horizontal stack with zero margin and padding that sizes to its content at the start of
        /// its parent.
        /// </summary>
        private static StackLayout CreateHorizontalStack()
        {
            return new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal
            };
        }

        /// <summary>
        /// Wraps an input in a light-gray, 1-unit border with rounded corners and 2 units of inner
        /// padding.
        /// </summary>
        private static PancakeView GetContentWithBorder(View content)
        {
            return new PancakeView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 3,
                BorderThickness = 1,
                BorderColor = Color.LightGray,
                Padding = new Thickness(2),
                Content = content,
            };
        }

        /// <summary>
        /// Renders the question text as HTML so markup in it is kept; a null question yields an
        /// empty div.
        /// </summary>
        private static HtmlLabel GetQuestionLabel(QuestionSnippet snippet)
        {
            var fontSize = Device.RuntimePlatform == "iOS" ? 14 : 14;
            var normalized = $"<div style=\"font-size: {fontSize}; text-align: left; font-family: Roboto;\">{snippet.question ?? ""}</div>";

            return new HtmlLabel
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Text = normalized ,
                HorizontalTextAlignment = TextAlignment.Start,
                FontFamily = "Roboto",
                FontSize = fontSize,
                AndroidLegacyMode = true,
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
            };
        }

        /// <summary>
        /// Vertical by default; pass true for a horizontal stack that still fills and expands in
        /// both directions.
        /// </summary>
        public static StackLayout CreateStackLayout(bool horizontal = false)
        {
            var stack = new StackLayout
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            if (horizontal)
            {
                stack.Orientation = StackOrientation.Horizontal;
            }

            return stack;
        }
    }
}
