/*
 * Builds fixed in-memory sets of notifications, motivational messages, help resources and earned
 * rewards, each from its own parameterless static factory method. Every call constructs brand-new
 * objects, so a caller can add, remove or edit what it receives without affecting later calls, and
 * the methods share no state. Three methods return ObservableCollection, which raises
 * CollectionChanged when items are added or removed, so a bound view can follow later edits; the
 * rewards method returns a plain List, which raises no such events. Reward dates are computed from
 * the local clock at call time, so each call yields different absolute dates but the same relative
 * spacing.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using MeldeNo.Models;
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Utilities
{
    /// <summary>
    /// Static, so it cannot be instantiated and holds no fields; the four methods are independent
    /// and may be called in any order, any number of times.
    /// </summary>
    public static class SampleData
    {
        /// <summary>
        /// Returns four notifications with the identical Title and no other property set, so every
        /// other property keeps its default value. Code that tells notifications apart by Title
        /// cannot distinguish these four; code that needs a distinct entry has to use object
        /// identity or position in the collection.
        /// </summary>
        public static ObservableCollection<Notification> Notifications()
        {
            // The collection initializer creates an empty ObservableCollection and then calls Add
            // once per element, in the order written. The CollectionChanged events raised by those
            // Add calls reach no handler, because the collection is not visible to any caller
            // until it is returned.
            return new ObservableCollection<Notification>
            {
                new Notification
                {
                    // Title is the only member assigned in each notification, so it is the only
                    // value here that a view bound to these items will show differently from a
                    // default Notification.
                    Title = "Goal achieved - Check out your new badge"
                },
                new Notification
                {
                    Title = "Goal achieved - Check out your new badge"
                },
                new Notification
                {
                    Title = "Goal achieved - Check out your new badge"
                },
                new Notification
                {
                    Title = "Goal achieved - Check out your new badge"
                },
            };
        }

        /// <summary>
        /// Returns the message list with only Detail set on each Quote. The first nine entries are
        /// prompts asking the user to log a behaviour or to work on goals; the remainder are
        /// quotations whose attribution is embedded in the same Detail text, not held in a separate
        /// field. Splitting author from text would therefore mean parsing Detail, and the
        /// separators are not uniform: some entries use a hyphen, some an en dash, some only a
        /// comma or a closing quote mark.
        /// </summary>
        public static ObservableCollection<Quote> Quotes()
        {
            // Entries keep the order written, so anything that picks a message by index depends on
            // it; inserting or removing an entry shifts every later index by one. Picking by a
            // computed index such as day number modulo Count keeps working as entries are added,
            // because Count follows the list length.
            return new ObservableCollection<Quote>
            {
                new Quote
                {
                    Detail = @"What exercise did you do today? Don’t forget to log it                                                                                                                                                 "
                },
                new Quote
                {
                    Detail = @"How many pieces of fruit have you eaten today? Don’t forget to lot it                                                                                                                                  "
                },
                new Quote
                {
                    Detail = @"How many serves of veggies have you eaten today? Don’t forget to log it                                                                                                                                "
                },
                new Quote
                {
                    Detail = @"What time did you wake up today? Don’t forget to log it.                                                                                                                                               "
                },
                new Quote
                {
                    Detail = @"Were you smoke free today? Don’t forget to log it.                                                                                                                                                     "
                },
                new Quote
                {
                    Detail = @"Were you alcohol free today? Don’t forget to log it.                                                                                                                                                   "
                },
                new Quote
                {
                    Detail = @"How long did you use screens for fun today? Don’t forget to log it.                                                                                                                                    "
                },
                new Quote
                {
                    Detail = @"Use the Goals section to set health goals and think about ways to help you achieve them.                                                                                                               "
                },
                new Quote
                {
                    Detail = @"How close are you to reaching your goal this week?                                                                                                                                                     "
                },
                new Quote
                {
                    Detail = @"Even the smallest changes in our daily routine can create incredible ripple effects that expand our vision of what is possible.” ― Charles F. Glassman                                                 "
                },
                new Quote
                {
                    Detail = @"“When I’m not feeling my best I ask myself, ‘What are you gonna do about it?’” - Beyonce                                                                                                               "
                },
                new Quote
                {
                    Detail = @"“I really think a champion is defined not by their wins but by how they can recover when they fall.” - Serena Williams                                                                                 "
                },
                new Quote
                {
                    Detail = @"“Always work hard, never give up, and fight until the end because it's never really over until the whistle blows.” - Alex Morgan, American Soccer Player                                               "
                },
                new Quote
                {
                    Detail = @"“We don’t want to tell our dreams. We want to show them.” - Christiano Ronaldo, Soccer Player                                                                                                          "
                },
                new Quote
                {
                    Detail = @"“You have to fight to reach your dream. You have to sacrifice and work hard for it.” - Lionel Messi, Soccer Player                                                                                     "
                },
                new Quote
                {
                    Detail = @"“When you take risks you learn that there will be times when you succeed and there will be times when you fail and both are equally important.” - Ellen Degeneres                                      "
                },
                new Quote
                {
                    Detail = @"“I’ve always been like that; I give 100 percent. I can’t do it any other way.” - Emma Watson                                                                                                           "
                },
                new Quote
                {
                    Detail = @"“It’s not the absence of fear, it is overcoming it” Emma Watson”                                                                                                                                       "
                },
                new Quote
                {
                    Detail = @"“A goal is just a dream with a deadline.” - Drake                                                                                                                                                      "
                },
                new Quote
                {
                    Detail = @"“Discipline for me is about respect. It’s not even about self-respect; it’s about respect for life and all it offers.” - Robert Downey Jr, from The Avengers.                                          "
                },
                new Quote
                {
                    Detail = @"“Stop waiting for Monday, January first or anything else. Start now.” - Kayla Itsines, Australian Fitness Trainer                                                                                      "
                },
                new Quote
                {
                    Detail = @"“Motivation is what gets you started, habit is what keeps you going.” - Kayla Itsines, Australian Fitness Trainer                                                                                      "
                },
                new Quote
                {
                    Detail = @"“Hard work beats talent when talent fails to work hard.” - LeBron James                                                                                                                                "
                },
                new Quote
                {
                    Detail = @"“I can accept failure, everyone fails at something. But I can’t accept not trying.” - Michael Jordan                                                                                                   "
                },
                new Quote
                {
                    Detail = @"“Any time you can go out and compete is better than getting on a practice court.” - Ashleigh Barty, Australian Tennis Player                                                                           "
                },
                new Quote
                {
                    Detail = @"“I play the best and have the most fun and success when I'm just being me,” Sam Kerr, Australian Soccer Player                                                                                         "
                },
                new Quote
                {
                    Detail = @" “The first step to achieving your goal, is to take a moment to respect your goal. Know what it means to you to achieve it.” – Dwayne Johnson                                                          "
                },
                new Quote
                {
                    Detail = @"“In order to see truly where I am and where I want to go, I need to remember where I once was.” - Sonita Alizadeh, Musician and Activist                                                               "
                },
                new Quote
                {
                    Detail = @"“Every day, I'm learning new things about myself. Every day, I'm learning new things about life.” - Aquaria, Ru Paul’s Drag Race                                                                        "
                },
                new Quote
                {
                    Detail = @"Nothing's impossible, because in the word 'impossible,' it says, 'I'm possible.' - Storm Reid, Actress (A wrinkle in Time)                                                                             "
                },
                new Quote
                {
                    Detail = @"Always know that no matter what, you can always do it, and don't let anybody tell you differently.” - Storm Reid, Actress (A wrinkle in Time)                                                          "
                },
                new Quote
                {
                    Detail = @" “I'm a big fan of working out on my own...I enjoy it. Once I'm there and once I get going, I tend to love it, and I feel good.” - Chris Evans, The Avengers                                            "
                },
                new Quote
                {
                    Detail = @"“Follow your passion. Stay true to yourself. Never follow someone else’s path unless you’re in the woods and you’re lost and you see a path. By all means, you should follow that.” - Ellen Degeneres  "
                },
                new Quote
                {
                    Detail = "\u202F“You miss 100% of the shots you don't take”-  Wayne Gretzky                                                                                                                                           "
                },
                new Quote
                {
                    Detail = @"”When you become the image of your own imagination, it’s the most powerful thing you could ever do.” - RuPaul                                                                                          "
                },
                new Quote
                {
                    Detail = @"“Having peace, happiness, and health is my definition of beauty. And you can’t have any of that without sleep.” - Beyonce                                                                              "
                },
                new Quote
                {
                    Detail = @" “The goal is not to be better than the other man, but your previous self.” - Dalai Lama                                                                                                               "
                },
                new Quote
                {
                    Detail = @"“The first step is you have to say that you can.” – Will Smith                                                                                                                                         "
                },
                new Quote
                {
                    Detail = @"“I’m not afraid to work.” - Chadwick Boseman, Black Panther                                                                                                                                            "
                },
                new Quote
                {
                    Detail = @"“I find that I get a little depressed if I don't move my body each day… sometimes it's just as simple as walking.” - Ryan Reynolds                                                                     "
                },
                new Quote
                {
                    Detail = @"“Know that what seems really hard today, with good practice and consistency, will be a piece of cake later” – Massy Arias, Fitness Trainer                                                             "
                }
            };
        }
        /// <summary>
        /// Returns four external resources, each with Title, Link and Description assigned. All
        /// four carry the same Link value, so Link cannot identify a resource; Title is the field
        /// that differs between entries. Opening the link for any of them reaches the same address
        /// whatever Title is shown.
        /// </summary>
        public static ObservableCollection<Resource> Resources()
        {
            // As with the other observable collections, the items are added in written order, and
            // a list view bound to the result shows them in that order.
            return new ObservableCollection<Resource>
            {
                new Resource
                {
                    // None of the three strings is null in any entry, so a view can bind Title,
                    // Link and Description without null checks for this data. Descriptions are
                    // single long strings; any line breaking has to come from the view's text
                    // wrapping.
                    Title = "TalmeTix",
                    Link = "https://lifestyle-program.example",
                    Description =  "The TalmeTix website contains modules and activities containing lots of information, tips and tools that can help you improve six key lifestyle risk factors (physical inactivity, poor diet, risky alcohol use, smoking, recreational screen time and poor sleep). Even if you have finished working through the TalmeTix lessons at school, you can revisit the cartoons and activities."
                },
                new Resource
                {
                    Title = "Positives Choices",
                    Link = "https://lifestyle-program.example",
                    Description = "Positive Choices is an online portal that contains lots of information and resources about alcohol and other drugs. It provides access for students, parents and teachers to accurate, up-to-date drug education resources and prevention programs."
                },
                new Resource
                {
                    Title = "IcanQuit",
                    Link = "https://lifestyle-program.example",
                    Description = "The iCanQuit website is a helpful online resource for smokers and ex-smokers at all stages of their quit smoking journeys. Whether you’re a smoker who’s thinking of quitting, are currently trying to quit smoking, or need some motivation to stay quit for good, iCanQuit has information and tips on how to become smoke-free."
                },
                new Resource
                {
                    Title = "HeadSpace",
                    Link = "https://lifestyle-program.example",
                    Description = "The HeadSpace website can help you learn about mental health, or if you need support, get in-touch with someone who can help. It contains information, tools and tips for young people who need help with mental health, physical health (including sexual health), alcohol and other drugs or work and study support . Their website also houses eheadspace, a national online and phone support service that provides young people and carers with a safe, secure and anonymous place to talk to a professional – wherever they are."
                },
            };
        }

        /// <summary>
        /// Returns twelve rewards spread over three behaviour types: six for ActivityMinutes, three
        /// for SleepTime and three for ScreenTime. Each reward pairs a behaviour with a Gold,
        /// Silver or Bronze tier and repeats the same criterion text for every reward of that
        /// behaviour. Every ActivityMinutes combination of tier and day occurs once except Gold
        /// dated now, which appears twice, so grouping by tier and day yields one group with two
        /// items. The return type is a plain List, so a view bound to it is not told about later
        /// additions or removals unless the caller wraps it in an observable collection.
        /// </summary>
        public static List<Reward> RewardsItems()
        {
            // Dates come in two forms. DateTime.Now keeps the current time of day, while
            // DateTime.Now.Date.AddDays(-n) is midnight n days back. For a call made at 14:30 on
            // day D: DateTime.Now gives D 14:30, DateTime.Now.Date.AddDays(-1) gives D-1 00:00,
            // and DateTime.Now.AddDays(-1), used by the ScreenTime entries, gives D-1 14:30. Code
            // comparing AchieveDate against a day boundary must compare .Date values, or the
            // entries dated now and the ScreenTime entries will not match midnight-based ranges.
            var rewards = new List<Reward>
            {
                new Reward
                {
                    // DateTime.Now is read once per property initializer, so two entries dated now
                    // can differ by a few ticks. Exact-equality grouping on AchieveDate may
                    // therefore split them, while grouping on AchieveDate.Date puts them together.
                    // The ActivityMinutes offsets run 0, 0, -1, -2, -4 and -5 days, skipping -3,
                    // so a day-by-day streak count over this data breaks at D-3. Every value is
                    // local time with Kind Local, so comparing against UTC timestamps needs a
                    // conversion first.
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Gold,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Silver,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now.Date.AddDays(-1)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Bronze,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now.Date.AddDays(-2)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Gold,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Silver,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now.Date.AddDays(-4)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ActivityMinutes,
                    RewardType = ERewardType.Bronze,
                    Description = @"doing 60 mins or more of moderate to vigorous physical activity",
                    AchieveDate = DateTime.Now.Date.AddDays(-5)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.SleepTime,
                    RewardType = ERewardType.Bronze,
                    Description = @"sleeping 9 to 11 hours a night (for 12 to 13 year olds) or 8 to 10 hours (for 14 to 17 year olds)",
                    AchieveDate = DateTime.Now.Date.AddDays(-2)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.SleepTime,
                    RewardType = ERewardType.Gold,
                    Description = @"sleeping 9 to 11 hours a night (for 12 to 13 year olds) or 8 to 10 hours (for 14 to 17 year olds)",
                    AchieveDate = DateTime.Now.Date.AddDays(-1)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.SleepTime,
                    RewardType = ERewardType.Silver,
                    Description = @"sleeping 9 to 11 hours a night (for 12 to 13 year olds) or 8 to 10 hours (for 14 to 17 year olds)",
                    AchieveDate = DateTime.Now
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ScreenTime,
                    RewardType = ERewardType.Gold,
                    Description = @"spending less than 2 hours watching or using a screen when you are sitting or lying down (not related to school or work).",
                    AchieveDate = DateTime.Now.AddDays(-1)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ScreenTime,
                    RewardType = ERewardType.Silver,
                    Description = @"spending less than 2 hours watching or using a screen when you are sitting or lying down (not related to school or work).",
                    AchieveDate = DateTime.Now.AddDays(-2)
                },
                new Reward
                {
                    BehaviourType = EBehaviourType.ScreenTime,
                    RewardType = ERewardType.Bronze,
                    Description = @"spending less than 2 hours watching or using a screen when you are sitting or lying down (not related to school or work).",
                    AchieveDate = DateTime.Now
                },
            };
            // A new List is built on every call, so a caller that sorts or filters it in place
            // changes only its own copy, and the next call again yields the original twelve
            // entries with dates recomputed from the current clock.
            return rewards;
        }
    }
}
