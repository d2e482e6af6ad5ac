/*
 * A question item that carries its own data fields and also builds its own Xamarin.Forms view. The
 * constructor creates a QuestionSnippetProcessors bound to this instance. GetElement chooses a
 * processor method by configuration.__typename and passes the snippet to it again. Type names with
 * no matching case get a placeholder panel that names the unsupported type.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using MeldeNo.Content.ZALRANEX.Models;
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class QuestionSnippet
    {
        /// <summary>
        /// Created once per snippet in the constructor and shared by every GetElement branch.
        /// </summary>
        private readonly QuestionSnippetProcessors _snippetProcessor;

        public int id { get; set; }
        public int sort { get; set; }
        public bool visible { get; set; }
        public string __typename { get; set; }
        public Configuration configuration { get; set; }
        public bool mandatory { get; set; }
        public string question { get; set; }
        public Answers answers { get; set; }
        public string text { get; set; }
        public string assetId { get; set; }
        public Asset asset { get; set; }
        public string backgroundColor { get; set; }
        public string borderColor { get; set; }
        public string linkColor { get; set; }
        public string listIconColor { get; set; }

        public QuestionSnippet()
        {
            _snippetProcessor = new QuestionSnippetProcessors(this);
        }

        /// <summary>
        /// configuration must be set before this is called, because its __typename is read first.
        /// The match is exact and case-sensitive, so "radio", for example, falls through to the
        /// placeholder.
        /// </summary>
        public async Task<View> GetElement(bool minHeight = false)
        {
            switch (configuration.__typename)
            {
                case ("SingleText"):
                    return _snippetProcessor.CreateSingleText(this);
                case ("MultiText"):
                    return _snippetProcessor.CreateMultiText(this);

                case ("Radio"):
                    return _snippetProcessor.CreateRadio(this);

                case ("Checkbox"):
                    return _snippetProcessor.CreateCheckBox(this);

                // Fallback for any other type name, null included. It returns an accent-coloured
                // panel with centred white text such as "Slider is not implemented"; a null name
                // gives " is not implemented".
                default:

                    return new StackLayout()
                    {
                        Margin = 20,
                        BackgroundColor = Color.Accent,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Children = {
                            new Label()
                            {
                                Text = configuration.__typename + " is not implemented",
                                TextColor = Color.White,
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Center
                            }
                        }
                    };
            }
        }
    }
}
