/*
 * Deserialisation shapes for content groups and pages. ContentGroupsDTO wraps a list of
 * SearchContentGroup, each carrying its pages, completion and lock flags, and actions; an Action
 * names a target snippet or page and holds Conditions that refer to question answers.
 * SearchContentPage forms a page tree through children, with parentId pointing back up and Status
 * recording the selected and viewed flags.
 */
using System;
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class SelectedRadioResponse
    {
        public int id { get; set; }
        public int questionResponseSetId { get; set; }
    }

    /// <summary>
    /// Each answer kind has its own field; the nullable ints stay null when the payload omits them,
    /// while id and contentSnippetQuestionId fall back to 0.
    /// </summary>
    public class Condition
    {
        public int id { get; set; }
        public string __typename { get; set; }
        public int contentSnippetQuestionId { get; set; }
        public string text { get; set; }
        public SelectedRadioResponse selectedRadioResponse { get; set; }
        public int? numberSelected { get; set; }
        public string selectedDate { get; set; }
        public int? value { get; set; }
        public int? questionResponseDropDownListId { get; set; }
        public int? questionResponseCheckboxId { get; set; }
    }

    public class TargetPage
    {
        public int id { get; set; }
        public string identifier { get; set; }
        public int contentGroupId { get; set; }
    }

    /// <summary>
    /// Inside this namespace Action refers to this class, not System.Action, because types in the
    /// enclosing namespace are found before those brought in by using directives.
    /// </summary>
    public class Action
    {
        public int id { get; set; }
        public string __typename { get; set; }
        public int targetSnippetId { get; set; }
        public List<Condition> conditions { get; set; }
        public TargetPage targetPage { get; set; }
    }

    public class SearchContentGroup
    {
        public int id { get; set; }
        public string url { get; set; }
        public string title { get; set; }
        public string type { get; set; }
        public string description { get; set; }
        public string status { get; set; }
        public int sort { get; set; }
        public List<Action> actions { get; set; }
        public bool completed { get; set; }
        public bool locked { get; set; }
        public List<ContentPage> contentPages { get; set; }
    }

    public class ContentGroup
    {
        public List<SearchContentGroup> searchContentGroups { get; set; }
    }

    public class ContentGroupsDTO
    {
        public ContentGroup contentGroup { get; set; }
    }

    public class SearchContentPage
    {
        public int id { get; set; }
        public string title { get; set; }
        public string url { get; set; }
        public Status pageStatus { get; set; }
        public int sort { get; set; }
        public int? parentId { get; set; }
        public int index { get; set; }
        public List<SearchContentPage> children { get; set; }
    }

    public class Status
    {
        public bool selected { get; set; }
        public bool viewed { get; set; }
    }

    public class ContentPagesDTO
    {
        public ContentPage contentPage { get; set; }
    }

}
