using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Mutations
{
    /// <summary>
    /// Builds a GraphQL mutation that saves a free-text answer of several lines.
    /// </summary>
    public class Mutation_AnswerMultilineText
    {
        private readonly string text;
        private readonly int contentSnippetQuestionId;
        private readonly int contentPageId;
        private readonly int userFlowStepTrackId;


        public Mutation_AnswerMultilineText(string text, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId)
        {
            this.text = text;
            this.contentSnippetQuestionId = contentSnippetQuestionId;
            this.contentPageId = contentPageId;
            this.userFlowStepTrackId = userFlowStepTrackId;
        }

        public string Query
        {
            get => $@"
              mutation {{
                questionAnswer {{
                  setAnswer(
                    answerMultilineText: {{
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
            set => Query = value;
        }
        public override string ToString()
        {
            return Query;
        }
    }
}
