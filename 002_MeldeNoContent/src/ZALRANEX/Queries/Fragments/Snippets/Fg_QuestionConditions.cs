/*
 * Defines seven named fragments, one per question condition type, each giving the
 * contentSnippetQuestionId of the question whose answer the condition tests and the value it
 * compares against. The text, radio and number fragments omit id, while the date, checkbox,
 * drop-down and slider ones select it.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets
{
    class Fg_QuestionConditions
    {
        /// <summary>
        /// The text holds only fragment definitions, so it must be joined with a document that
        /// spreads all seven, as Fg_QuestionActions does.
        /// </summary>
        public override string ToString()
        {
            return @"
            fragment textfragmet on QuestionConditionTextType {
                contentSnippetQuestionId
                text
            }
            fragment radiofragmet on QuestionConditionRadioResponseSelectedType {
                contentSnippetQuestionId
                selectedRadioResponse {
                id
                questionResponseSetId
                }
            }
            fragment numberfragmet on QuestionConditionNumberSelectedType {
                contentSnippetQuestionId
                numberSelected
            }
            fragment datefragmet on QuestionConditionDateSelectedType {
                id
                contentSnippetQuestionId
                selectedDate
            }
            fragment checkboxfragmet on QuestionConditionCheckboxSelectedType {
                id
                contentSnippetQuestionId
                questionResponseCheckboxId
            }
            fragment dropdownfragmet on QuestionConditionDropDownListItemSelectedType {
                id
                contentSnippetQuestionId
                questionResponseDropDownListId
            }
            fragment sliderfragmet on QuestionConditionSliderValueSelectedType {
                id
                contentSnippetQuestionId
                value
            }
            ";
        }
    }
}
