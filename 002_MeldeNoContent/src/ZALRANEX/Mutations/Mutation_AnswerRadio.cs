/*
 * Builds a GraphQL mutation that saves the one radio response chosen for a question on a content
 * page and asks back the answer's id.
 */
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Mutations
{
    public class Mutation_AnswerRadio
    {
        private readonly int questionResponseRadioId;
        private readonly int contentSnippetQuestionId;
        private readonly int contentPageId;
        private readonly int userFlowStepTrackId;


        /// <summary>
        /// All four parameters are int, so swapped arguments still compile. The radio response id
        /// comes first, before the question id.
        /// </summary>
        public Mutation_AnswerRadio(int questionResponseRadioId, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId)
        {
            this.contentSnippetQuestionId = contentSnippetQuestionId;
            this.questionResponseRadioId = questionResponseRadioId;
            this.contentPageId = contentPageId;
            this.userFlowStepTrackId = userFlowStepTrackId;
        }

        private string queryText;
        public string Query
        {
            // Generated on each read until a text is assigned. For example, radio 12 for question
            // 4 gives questionResponseRadioId: 12 and contentSnippetQuestionId: 4.
            get => queryText ?? $@"
              mutation {{
                questionAnswer {{
                  setAnswer(
                    answerRadio: {{
                      contentSnippetQuestionId: {contentSnippetQuestionId}
                      questionResponseRadioId: {questionResponseRadioId}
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
