// Stand-in for the session gateway ("Gelada") and the content API ("ZALRANEX") the content part
// reaches through QueryProcessor: user flow, pages, sections and snippets, answers, tracking,
// bookmarks and app user data (notes/backend-ops.md §2 and §3). A gateway token is the content
// user's identity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using static MeldeNo.Backend.Gql;

namespace MeldeNo.Backend
{
    public static class ContentApi
    {
        public static ISchema Gateway(Store store) => Build("gelada.graphql", b =>
            b.On("Query", "getTemporarySession", c =>
            {
                var token = "gelada-" + Guid.NewGuid().ToString("N");
                store.ContentTokens.Add(token);
                return token;
            }));

        public static ISchema Create(Store store) => Build("content.graphql", b =>
        {
            var marker = new Dictionary<string, object>();
            foreach (var root in new[] { "userFlow", "contentPage", "contentSection", "bookmark", "contentGroup", "asset", "userFlowStepTrack", "appUserData" })
                b.On("Query", root, c => { Token(c, store); return marker; });
            foreach (var root in new[] { "bookmark", "questionAnswer", "userFlowStepTrack", "appUserData" })
                b.On("Mutation", root, c => { Token(c, store); return marker; });

            // User flow and its steps as the token's user sees them.
            b.On("UserFlowQuery", "getUserFlow", c =>
                Items(store.Data["userFlows"]).FirstOrDefault(f => Int(f["id"]) == c.GetArgument<int>("userFlowId")) ?? throw Fail("User flow not found"));
            b.On("UserFlowStep", "userRepetition", c => StepTracks(c, store));
            b.On("UserFlowStep", "isComplete", c => StepTracks(c, store).Any(t => t.Completed != null));
            b.On("UserFlowStep", "userStatus", c =>
            {
                var tracks = StepTracks(c, store);
                return tracks.Any(t => t.Completed != null) ? "COMPLETED" : tracks.Count > 0 ? "IN_PROGRESS" : null;
            });
            b.On("UserFlowStep", "lastViewedContentPage", c =>
            {
                var trackIds = StepTracks(c, store).Select(t => t.Id).ToList();
                var last = store.PageCompletions.LastOrDefault(p => trackIds.Contains(p.UserFlowStepTrackId));
                return last == null ? null : store.Pages.GetValueOrDefault(last.ContentPageId);
            });
            b.On("UserFlowStep", "contentGroup", c => store.Groups[Int(Source(c)["contentGroupId"])]);
            b.On("ContentPage", "contentGroup", c => Source(c).TryGetValue("contentGroupId", out var id) ? store.Groups.GetValueOrDefault(Int(id)) : null);
            b.On("ContentPage", "isBookmarked", c => store.Bookmarks.Any(m => m.Token == c.Authorization() && m.ContentPageId == Int(Source(c)["id"])));

            // Groups, pages and sections.
            b.On("ContentGroupQuery", "searchContentGroups", c =>
            {
                var status = Strings(c.GetArgument<object>("status"));
                var type = c.GetArgument<string>("type");
                return store.Groups.Values.Where(g => (status == null || status.Contains(g["status"])) && (type == null || Equals(g["type"], type)))
                    .OrderBy(g => Int(g["sort"])).ToList();
            });
            b.On("ContentPageQuery", "searchContentPages", c =>
            {
                var group = store.Groups.GetValueOrDefault(c.GetArgument<int>("contentGroupId")) ?? throw Fail("Content group not found");
                var status = Strings(c.GetArgument<object>("status"));
                return Items(group["contentPages"]).Where(p => status == null || status.Contains(p["status"])).OrderBy(p => Int(p["sort"])).ToList();
            });
            b.On("ContentSectionQuery", "searchContentSections", c =>
            {
                var page = store.Pages.GetValueOrDefault(c.GetArgument<int>("contentPageId")) ?? throw Fail("Content page not found");
                var status = Strings(c.GetArgument<object>("status"));
                return Items(page.GetValueOrDefault("contentSections")).Where(s => status == null || status.Contains(s["status"])).ToList();
            });
            b.On("ContentSectionQuery", "getContentSection", c =>
                store.Pages.Values.SelectMany(p => Items(p.GetValueOrDefault("contentSections"))).FirstOrDefault(s => Int(s["id"]) == c.GetArgument<int>("contentSectionId")));
            b.On("AssetQuery", "getAsset", c => store.Assets.GetValueOrDefault(Convert.ToString(c.GetArgument<object>("assetId"))));

            // Answers: one per user, question, page and track. A page opened under a newer track
            // shows the latest answer given on that page.
            b.On("ContentSnippetQuestionType", "answers", c =>
            {
                var question = Int(Source(c)["id"]);
                var page = c.GetArgument<int>("contentPageId");
                var track = c.GetArgument<int>("userFlowStepTrackId");
                var given = store.Answers.Where(a => a.Token == c.Authorization() && a.QuestionId == question && a.PageId == page).ToList();
                return (given.FirstOrDefault(a => a.TrackId == track) ?? given.LastOrDefault())?.Value;
            });
            b.On("QuestionAnswerMutation", "setAnswer", c =>
            {
                var kinds = new Dictionary<string, string>
                {
                    ["answerSinglelineText"] = "QuestionAnswerSinglelineTextType",
                    ["answerMultilineText"] = "QuestionAnswerMultilineTextType",
                    ["answerRadio"] = "QuestionAnswerRadioType",
                    ["answerCheckbox"] = "QuestionAnswerCheckboxType"
                };
                var kind = kinds.Keys.FirstOrDefault(k => c.GetArgument<object>(k) != null) ?? throw Fail("No answer given");
                var input = c.GetArgument<Dictionary<string, object>>(kind);
                var value = new Dictionary<string, object> { ["__typename"] = kinds[kind] };
                if (input.TryGetValue("text", out var text)) value["text"] = text;
                if (input.TryGetValue("questionResponseRadioId", out var radio)) value["questionResponseRadioId"] = radio;
                if (input.TryGetValue("selectedAnswers", out var selected))
                    value["selectedAnswers"] = Items(selected).Select(s => new Dictionary<string, object> { ["questionResponseCheckboxId"] = s["questionResponseCheckboxId"] }).ToList();
                var token = c.Authorization();
                var (question, page, track) = (Int(input["contentSnippetQuestionId"]), Int(input["contentPageId"]), Int(input["userFlowStepTrackId"]));
                var answer = store.Answers.FirstOrDefault(a => a.Token == token && a.QuestionId == question && a.PageId == page && a.TrackId == track)
                    ?? new Answer { Id = store.NextId(), Token = token, QuestionId = question, PageId = page, TrackId = track };
                answer.Value = value;
                store.Answers.Remove(answer);
                store.Answers.Add(answer);
                return new Dictionary<string, object> { ["id"] = answer.Id };
            });

            // Step and page tracking.
            b.On("UserFlowStepTrackMutation", "startUserFlowStep", c =>
            {
                var stepId = c.GetArgument<int>("stepId");
                if (!store.Steps.ContainsKey(stepId))
                    throw Fail("User flow step not found");
                var track = new Track { Id = store.NextId(), Token = c.Authorization(), StepId = stepId, Started = Store.Now() };
                store.Tracks.Add(track);
                return track;
            });
            b.On("UserFlowStepTrackMutation", "endUserFlowStep", c =>
            {
                var track = OwnTrack(c, store, c.GetArgument<int>("trackingId"));
                if (c.GetArgument<string>("status") == "COMPLETED")
                    track.Completed ??= Store.Now();
                return track;
            });
            b.On("UserFlowStepTrackMutation", "startContentPageCompletion", c =>
            {
                var track = OwnTrack(c, store, c.GetArgument<int>("trackingId"));
                var pageId = c.GetArgument<int>("pageId");
                if (!store.Pages.ContainsKey(pageId))
                    throw Fail("Content page not found");
                var completion = new PageCompletion { Id = store.NextId(), Token = track.Token, ContentPageId = pageId, UserFlowStepTrackId = track.Id };
                store.PageCompletions.Add(completion);
                return completion;
            });
            b.On("UserFlowStepTrackMutation", "endContentPageCompletion", c =>
            {
                var id = c.GetArgument<int>("trackingId");
                var completion = store.PageCompletions.FirstOrDefault(p => p.Id == id && p.Token == c.Authorization()) ?? throw Fail("Page tracking not found");
                if (c.GetArgument<string>("status") == "COMPLETED")
                    completion.Completed ??= Store.Now();
                return completion;
            });
            b.On("UserFlowStepTrackQuery", "searchUserFlowStepTracks", c =>
                store.Tracks.Where(t => t.Token == c.Authorization() && t.StepId == c.GetArgument<int>("userFlowStepId")).ToList());

            // Bookmarks.
            b.On("BookmarkQuery", "getBooksmarksPerUser", c => store.Bookmarks.Where(m => m.Token == c.Authorization()).OrderBy(m => m.Sort).ToList());
            b.On("Bookmark", "contentPage", c => store.Pages.GetValueOrDefault(((Bookmark)c.Source).ContentPageId));
            b.On("BookmarkMutation", "addBookmark", c =>
            {
                var token = c.Authorization();
                var pageId = Int(c.GetArgument<Dictionary<string, object>>("input")["contentPageId"]);
                if (!store.Pages.ContainsKey(pageId))
                    throw Fail("Content page not found");
                var bookmark = store.Bookmarks.FirstOrDefault(m => m.Token == token && m.ContentPageId == pageId);
                if (bookmark == null)
                    store.Bookmarks.Add(bookmark = new Bookmark
                    {
                        Id = store.NextId(), Token = token, ContentPageId = pageId,
                        Sort = store.Bookmarks.Count(m => m.Token == token) + 1,
                        Datetime = DateTimeOffset.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz")
                    });
                return bookmark;
            });
            b.On("BookmarkMutation", "removeBookmark", c =>
            {
                var pageId = Int(c.GetArgument<Dictionary<string, object>>("input")["contentPageId"]);
                store.Bookmarks.RemoveAll(m => m.Token == c.Authorization() && m.ContentPageId == pageId);
                return true;
            });

            // Data the embedded activity apps keep per user, app, component and track.
            b.On("AppUserDataQuery", "getUserData", c => store.AppUserData.GetValueOrDefault(AppKey(c)));
            b.On("AppUserDataMutation", "saveUserData", c =>
            {
                store.AppUserData[AppKey(c)] = c.GetArgument<string>("content");
                return true;
            });
        });

        /// <summary>The gateway token in the Authorization header; an empty or unknown one fails.</summary>
        private static string Token(IResolveFieldContext context, Store store)
        {
            var token = context.Authorization();
            if (string.IsNullOrEmpty(token) || !store.ContentTokens.Contains(token))
                throw Fail("Unauthorized");
            return token;
        }

        private static Dictionary<string, object> Source(IResolveFieldContext context) => (Dictionary<string, object>)context.Source;

        private static List<Track> StepTracks(IResolveFieldContext context, Store store) =>
            store.Tracks.Where(t => t.Token == context.Authorization() && t.StepId == Int(Source(context)["id"])).ToList();

        private static Track OwnTrack(IResolveFieldContext context, Store store, int id) =>
            store.Tracks.FirstOrDefault(t => t.Id == id && t.Token == context.Authorization()) ?? throw Fail("Tracking not found");

        private static List<object> Strings(object list) => (list as IEnumerable)?.Cast<object>().ToList();

        private static string AppKey(IResolveFieldContext c) =>
            string.Join("|", c.Authorization(), c.GetArgument<string>("appApiKey"), c.GetArgument<int>("appComponentId"), c.GetArgument<int>("trackingId"));
    }
}
