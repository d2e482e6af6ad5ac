/*
 * Carries one answer to a question snippet as free text, a number, or a list of selected checkbox
 * answers.
 */
using MeldeNo.Content.ZALRANEX.DTOs;
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.Models
{
    public class AnswerPayload
    {
        public QuestionSnippet QuestionSnippet { get; set; }
        public string Text { get; set; }
        public int Number { get; set; }
        public List<SelectedAnswer> CheckBoxAnswers { get; set; }
    }
}
