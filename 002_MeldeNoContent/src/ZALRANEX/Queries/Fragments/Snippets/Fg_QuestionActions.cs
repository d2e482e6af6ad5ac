/*
 * Returns a bare actions selection, with no fragment or operation wrapper, meant to be pasted
 * inside the selection set of an object that has an actions field. Every action yields id and
 * __typename, and the inline fragments add the fields of each action kind, such as a target
 * snippet or a target page.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets
{
    /// <summary>
    /// Has no state; the same text comes back on every call, so one instance can be reused.
    /// </summary>
    class Fg_QuestionActions
    {
        /// <summary>
        /// Hide and show actions both carry targetSnippetId plus their conditions, and every
        /// conditions list spreads all seven condition fragments, which keeps each of those
        /// definitions used once the two texts are joined.
        /// </summary>
        public override string ToString()
        {
            // The condition spreads such as textfragmet are defined in Fg_QuestionConditions, so
            // both texts must go into one document. QuestionActionSkipToSnippetType appears twice;
            // GraphQL merges the two, so it yields targetSnippetId plus conditions. Skip-to-page
            // actions return the target page's id, identifier and group.
            return @"
            actions {
            id
            __typename
            ... on QuestionActionHideType {
                targetSnippetId
                conditions {
                id
                __typename
                ...textfragmet
                ...radiofragmet
                ...numberfragmet
                ...datefragmet
                ...checkboxfragmet
                ...dropdownfragmet
                ...sliderfragmet
                }
            }
            ... on QuestionActionShowType {
                targetSnippetId
                conditions {
                id
                __typename
                ...textfragmet
                ...radiofragmet
                ...numberfragmet
                ...datefragmet
                ...checkboxfragmet
                ...dropdownfragmet
                ...sliderfragmet
                }
            }
            ... on QuestionActionSkipToSnippetType {
                targetSnippetId
            }
            ... on QuestionActionSkipToPageType {
                targetPage {
                id
                identifier
                contentGroupId
                }
                conditions {
                id
                __typename
                ...textfragmet
                ...radiofragmet
                ...numberfragmet
                ...datefragmet
                ...checkboxfragmet
                ...dropdownfragmet
                ...sliderfragmet
                }
            }
            ... on QuestionActionSkipToSnippetType {
                targetSnippetId
                conditions {
                id
                __typename
                ...textfragmet
                ...radiofragmet
                ...numberfragmet
                ...datefragmet
                ...checkboxfragmet
                ...dropdownfragmet
                ...sliderfragmet
                }
            }
            }
            ";
        }
    }
}
