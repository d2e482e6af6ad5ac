// Stand-in for the main API ("DORRARIO") the app reaches through GraphClient and the TalmeTix SDK:
// accounts, bearer tokens, profile, diaries, goals and rewards (notes/backend-ops.md §1).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using static MeldeNo.Backend.Gql;

namespace MeldeNo.Backend
{
    public static class MainApi
    {
        public static ISchema Create(Store store) => Build("main.graphql", b =>
        {
            var marker = new Dictionary<string, object>();
            var defaults = (Dictionary<string, object>)store.Data["defaults"];
            foreach (var root in new[] { "user", "goal" })
                b.On("DORRARIOQueries", root, c => marker);
            foreach (var root in new[] { "user", "diary", "goal" })
                b.On("DORRARIOMutations", root, c => marker);

            // Accounts: login and the mails are open to all; everything else acts on the bearer's user.
            b.On("UserQuery", "login", c =>
            {
                var email = c.GetArgument<string>("email")?.Trim();
                var user = store.Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase) && u.Password == c.GetArgument<string>("password"));
                if (user == null)
                    throw Fail("Bad credentials");
                return new Dictionary<string, object> { ["bearer"] = user.Bearer };
            });
            b.On("UserQuery", "user", c => CurrentUser(c, store));
            b.On("UserMutation", "registerUser", c =>
            {
                var input = c.GetArgument<Dictionary<string, object>>("user");
                var credential = c.GetArgument<Dictionary<string, object>>("credential");
                var email = ((input.GetValueOrDefault("email") ?? credential.GetValueOrDefault("login")) as string)?.Trim();
                var password = credential.GetValueOrDefault("password") as string;
                if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                    throw Fail("E-mail and password are required");
                if (FindUser(store, email) != null)
                    throw Fail("An account with this e-mail already exists");
                var user = new User
                {
                    Id = store.NextId(), Email = email, Password = password,
                    Firstname = input.GetValueOrDefault("firstname") as string, Lastname = input.GetValueOrDefault("lastname") as string,
                    // No buddy chosen yet: the Narrator, whom the app reads as "none" and sends to the avatar page.
                    Avatar = "NARRATOR",
                    WebsiteId = input.GetValueOrDefault("websiteId") as int?, ReceiveBooster = input.GetValueOrDefault("receiveBooster") as bool?,
                    Modules = Store.List(defaults, "modules").ToList(), Bearer = Guid.NewGuid().ToString("N")
                };
                store.Users.Add(user);
                // The account is active at once; the activation mail is only recorded.
                var token = Guid.NewGuid().ToString("N");
                store.SendMail(email, "activation", token);
                return token;
            });
            b.On("UserMutation", "resendActivationLink", c =>
            {
                var user = FindUser(store, c.GetArgument<string>("email"));
                if (user != null)
                    store.SendMail(user.Email, "activation", Guid.NewGuid().ToString("N"));
                return true;
            });
            b.On("UserMutation", "forgotPassword", c =>
            {
                var user = FindUser(store, c.GetArgument<string>("email"));
                if (user != null)
                {
                    var token = Guid.NewGuid().ToString("N");
                    store.ResetTokens[token] = user;
                    store.SendMail(user.Email, "password reset", token);
                }
                return true;
            });
            b.On("UserMutation", "resetPassword", c =>
            {
                if (!store.ResetTokens.Remove(c.GetArgument<string>("guid"), out var user))
                    throw Fail("This reset link is not valid");
                user.Password = c.GetArgument<string>("newPassword");
                return true;
            });

            // Profile and tokens.
            b.On("UserMutation", "update", c =>
            {
                var user = CurrentUser(c, store);
                if (c.GetArgument<object>("firstName") is string first) user.Firstname = first;
                if (c.GetArgument<object>("lastName") is string last) user.Lastname = last;
                if (c.GetArgument<object>("weight") is object weight) user.Weight = Number(weight);
                if (c.GetArgument<object>("age") is object age) user.Age = Int(age);
                if (c.GetArgument<object>("height") is object height) user.Height = Int(height);
                if (c.GetArgument<object>("avatar") is string avatar) user.Avatar = avatar;
                return user;
            });
            b.On("UserMutation", "selectAvatar", c => { CurrentUser(c, store).Avatar = c.GetArgument<string>("avatarType"); return true; });
            b.On("UserMutation", "updatePushNotificationToken", c => { CurrentUser(c, store).PushToken = c.GetArgument<string>("token"); return true; });
            b.On("UserMutation", "updateGeladaToken", c =>
            {
                var user = CurrentUser(c, store);
                user.GeladaToken = c.GetArgument<string>("geladaToken");
                return user;
            });
            b.On("UserMutation", "updateSettings", c =>
            {
                var user = CurrentUser(c, store);
                user.Settings = ((IEnumerable<object>)c.GetArgument<object>("settings")).OfType<string>().ToList();
                return user;
            });
            // The wire has one ESettings value: the first one saved.
            b.On("UserType", "settings", c => ((User)c.Source).Settings.FirstOrDefault());
            b.On("UserType", "hasBooster", c => ((User)c.Source).ReceiveBooster ?? defaults["receiveBooster"] as bool?);

            // Diaries: one entry per user, day and behaviour type.
            b.On("UserType", "diaries", c =>
            {
                var user = (User)c.Source;
                var from = c.GetArgument<string>("startDate") is string start ? Day(start) : DateTime.MinValue;
                var to = c.GetArgument<string>("endDate") is string end ? Day(end) : DateTime.MaxValue;
                var id = c.GetArgument<int?>("userDiaryId");
                var type = c.GetArgument<string>("behaviourType");
                return store.Diaries.Where(d => d.UserId == user.Id && d.Day >= from && d.Day <= to
                    && (id == null || d.DiaryId == id) && (type == null || d.BehaviourType == type)).OrderBy(d => d.Day).ToList();
            });
            b.On("DiaryMutation", "addDiariesOrUpdate", c =>
            {
                var user = CurrentUser(c, store);
                var day = Day(c.GetArgument<string>("date"));
                var saved = new List<DiaryEntry>();
                foreach (var item in Items(c.GetArgument<object>("userDiaries")))
                {
                    var type = item.GetValueOrDefault("behaviourType") as string;
                    if (type == null)
                        throw Fail("behaviourType is required");
                    var entry = store.Diaries.FirstOrDefault(d => d.UserId == user.Id && d.Day == day && d.BehaviourType == type);
                    if (entry == null)
                        store.Diaries.Add(entry = new DiaryEntry { DiaryId = store.NextId(), UserId = user.Id, Day = day, BehaviourType = type });
                    entry.Behaviour = item.GetValueOrDefault("behaviour") as string ?? entry.Behaviour;
                    entry.Value = Number(item.GetValueOrDefault("value"));
                    saved.Add(entry);
                }
                return saved;
            });

            // Goals.
            b.On("GoalQuery", "getAvailableGoals", c =>
            {
                CurrentUser(c, store);
                var id = c.GetArgument<int?>("id");
                var behaviour = c.GetArgument<string>("behaviour");
                return Items(store.Data["availableGoals"]).Where(g => (id == null || Int(g["id"]) == id) && (behaviour == null || Equals(g["behaviour"], behaviour))).ToList();
            });
            b.On("UserType", "goals", c => store.Goals.Where(g => g.UserId == ((User)c.Source).Id).ToList());
            b.On("GoalType", "availableGoal", c => AvailableGoal(store, ((UserGoal)c.Source).AvailableGoalId));
            b.On("GoalType", "user", c => store.Users.FirstOrDefault(u => u.Id == ((UserGoal)c.Source).UserId));
            b.On("GoalMutation", "addGoal", c =>
            {
                var user = CurrentUser(c, store);
                var availableId = c.GetArgument<int>("availableGoalId");
                if (AvailableGoal(store, availableId) == null)
                    throw Fail("This goal does not exist");
                var goal = new UserGoal
                {
                    Id = store.NextId(), UserId = user.Id, WebsiteId = user.WebsiteId, AvailableGoalId = availableId,
                    CreationDate = Store.Now(), UserGoalDetails = Details(store, c)
                };
                store.Goals.Add(goal);
                return goal;
            });
            b.On("GoalMutation", "updateGoal", c => { OwnGoal(c, store).UserGoalDetails = Details(store, c); return true; });
            b.On("GoalMutation", "setGoalAsComplete", c => { OwnGoal(c, store).AchieveDate = Store.Now(); return true; });
            b.On("GoalMutation", "deleteGoal", c => store.Goals.Remove(OwnGoal(c, store)));

            b.On("UserType", "rewards", c => Rewards(store, (User)c.Source));
            b.On("UserRewardType", "user", c => store.Users.FirstOrDefault(u => u.Id == Int(((Dictionary<string, object>)c.Source)["userId"])));
        });

        private static User FindUser(Store store, string email) =>
            store.Users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

        /// <summary>The user whose bearer is in the Authorization header (raw, or after "Bearer ").</summary>
        private static User CurrentUser(IResolveFieldContext context, Store store)
        {
            var bearer = context.Authorization();
            if (bearer != null && bearer.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                bearer = bearer.Substring(7).Trim();
            return store.Users.FirstOrDefault(u => !string.IsNullOrEmpty(bearer) && u.Bearer == bearer) ?? throw Fail("Not authorized");
        }

        private static UserGoal OwnGoal(IResolveFieldContext context, Store store)
        {
            var user = CurrentUser(context, store);
            var id = context.GetArgument<int>("userGoalId");
            return store.Goals.FirstOrDefault(g => g.Id == id && g.UserId == user.Id) ?? throw Fail("This goal does not exist");
        }

        private static Dictionary<string, object> AvailableGoal(Store store, int id) =>
            Items(store.Data["availableGoals"]).FirstOrDefault(g => Int(g["id"]) == id);

        private static List<GoalDetail> Details(Store store, IResolveFieldContext context) =>
            Items(context.GetArgument<object>("goalDetail")).Select(d => new GoalDetail
            {
                Id = store.NextId(), Question = d.GetValueOrDefault("question") as string, Response = d.GetValueOrDefault("response") as string
            }).ToList();

        /// <summary>The calendar day of "yyyy-MM-dd" or an ISO-8601 text (its first ten characters).</summary>
        private static DateTime Day(string text)
        {
            if (text == null || text.Length < 10 || !DateTime.TryParseExact(text.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                throw Fail("Invalid date: " + text);
            return day;
        }

        /// <summary>
        /// Medals worked out from the saved diary days. A day earns a behaviour's medal when every
        /// condition that applies to the user's age holds for that day's entries; a medal of
        /// daysToReach N is given on each N-th day of a run of consecutive such days (bronze
        /// every day, silver every 3rd, gold every 7th).
        /// </summary>
        private static List<Dictionary<string, object>> Rewards(Store store, User user)
        {
            var rules = (Dictionary<string, object>)store.Data["rewards"];
            var medals = Items(rules["medals"]).ToList();
            var days = store.Diaries.Where(d => d.UserId == user.Id).GroupBy(d => d.Day)
                .ToDictionary(g => g.Key, g => g.ToDictionary(d => d.BehaviourType, d => d.Value));
            var rewards = new List<Dictionary<string, object>>();
            foreach (var (behaviour, b) in Items(rules["behaviours"]).Select((r, i) => (r, i)))
            {
                var conditions = Items(behaviour["conditionsReward"]).Where(c => Applies(c, user.Age ?? 0)).ToList();
                DateTime? previous = null;
                var run = 0;
                foreach (var day in days.Keys.OrderBy(d => d).Where(d => conditions.Count > 0 && conditions.All(c => Meets(days[d], c))))
                {
                    run = previous == day.AddDays(-1) ? run + 1 : 1;
                    previous = day;
                    foreach (var (medal, m) in medals.Select((x, i) => (x, i)).Where(x => run % Int(x.x["daysToReach"]) == 0))
                        rewards.Add(new Dictionary<string, object>
                        {
                            ["id"] = rewards.Count + 1,
                            ["rewardId"] = b * 10 + m + 1,
                            ["userId"] = user.Id,
                            ["achieveDate"] = day.ToString("yyyy-MM-dd'T'HH:mm:ss"),
                            ["rewardDetails"] = new Dictionary<string, object>
                            {
                                ["id"] = b * 10 + m + 1,
                                ["description"] = behaviour["description"],
                                ["daysToReach"] = medal["daysToReach"],
                                ["behaviourReward"] = behaviour["behaviourReward"],
                                ["typeReward"] = medal["typeReward"],
                                ["conditionsReward"] = behaviour["conditionsReward"]
                            }
                        });
                }
            }
            return rewards;
        }

        private static bool Applies(Dictionary<string, object> condition, int age) =>
            (!condition.TryGetValue("minAge", out var min) || age >= Int(min)) && (!condition.TryGetValue("maxAge", out var max) || age <= Int(max));

        /// <summary>PLUS: at least value; MINUS: at most value; EQUAL: value; RANGE: value to max.</summary>
        private static bool Meets(Dictionary<string, double?> day, Dictionary<string, object> condition)
        {
            if (!day.TryGetValue((string)condition["behaviourType"], out var value) || value == null)
                return false;
            var limit = Number(condition["value"]);
            return condition["operator"] switch
            {
                "PLUS" => value >= limit,
                "MINUS" => value <= limit,
                "EQUAL" => value == limit,
                "RANGE" => value >= limit && value <= Number(condition["max"]),
                _ => false
            };
        }
    }
}
