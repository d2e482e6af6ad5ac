/*
 * Builds a GraphQL mutation that saves a single-line text answer to a question on a content page
 * and asks back the answer's id.
 */
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Mutations
{
    public class Mutation_AnswerSinglelineText
    {
        private readonly string text;
        private readonly int contentSnippetQuestionId;
        private readonly int contentPageId;
        private readonly int userFlowStepTrackId;


        /// <summary>
        /// Parameters follow the same order as the multi-line answer mutation.
        /// </summary>
        public Mutation_AnswerSinglelineText(string text, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId)
        {
            this.text = text;
            this.contentSnippetQuestionId = contentSnippetQuestionId;
            this.contentPageId = contentPageId;
            this.userFlowStepTrackId = userFlowStepTrackId;
        }

        private string queryText;
        public string Query
        {
            // JsonConvert.ToString writes the text as a quoted, escaped literal, so say "yes"
            // becomes "say \"yes\"", and null becomes "". Nothing here trims the text or limits it
            // to one line.
            get => queryText ?? $@"
              mutation {{
                questionAnswer {{
                  setAnswer(
                    answerSinglelineText: {{
                      text: {JsonConvert.ToString(text ?? string.Empty)}
                      contentSnippetQuestionId: {contentSnippetQuestionId}
                      contentPageId: {contentPageId}
                      userFlowStepTrackId: {userFlowStepTrackId}
                    }}
                  ) {{
                    id
                  }}
                }}
              }}
            ";
            set => queryText = value;
        }
        public override string ToString()
        {
            return Query;
        }
    }
}
