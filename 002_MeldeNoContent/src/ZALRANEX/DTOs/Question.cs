/*
 * Deserialisation shapes for question settings and answers. Configuration gathers limits for
 * several question kinds in one type: text length and regex, a response set, a date range, a
 * checkbox limit, or a numeric range with step and ticks. Answers holds an answer in whichever
 * field fits its kind, with SelectedAnswer listing checked checkbox ids.
 */
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{

    public class Configuration
    {
        public string singleText { get; set; }

        public int id { get; set; }

        public string __typename { get; set; }
        public string description { get; set; }

        /// <summary>
        /// Length limits arrive as strings and must be parsed before any numeric comparison.
        /// </summary>
        public string maxLength { get; set; }

        public string minLength { get; set; }

        public string regex { get; set; }

        public int? responseSetID { get; set; }

        public ResponseSet responseSet { get; set; }

        public System.DateTime? maxDate { get; set; }

        public System.DateTime? minDate { get; set; }

        public System.DateTime? defaultDate { get; set; }

        public int? maxCheckedResponse { get; set; }

        public int? defaultValue { get; set; }

        public int? maxValue { get; set; }

        public int? minValue { get; set; }

        public int? step { get; set; }

        public List<Tick> ticks { get; set; }
    }

    public class Answers
    {
        public string text { get; set; }
        public string __typename { get; set; }
        public int? questionResponseRadioId { get; set; }
        public List<SelectedAnswer> selectedAnswers { get; set; }
        public int? numberAnswered { get; set; }
        public string dateAnswered { get; set; }
        public int? value { get; set; }
    }

    public class SelectedAnswer
    {
        public long questionResponseCheckboxId { get; set; }
        public string typename { get; set; }
    }
}
