// Stand-in for the data held by the app's three servers: what the backend starts from (data.json
// beside the program) and everything requests add, kept in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

namespace MeldeNo.Backend
{
    public class User
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public int? Age { get; set; }
        public int? Height { get; set; }
        public double? Weight { get; set; }
        public string Avatar { get; set; }
        public List<string> Settings { get; set; } = new List<string>();
        public string GeladaToken { get; set; }
        public string PushToken { get; set; }
        public int? WebsiteId { get; set; }
        public bool? ReceiveBooster { get; set; }
        public List<object> Modules { get; set; }
        public string Bearer { get; set; }
        public object Credential => new Dictionary<string, object> { ["login"] = Email };
    }

    public class DiaryEntry
    {
        public int DiaryId { get; set; }
        public int UserId { get; set; }
        public DateTime Day { get; set; }
        public string Date => Day.ToString("yyyy-MM-dd'T'HH:mm:ss");
        public string Behaviour { get; set; }
        public string BehaviourType { get; set; }
        public double? Value { get; set; }
    }

    public class GoalDetail
    {
        public int Id { get; set; }
        public string Question { get; set; }
        public string Response { get; set; }
    }

    public class UserGoal
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int? WebsiteId { get; set; }
        public int AvailableGoalId { get; set; }
        public string CreationDate { get; set; }
        public string AchieveDate { get; set; }
        public List<GoalDetail> UserGoalDetails { get; set; }
    }

    public class Track
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public int StepId { get; set; }
        public string Started { get; set; }
        public string Completed { get; set; }
    }

    public class PageCompletion
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public int ContentPageId { get; set; }
        public int UserFlowStepTrackId { get; set; }
        public int? UserId { get; set; }
        public string Completed { get; set; }
    }

    public class Answer
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public int QuestionId { get; set; }
        public int PageId { get; set; }
        public int TrackId { get; set; }
        public Dictionary<string, object> Value { get; set; }
    }

    public class Bookmark
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public int ContentPageId { get; set; }
        public int Sort { get; set; }
        public string Datetime { get; set; }
    }

    /// <summary>A mail the real service would send; recorded, not delivered.</summary>
    public record SentMail(string To, string Kind, string Token);

    public class Store
    {
        /// <summary>One request at a time works on the store.</summary>
        public readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);
        public readonly Dictionary<string, object> Data;
        public readonly List<User> Users = new List<User>();
        public readonly List<DiaryEntry> Diaries = new List<DiaryEntry>();
        public readonly List<UserGoal> Goals = new List<UserGoal>();
        public readonly List<SentMail> Mails = new List<SentMail>();
        public readonly Dictionary<string, User> ResetTokens = new Dictionary<string, User>();
        public readonly HashSet<string> ContentTokens = new HashSet<string>();
        public readonly List<Track> Tracks = new List<Track>();
        public readonly List<PageCompletion> PageCompletions = new List<PageCompletion>();
        public readonly List<Answer> Answers = new List<Answer>();
        public readonly List<Bookmark> Bookmarks = new List<Bookmark>();
        public readonly Dictionary<string, string> AppUserData = new Dictionary<string, string>();
        public readonly Dictionary<int, Dictionary<string, object>> Pages = new Dictionary<int, Dictionary<string, object>>();
        public readonly Dictionary<int, Dictionary<string, object>> Groups = new Dictionary<int, Dictionary<string, object>>();
        public readonly Dictionary<int, Dictionary<string, object>> Steps = new Dictionary<int, Dictionary<string, object>>();
        public readonly Dictionary<string, Dictionary<string, object>> Assets = new Dictionary<string, Dictionary<string, object>>();
        private int _nextId = 1;
        private int _nextContentId = 100000;

        public Store(string dataFile)
        {
            Data = (Dictionary<string, object>)Convert(JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement);
            foreach (var asset in List(Data, "assets").Cast<Dictionary<string, object>>())
                Assets[(string)asset["assetId"]] = asset;
            foreach (var goal in List(Data, "availableGoals").Cast<Dictionary<string, object>>())
                PrepareGoal(goal);
            foreach (var flow in List(Data, "userFlows").Cast<Dictionary<string, object>>())
                foreach (var (step, i) in List(flow, "userFlowSteps").Cast<Dictionary<string, object>>().Select((s, i) => (s, i)))
                {
                    step["userFlowId"] = flow["id"];
                    step.TryAdd("sort", i + 1);
                    Steps[(int)step["id"]] = step;
                }
            foreach (var (group, i) in List(Data, "contentGroups").Cast<Dictionary<string, object>>().Select((g, i) => (g, i)))
            {
                group.TryAdd("sort", i + 1);
                group.TryAdd("status", "PUBLISHED");
                group.TryAdd("type", "TRAINING");
                group.TryAdd("url", "module-" + group["id"]);
                Link(group);
                Groups[(int)group["id"]] = group;
                foreach (var (page, j) in List(group, "contentPages").Cast<Dictionary<string, object>>().Select((p, j) => (p, j)))
                {
                    page["contentGroupId"] = group["id"];
                    PreparePage(page, j);
                }
            }
        }

        public int NextId() => _nextId++;

        public static List<object> List(Dictionary<string, object> dict, string key) =>
            dict.TryGetValue(key, out var value) && value is List<object> list ? list : new List<object>();

        /// <summary>Fills what the data file leaves out: ids, sort order, parent ids, status, assets.</summary>
        private void PreparePage(Dictionary<string, object> page, int index)
        {
            page.TryAdd("sort", index + 1);
            page.TryAdd("status", "PUBLISHED");
            page.TryAdd("url", "page-" + page["id"]);
            Pages[(int)page["id"]] = page;
            foreach (var (section, i) in List(page, "contentSections").Cast<Dictionary<string, object>>().Select((s, i) => (s, i)))
            {
                Prepare(section, i);
                section["contentPageId"] = page["id"];
                section.TryAdd("contentLayoutId", 1);
                section.TryAdd("status", "ACTIVE");
                foreach (var (container, j) in List(section, "sectionContainers").Cast<Dictionary<string, object>>().Select((c, j) => (c, j)))
                {
                    Prepare(container, j);
                    container["sectionId"] = section["id"];
                    foreach (var (snippet, k) in List(container, "snippets").Cast<Dictionary<string, object>>().Select((s, k) => (s, k)))
                    {
                        Prepare(snippet, k);
                        if (snippet.TryGetValue("form", out var form) && form is Dictionary<string, object> formDict)
                            foreach (var (formPage, f) in List(formDict, "contentPages").Cast<Dictionary<string, object>>().Select((p, f) => (p, f)))
                                PreparePage(formPage, f);
                        if (snippet.TryGetValue("app", out var app) && app is Dictionary<string, object> appDict)
                            foreach (var file in List(appDict, "files").Cast<Dictionary<string, object>>())
                                Link(file);
                    }
                }
            }
        }

        private void Prepare(Dictionary<string, object> item, int index)
        {
            item.TryAdd("id", _nextContentId++);
            item.TryAdd("sort", index + 1);
            Link(item);
        }

        /// <summary>"assetId", "locationId" and "iconAssetId" name an entry of "assets".</summary>
        private void Link(Dictionary<string, object> item)
        {
            foreach (var (idKey, key) in new[] { ("assetId", "asset"), ("locationId", "location"), ("iconAssetId", "iconAsset") })
                if (item.TryGetValue(idKey, out var id) && id is string name && Assets.TryGetValue(name, out var asset))
                    item.TryAdd(key, asset);
        }

        /// <summary>The data file lists a goal's questions and answers as plain texts; ids follow from their order.</summary>
        private static void PrepareGoal(Dictionary<string, object> goal)
        {
            var goalId = (int)goal["id"];
            goal.TryAdd("sort", goalId);
            goal["questions"] = List(goal, "questions").Cast<Dictionary<string, object>>().Select((q, i) =>
            {
                var questionId = goalId * 10 + i + 1;
                return (object)new Dictionary<string, object>
                {
                    ["id"] = questionId,
                    ["question"] = q["question"],
                    ["sort"] = i + 1,
                    ["answers"] = List(q, "answers").Select((a, j) => (object)new Dictionary<string, object>
                    {
                        ["id"] = questionId * 10 + j + 1,
                        ["answer"] = a,
                        ["customValue"] = Equals(a, "Other"),
                        ["sort"] = j + 1
                    }).ToList()
                };
            }).ToList();
        }

        private static object Convert(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value)),
            JsonValueKind.Array => e.EnumerateArray().Select(Convert).ToList(),
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.TryGetInt32(out var i) ? i : (object)e.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            _ => null
        };

        public void SendMail(string to, string kind, string token)
        {
            Mails.Add(new SentMail(to, kind, token));
            Console.WriteLine($"[mail] {kind} mail to {to} (token {token}) recorded, not delivered");
        }

        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss");
    }
}
