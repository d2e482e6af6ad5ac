/*
 * Supplies the app's fixed values: key names, prompt texts and a shared error message, plus
 * factory methods that build the menu, diary, reward, feeling, avatar and goal lists. Each factory
 * is an expression-bodied member that builds a new collection on every call, so a caller can add,
 * remove or reorder items without affecting other callers. MenuItems relies on MenuImageSource,
 * passing each entry's title text to pick its icon. The behaviour lists share the EBehaviour
 * values, and where a list has one entry per behaviour its titles come from GetDescription.
 */
using System;
using System.Collections.Generic;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Extensions;
using MeldeNo.Models;
using MeldeNo.Services;
using TalmeTix.SDK.GraphQL;
using System.Collections.ObjectModel;
using Syncfusion.Licensing;

namespace MeldeNo.Utilities
{
    /// <summary>
    /// Holds only consts and methods, so it keeps no state between calls.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Consts are compiled into each place that reads them, so a changed value reaches code in
        /// another assembly only after that assembly is rebuilt.
        /// </summary>
        public const string APP_VERSION_KEY = "APP_VERSION_KEY";
        public const string APP_VERSION_VALUE = "2.3.4";
        /// <summary>
        /// Fixed GraphQL endpoint; being a const, it cannot be changed at run time.
        /// </summary>
        public const string GELADA_URL = "https://api.healthbackend.example/Prod/graphql";
        
        /// <summary>
        /// Key names whose values equal their identifiers, except CONTENT_PAGES; renaming a field
        /// alone leaves the key text unchanged.
        /// </summary>
        public const string MODULE_FIRST_VISIT = "MODULE_FIRST_VISIT";
        public const string MODULES_UNLOCKED = "MODULES_UNLOCKED";
        public const string MODULES = "MODULES";
        /// <summary>
        /// The value is "CONTENT_PAGES_OF", not the field name, so search for both when tracing
        /// where this key is used.
        /// </summary>
        public const string CONTENT_PAGES = "CONTENT_PAGES_OF";
        public const string INTRO_SHOWN = "INTRO_SHOWN";

        /// <summary>
        /// Prompt texts kept as consts so every screen that shows them uses the same wording.
        /// </summary>
        public const string WHAT_DO_YOU_WANT_TO_DO = "What do you want to do?";
        public const string HOW_DO_YOU_WANT_TO_DO = "How do you want to do it?";
        public const string HOW_OFTEN_DO_YOU_WANT_TO_DO = "How often do you want do to it?";

        /// <summary>
        /// Generic failure text; ThankYouPageViewModel shows it after any exception while resending
        /// the activation link.
        /// </summary>
        public const string SOMETHING_WENT_WRONG = "Something went wrong, please try again later";

        /// <summary>
        /// Five entries in fixed order: Profile, Settings, Resources, Emergency, Help. Each icon
        /// comes from passing the title text to MenuImageSource, so a title that matches no case
        /// there gets the help icon. PageName is a separate string, so changing Title changes the
        /// icon lookup but not PageName.
        /// </summary>
        public static ObservableCollection<MenuApp> MenuItems () => new ObservableCollection<MenuApp>
        {
            new MenuApp
            {
                Title = "Profile",
                ImageUri = MenuImageSource("Profile"),
                PageName = "ProfilePage",
            },
            new MenuApp
            {
                Title = "Settings",
                ImageUri = MenuImageSource("Settings"),
                PageName = "SettingsPage"
            },
            new MenuApp
            {
                Title = "Resources",
                ImageUri = MenuImageSource("Resources"),
                PageName = "ResourcesPage"
            },
            new MenuApp
            {
                Title = "Emergency",
                ImageUri = MenuImageSource("Emergency"),
                PageName = "EmergencyPage"
            },
            new MenuApp
            {
                Title = "Help",
                ImageUri = MenuImageSource("Help"),
                PageName = "HelpPage"
            }
        };

        /// <summary>
        /// Six entries, one per behaviour, in the order Exercise, Food, Sleeping, ScreenTime,
        /// Alcohol, Smoking; Feeling is absent. Only the Exercise entry sets BehaviourType, to
        /// ActivityMinutes, and the others leave it at its default. No entry sets Question.
        /// </summary>
        public static List<BehaviourInfo> DiaryInfoItems() => new List<BehaviourInfo>
        {
            new BehaviourInfo
            {
                // Title comes from the enum through the GetDescription extension, so the text
                // shown follows the enum's description rather than a literal here.
                Title = EBehaviour.Exercise.GetDescription(),
                Behaviour = EBehaviour.Exercise,
                BehaviourType = EBehaviourType.ActivityMinutes,
                Description = "You can improve your health and how you feel by aiming for 60 mins or more of moderate to vigorous physical activity"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Food.GetDescription(),
                Behaviour = EBehaviour.Food,
                Description = "You can improve your health and how you feel by aiming to eat 2 or more pieces of fruit AND 5 or more serves of veggies and limiting the amount of sugary drinks and unhealthy snack foods (e.g. chocolate, hot chips) that you eat"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Sleeping.GetDescription(),
                Behaviour = EBehaviour.Sleeping,
                Description = "You can improve your health and how you feel by aiming to sleep 9 to 11 hours a night (for 12 to 13 year olds) or 8 to 10 hours (for 14 to 17 year olds)"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.ScreenTime.GetDescription(),
                Behaviour = EBehaviour.ScreenTime,
                Description = "You can improve your health and how you feel by aiming to have between 0 and 2 hours of screen time not related to school or work"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Alcohol.GetDescription(),
                Behaviour = EBehaviour.Alcohol,
                Description = "You can improve your health and how you feel by aiming to be alcohol free"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Smoking.GetDescription(),
                Behaviour = EBehaviour.Smoking,
                Description = "You can improve your health and how you feel by aiming to be smoke free"
            },
        };

        /// <summary>
        /// Twelve entries, several per behaviour: Exercise 2, Food 4, Sleeping 2, and ScreenTime,
        /// Alcohol, Smoking and Feeling 1 each. Entries differ in which text fields they fill:
        /// Steps has only a Description, most have only a Question, SugaryDrinks adds a
        /// Description, and the other three food entries add both ExampleText and Description. The
        /// Fruit and Vegetable descriptions put two Environment.NewLine values between parts, so
        /// the breaks follow the platform's line ending.
        /// </summary>
        public static List<BehaviourInfo> BehaviourTypeInfoItems() => new List<BehaviourInfo>
        {
            new BehaviourInfo
            {
                // Titles here are upper-case literals rather than GetDescription values, because a
                // behaviour's description could not tell its several entries apart.
                Title = "STEPS",
                Behaviour = EBehaviour.Exercise,
                BehaviourType = EBehaviourType.Steps,
                Description = "If you wear a pedometer, fitbit, smartwatch or other device that records your steps you can enter how many steps you have taken today here"
            },
            new BehaviourInfo
            {
                Title = "ACTIVITY MINUTES",
                Behaviour = EBehaviour.Exercise,
                BehaviourType = EBehaviourType.ActivityMinutes,
                Question = "How many minutes of moderate to vigorous exercise did you do today?"
            },
            new BehaviourInfo
            {
                Title = "SUGARY DRINKS",
                Behaviour = EBehaviour.Food,
                BehaviourType = EBehaviourType.SugaryDrinks,
                Question = "How many cups of sugary drinks have you drunk today?",
                Description = "e.g. soft drink, cordials, flavoured water or sports drink, such as lemonade or Gatorade"
            },
            new BehaviourInfo
            {
                Title = "SOMETIMES FOODS",
                Behaviour = EBehaviour.Food,
                BehaviourType = EBehaviourType.SometimesFoods,
                Question = "How many serves of sometimes foods (junk foods) have you eaten today?",
                ExampleText = "Examples of a serve of ‘junk food’ include:",
                Description = "2-3 biscuits, 1 slice of cake, 2 scoops of ice cream, 12 fried hot chips, ½ a small bar of chocolate, a small packet of chips or crackers, 1 doughnut and 1 muffin etc"
            },
            new BehaviourInfo
            {
                Title = "FRUIT",
                Behaviour = EBehaviour.Food,
                BehaviourType = EBehaviourType.Fruits,
                Question = "How many serves of fruit have you eaten today?",
                ExampleText = "Examples of a serve of fruit include:",
                Description = "1 medium piece of fruit like an apple," + Environment.NewLine + Environment.NewLine + "banana, orange or pear," + Environment.NewLine + Environment.NewLine + "2 small pieces of fruit like apricots or kiwi fruits or 1 cup of diced or canned fruit"
            },
            new BehaviourInfo
            {
                Title = "VEGETABLES",
                Behaviour = EBehaviour.Food,
                BehaviourType = EBehaviourType.Vegetables,
                Question = "How many serves of veggies have you eaten today?",
                ExampleText = "Examples of a serve of vegetables include:",
                Description = "a serve = ½ cup of cooked vegetables," + Environment.NewLine + Environment.NewLine + "1 cup of leafy or raw salad vegetables"
            },
            new BehaviourInfo
            {
                Title = "BED TIME",
                Behaviour = EBehaviour.Sleeping,
                BehaviourType = EBehaviourType.StartSleeping,
                Question = "What time did you go to sleep last night?"
            },
            new BehaviourInfo
            {
                Title = "WAKE UP TIME",
                Behaviour = EBehaviour.Sleeping,
                BehaviourType = EBehaviourType.EndSleeping,
                Question = "Want time did you wake-up this morning?"
            },
            new BehaviourInfo
            {
                Title = "SCREEN TIME",
                Behaviour = EBehaviour.ScreenTime,
                BehaviourType = EBehaviourType.ScreenTime,
                Question = "How much time did you spend sitting or lying down and watching TV or using a computer, tablet or smartphone during your free time?"
            },
            new BehaviourInfo
            {
                Title = "ALCOHOL",
                Behaviour = EBehaviour.Alcohol,
                BehaviourType = EBehaviourType.AlcoholDrinks,
                Question = "How many standard drinks of alcohol did you drink today?"
            },
            new BehaviourInfo
            {
                Title = "CIGARETTES",
                Behaviour = EBehaviour.Smoking,
                BehaviourType = EBehaviourType.Cigarettes,
                Question = "Did you smoke tobacco today?"
            },
            new BehaviourInfo
            {
                Title = "FEELINGS",
                Behaviour = EBehaviour.Feeling,
                BehaviourType = EBehaviourType.Feeling,
                Question = "How are you feeling today?"
            }
        };

        /// <summary>
        /// The same six behaviours in the same order as DiaryInfoItems, with shorter target texts
        /// and no BehaviourType set on any entry.
        /// </summary>
        public static List<BehaviourInfo> RewardInfoItems() => new List<BehaviourInfo>
        {
            new BehaviourInfo
            {
                Title = EBehaviour.Exercise.GetDescription(),
                Behaviour = EBehaviour.Exercise,
                Description = "Doing 60 minutes or more of moderate to vigorous physical activity"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Food.GetDescription(),
                Behaviour = EBehaviour.Food,
                Description = "Eating 2 or more pieces of fruit, 5 or more serves of veggies and limiting the amount of sugary drinks and sometimes foods that you eat"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Sleeping.GetDescription(),
                Behaviour = EBehaviour.Sleeping,
                Description = "Sleeping 9 to 11 hours a night (for 12 to 13 year olds) or 8 to 10 hours (for 14 to 17 year olds)"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.ScreenTime.GetDescription(),
                Behaviour = EBehaviour.ScreenTime,
                Description = "Spending less than 2 hours watching or using a screen when you are sitting or lying down (not related to school or work)"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Alcohol.GetDescription(),
                Behaviour = EBehaviour.Alcohol,
                Description = "Not drinking alcohol"
            },
            new BehaviourInfo
            {
                Title = EBehaviour.Smoking.GetDescription(),
                Behaviour = EBehaviour.Smoking,
                Description = "Not smoking tobacco"
            },
        };

        /// <summary>
        /// Six feelings, starting with NO_ANSWER and then VERY_SAD through HAPPY. Each FeelingRange
        /// member is cast to int, so Feeling receives the enum's numeric value rather than the
        /// enum. The NO_ANSWER entry uses a placeholder image rather than a face.
        /// </summary>
        public static ObservableCollection<Feeling> FeelingsItems() =>
               new ObservableCollection<Feeling>
               {
                   new Feeling((int)FeelingRange.NO_ANSWER, "ic_emoticon_placeholder.png"),
                   new Feeling((int)FeelingRange.VERY_SAD, "ic_emotion_1.png"),
                   new Feeling((int)FeelingRange.SAD, "ic_emotion_2.png"),
                   new Feeling((int)FeelingRange.NEUTRAL, "ic_emotion_3.png"),
                   new Feeling((int)FeelingRange.SMILE, "ic_emotion_4.png"),
                   new Feeling((int)FeelingRange.HAPPY, "ic_emotion_5.png")
               };

        /// <summary>
        /// Eight avatars with ids 1 to 8 in list order. The id, display name, two image files and
        /// EAvatar value are separate arguments and must be kept matching by hand; for example, the
        /// display name "Sofia" is paired with files and an enum member spelled Sophia. The last
        /// argument is "8" for the first seven and "Uni" for Abi, whose image names also lack the
        /// ic_ prefix.
        /// </summary>
        public static ObservableCollection<Avatar> Avatars() => new ObservableCollection<Avatar>
            {
                new Avatar (1, "Anna", "ic_anna.png", "ic_anna_icon.png", EAvatar.Anna, "8"),
                new Avatar (2, "Hamish", "ic_hamish.png", "ic_hamish_icon.png", EAvatar.Hamish, "8"),
                new Avatar (3, "Seb", "ic_seb.png", "ic_seb_icon.png", EAvatar.Seb, "8"),
                new Avatar (4, "Tristan", "ic_tristan.png", "ic_tristan_icon.png", EAvatar.Tristan, "8"),
                new Avatar (5, "Xavier", "ic_xavier.png", "ic_xavier_icon.png", EAvatar.Xavier, "8"),
                new Avatar (6, "Izzy", "ic_izzy.png", "ic_izzy_icon.png", EAvatar.Izzy, "8"),
                new Avatar (7, "Sofia", "ic_sophia.png", "ic_sophia_icon.png", EAvatar.Sophia, "8"),
                new Avatar (8, "Abi", "abi.png", "abi_circle.png", EAvatar.Abi, "Uni")
            };

        /// <summary>
        /// Six goal choices, the same behaviours as DiaryInfoItems without Feeling; only Behaviour
        /// is set on each.
        /// </summary>
        public static ObservableCollection<AvailableGoalType> BehaviourItems()
        => new ObservableCollection<AvailableGoalType>
        {
            new AvailableGoalType
            {
                Behaviour = EBehaviour.Exercise
            },
            new AvailableGoalType
            {
                Behaviour = EBehaviour.Food
            },
            new AvailableGoalType
            {
                Behaviour = EBehaviour.Sleeping
            },
            new AvailableGoalType
            {
                Behaviour = EBehaviour.ScreenTime
            },
            new AvailableGoalType
            {
                Behaviour = EBehaviour.Alcohol
            },
            new AvailableGoalType
            {
                Behaviour = EBehaviour.Smoking
            },
        };

        /// <summary>
        /// Maps a menu label to an icon file name by exact, case-sensitive string match. It covers
        /// more labels than MenuItems uses, for example Notification, Bookmark, Tracking, FAQ and
        /// TalmeTix+.
        /// </summary>
        public static string MenuImageSource(string menuItem)
        {
            switch (menuItem)
            {
                case "Profile":
                    return "ic_profile.png";
                case "Settings":
                    return "settings.png";
                case "Resources":
                    return "ic_resources.png";
                case "Emergency":
                    return "ic_emergency.png";
                case "Notification":
                    return "ic_notification_1.png";
                case "Bookmark":
                    return "go_to_list.png";
                case "Tracking":
                    return "ic_tracking.png";
                case "Help":
                    return "ic_help.png";
                case "FAQ":
                    return "faq.png";
                case "TalmeTix+":
                    return "dorrario_plus_icon.png";
                // Any other label, including null or a different casing such as "profile", falls
                // through to the same file the Help case returns.
                default:
                    return "ic_help.png";
            }
        }
    }
}
