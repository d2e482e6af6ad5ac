/*
 * Builds a GraphQL mutation that saves the checkbox responses chosen for a question on a content
 * page and asks back the answer's id.
 */
using MeldeNo.Content.ZALRANEX.DTOs;
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.Mutations
{
    public class Mutation_AnswerCheckbox
    {
        private readonly List<SelectedAnswer> selectedAnswers;
        private readonly int contentSnippetQuestionId;
        private readonly int contentPageId;
        private readonly int userFlowStepTrackId;


        public Mutation_AnswerCheckbox(List<SelectedAnswer> selectedAnswers, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId)
        {
            this.contentSnippetQuestionId = contentSnippetQuestionId;
            this.selectedAnswers = selectedAnswers;
            this.contentPageId = contentPageId;
            this.userFlowStepTrackId = userFlowStepTrackId;
        }

        private string queryText;
        public string Query
        {
            // The generated status is always COMPLETE. CreateData runs on each read and the
            // constructor keeps the caller's list reference, so changes made to that list before
            // Query is read appear in the text.
            get => queryText ?? $@"
              mutation {{
                questionAnswer {{
                  setAnswer(
                    answerCheckbox: {{
                      selectedAnswers: {CreateData(selectedAnswers)}
                      contentSnippetQuestionId: {contentSnippetQuestionId}
                      status: COMPLETE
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


        /// <summary>
        /// Writes {questionResponseCheckboxId: n}, for each answer, then drops the last comma. Ids
        /// 3 and 5 give [{questionResponseCheckboxId: 3},{questionResponseCheckboxId: 5}], an empty
        /// list gives [], and a null list throws.
        /// </summary>
        private string CreateData(List<SelectedAnswer> selectedAnswers)
        {
            string data = "";
            selectedAnswers.ForEach((a) =>
            {
                data += $@"{{questionResponseCheckboxId: {a.questionResponseCheckboxId}}},";
            });
            return $@"[{(data.Length > 0 ? data.Remove(data.Length - 1) : data)}]";
        }
    }
}
