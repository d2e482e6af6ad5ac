/*
 * Defines nine string constants that name the kinds of question input, from single- and multi-line
 * text to slider, match and calendar.
 */
namespace MeldeNo.Content.Common
{
    public class QuestionTypeConst
    {
        public const string SINGLE_TEXT = "SingleText";
        public const string MULTI_TEXT = "MultiText";
        public const string RADIO = "Radio";
        public const string CHECKBOX = "Checkbox";
        /// <summary>
        /// The stored value is "DropDownList", which differs from the field name.
        /// </summary>
        public const string DROPDOWN = "DropDownList";
        public const string NUMBER = "Number";
        public const string SLIDER = "Slider";
        public const string MATCH = "Match";
        public const string CALENDAR = "Calendar";
    }
}
