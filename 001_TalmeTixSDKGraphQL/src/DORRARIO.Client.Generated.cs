/*
 * Declares the data shapes a GraphQL client exchanges with one service: input classes that hand
 * out their wire field names through IGraphQlInputObject, result classes that mirror the query and
 * mutation trees, and enums whose EnumMember values give each member's wire name. DORRARIOQueries
 * and DORRARIOMutations are the two roots, each grouping result objects by area, and each property
 * below them holds the typed result of one field. Input objects are read through
 * GetPropertyValues, which pairs each camelCase field name with the property's current value. No
 * type here sends requests or keeps shared state; every class is a plain container that other code
 * fills and reads.
 */
#pragma warning disable CS1591, CS0618
namespace TalmeTix.SDK.GraphQL
{

    /// <summary>
    /// UserInput
    /// </summary>
    public class UserInput : IGraphQlInputObject
    {
        /// <summary>
        /// Explicit implementation, so the method is reachable only through an IGraphQlInputObject
        /// reference, and because that interface is internal, only code in this assembly can call
        /// it. As an iterator it runs lazily: property values are read when the sequence is
        /// enumerated, not when the method is called, so a value changed in between is the one that
        /// comes out.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The Name strings are the wire field names and must match the schema exactly;
            // renaming the C# property does not change them. Every field is yielded even when its
            // value is null, so whatever reads this sequence decides what a null means.
            yield return new InputPropertyInfo { Name = "email", Value = Email };
            yield return new InputPropertyInfo { Name = "firstname", Value = Firstname };
            yield return new InputPropertyInfo { Name = "lastname", Value = Lastname };
            yield return new InputPropertyInfo { Name = "websiteId", Value = WebsiteId };
            yield return new InputPropertyInfo { Name = "receiveBooster", Value = ReceiveBooster };
        }
        
        public string Email { get; set; }
        
        public string Firstname { get; set; }
        
        public string Lastname { get; set; }
        
        /// <summary>
        /// WebsiteId and ReceiveBooster are nullable, so an unset value stays null and is not
        /// confused with 0 or false.
        /// </summary>
        public int? WebsiteId { get; set; }
        
        public bool? ReceiveBooster { get; set; }
    }

    /// <summary>
    /// CredentialInput
    /// </summary>
    public class CredentialInput : IGraphQlInputObject
    {
        /// <summary>
        /// Same lazy pattern as UserInput, with two entries in a fixed order: login first, then
        /// password.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            yield return new InputPropertyInfo { Name = "login", Value = Login };
            yield return new InputPropertyInfo { Name = "password", Value = Password };
        }
        
        /// <summary>
        /// Login of the user
        /// </summary>
        [global::System.ComponentModel.Description("Login of the user")]
        public string Login { get; set; }
        
        /// <summary>
        /// Password of the user
        /// </summary>
        [global::System.ComponentModel.Description("Password of the user")]
        public string Password { get; set; }
    }

    /// <summary>
    /// RewardInputType
    /// </summary>
    public class RewardInputType : IGraphQlInputObject
    {
        /// <summary>
        /// The wire names here (behaviour, conditions, type) differ from the matching RewardType
        /// result properties (BehaviourReward, ConditionsReward, TypeReward), so a reward that was
        /// read back cannot be resent by copying property names one to one.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            yield return new InputPropertyInfo { Name = "behaviour", Value = Behaviour };
            yield return new InputPropertyInfo { Name = "description", Value = Description };
            yield return new InputPropertyInfo { Name = "daysToReach", Value = DaysToReach };
            // Conditions is yielded as the collection itself. Each RewardConditionInputType in it
            // is also an IGraphQlInputObject, so a reader that walks nested inputs gets their own
            // name-value pairs.
            yield return new InputPropertyInfo { Name = "conditions", Value = Conditions };
            yield return new InputPropertyInfo { Name = "type", Value = Type };
        }
        
        public EBehaviour? Behaviour { get; set; }
        
        public string Description { get; set; }
        
        public int? DaysToReach { get; set; }
        
        public global::System.Collections.Generic.ICollection<RewardConditionInputType> Conditions { get; set; }
        
        public ERewardType? Type { get; set; }
    }

    /// <summary>
    /// RewardConditionInputType
    /// </summary>
    public class RewardConditionInputType : IGraphQlInputObject
    {
        /// <summary>
        /// Three pairs in the same order as the properties: behaviourType, operator, value.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            yield return new InputPropertyInfo { Name = "behaviourType", Value = BehaviourType };
            yield return new InputPropertyInfo { Name = "operator", Value = Operator };
            yield return new InputPropertyInfo { Name = "value", Value = Value };
        }
        
        public EBehaviourType? BehaviourType { get; set; }
        
        public EOperator? Operator { get; set; }
        
        /// <summary>
        /// A decimal rather than a double, so a value such as 0.1 keeps its exact base-ten digits
        /// once it is set.
        /// </summary>
        public decimal? Value { get; set; }
    }

    /// <summary>
    /// DORRARIOQueries
    /// </summary>
    public class DORRARIOQueries
    {
        
        /// <summary>
        /// Contains all the queries about Goal
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the queries about Goal")]
        public GoalQuery Goal { get; set; }
        
        /// <summary>
        /// Contains all the queries about Reward
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the queries about Reward")]
        public RewardQuery Reward { get; set; }
        
        /// <summary>
        /// Contains all the queries about the User
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the queries about the User")]
        public UserQuery User { get; set; }
    }

    /// <summary>
    /// UserQuery
    /// </summary>
    public class UserQuery
    {
        
        /// <summary>
        /// Login an user with his email and password
        /// </summary>
        [global::System.ComponentModel.Description("Login an user with his email and password")]
        public LoggedUserType Login { get; set; }
        
        /// <summary>
        /// Get the user detail
        /// </summary>
        [global::System.ComponentModel.Description("Get the user detail")]
        public UserType User { get; set; }
        
        /// <summary>
        /// Null here means the field was never filled, which is distinct from false.
        /// </summary>
        public bool? UserExists { get; set; }
    }

    /// <summary>
    /// UserType
    /// </summary>
    public class UserType
    {
        /// <summary>
        /// Every value-type property on this class is nullable, so a field that was never set stays
        /// null instead of becoming 0 or false.
        /// </summary>
        public int? Age { get; set; }
        
        public EAvatar? Avatar { get; set; }
        
        /// <summary>
        /// User credentials
        /// </summary>
        [global::System.ComponentModel.Description("User credentials")]
        public CredentialType Credential { get; set; }
        
        /// <summary>
        /// Diaries of the user
        /// </summary>
        [global::System.ComponentModel.Description("Diaries of the user")]
        public global::System.Collections.Generic.ICollection<UserDiaryType> Diaries { get; set; }
        
        public string Email { get; set; }
        
        public string Firstname { get; set; }
        
        public string GeladaToken { get; set; }
        
        /// <summary>
        /// Goals and Rewards point to GoalType and UserRewardType, and each of those carries a User
        /// property of this type again. The object graph can therefore loop, so code that walks it
        /// recursively has to stop on its own.
        /// </summary>
        public global::System.Collections.Generic.ICollection<GoalType> Goals { get; set; }
        
        public bool? HasBooster { get; set; }
        
        public int? Height { get; set; }
        
        public int? Id { get; set; }
        
        public string Lastname { get; set; }
        
        public global::System.Collections.Generic.ICollection<ModuleType> Modules { get; set; }
        
        public global::System.Collections.Generic.ICollection<UserRewardType> Rewards { get; set; }
        
        /// <summary>
        /// This is a single ESettings value, but with that enum's bit layout it can hold several
        /// Off and Display bits at once. For example, StepCountReminderOff | DisplayDiary is 256 +
        /// 32768 = 33024.
        /// </summary>
        public ESettings? Settings { get; set; }
        
        public int? WebsiteId { get; set; }
        
        /// <summary>
        /// Weight is a decimal, while Height is an int.
        /// </summary>
        public decimal? Weight { get; set; }
    }

    /// <summary>
    /// GoalType
    /// </summary>
    public class GoalType
    {
        public global::System.DateTime? AchieveDate { get; set; }
        
        /// <summary>
        /// Links this user goal to an entry of the kind returned by GoalQuery.GetAvailableGoals;
        /// the answers given for this goal sit in UserGoalDetails.
        /// </summary>
        public AvailableGoalType AvailableGoal { get; set; }
        
        public global::System.DateTime? CreationDate { get; set; }
        
        public int? Id { get; set; }
        
        public UserType User { get; set; }
        
        public global::System.Collections.Generic.ICollection<UserGoalDetailOutputType> UserGoalDetails { get; set; }
        
        /// <summary>
        /// Both the User object and its UserId appear here. Nothing in this class ties them
        /// together, so either one can be filled without the other.
        /// </summary>
        public int? UserId { get; set; }
        
        public int? WebsiteId { get; set; }
    }

    /// <summary>
    /// AvailableGoalType
    /// </summary>
    public class AvailableGoalType
    {
        public EBehaviour? Behaviour { get; set; }
        
        public int? Id { get; set; }
        
        /// <summary>
        /// The catalog tree runs goal, then Questions, then Answers, and each level has its own
        /// Sort number.
        /// </summary>
        public global::System.Collections.Generic.ICollection<AvailableGoalQuestionType> Questions { get; set; }
        
        public int? Sort { get; set; }
        
        public string Title { get; set; }
    }

    /// <summary>
    /// AvailableGoalQuestionType
    /// </summary>
    public class AvailableGoalQuestionType
    {
        public global::System.Collections.Generic.ICollection<AvailableGoalQuestionAnswerType> Answers { get; set; }
        
        public int? Id { get; set; }
        
        public string Question { get; set; }
        
        public int? Sort { get; set; }
    }

    /// <summary>
    /// AvailableGoalQuestionAnswerType
    /// </summary>
    public class AvailableGoalQuestionAnswerType
    {
        public string Answer { get; set; }
        
        public bool? CustomValue { get; set; }
        
        public int? Id { get; set; }
        
        public int? Sort { get; set; }
    }

    /// <summary>
    /// UserGoalDetailOutputType
    /// </summary>
    public class UserGoalDetailOutputType
    {
        public int? Id { get; set; }
        
        /// <summary>
        /// The question and response are held as text, not as ids pointing into
        /// AvailableGoalQuestionType or its answers.
        /// </summary>
        public string Question { get; set; }
        
        public string Response { get; set; }
    }

    /// <summary>
    /// CredentialType
    /// </summary>
    public class CredentialType
    {
        /// <summary>
        /// Only the login comes back in results; the password from CredentialInput has no
        /// counterpart here.
        /// </summary>
        public string Login { get; set; }
    }

    /// <summary>
    /// ModuleType
    /// </summary>
    public class ModuleType
    {
        public int? Id { get; set; }
        
        public string Name { get; set; }
    }

    /// <summary>
    /// UserRewardType
    /// </summary>
    public class UserRewardType
    {
        public global::System.DateTime? AchieveDate { get; set; }
        
        public int? Id { get; set; }
        
        /// <summary>
        /// Joins a user to a reward definition. RewardId is the reference and RewardDetails is the
        /// expanded RewardType. AchieveDate belongs to each user, so it lives here rather than on
        /// RewardType.
        /// </summary>
        public RewardType RewardDetails { get; set; }
        
        public int? RewardId { get; set; }
        
        public UserType User { get; set; }
        
        public int? UserId { get; set; }
    }

    /// <summary>
    /// RewardType
    /// </summary>
    public class RewardType
    {
        /// <summary>
        /// The output names here end in Reward, unlike the Behaviour, Conditions and Type inputs of
        /// RewardInputType.
        /// </summary>
        public EBehaviour? BehaviourReward { get; set; }
        
        public global::System.Collections.Generic.ICollection<RewardConditionType> ConditionsReward { get; set; }
        
        public int? DaysToReach { get; set; }
        
        public string Description { get; set; }
        
        public int? Id { get; set; }
        
        public ERewardType? TypeReward { get; set; }
    }

    /// <summary>
    /// RewardConditionType
    /// </summary>
    public class RewardConditionType
    {
        /// <summary>
        /// Has the same three fields as RewardConditionInputType but does not implement
        /// IGraphQlInputObject, so it cannot be passed as input as it stands.
        /// </summary>
        public EBehaviourType? BehaviourType { get; set; }
        
        public EOperator? Operator { get; set; }
        
        public decimal? Value { get; set; }
    }

    /// <summary>
    /// UserDiaryType
    /// </summary>
    public class UserDiaryType
    {
        /// <summary>
        /// Behaviour and BehaviourType are separate enums, each with its own numbering, and nothing
        /// in this class checks that a pair belongs together.
        /// </summary>
        public EBehaviour? Behaviour { get; set; }
        
        public EBehaviourType? BehaviourType { get; set; }
        
        public global::System.DateTime? Date { get; set; }
        
        public int? DiaryId { get; set; }
        
        public int? UserId { get; set; }
        
        public decimal? Value { get; set; }
    }

    /// <summary>
    /// LoggedUserType
    /// </summary>
    public class LoggedUserType
    {
        /// <summary>
        /// The token string that UserQuery.Login returns; no expiry or other metadata travels with
        /// it.
        /// </summary>
        public string Bearer { get; set; }
    }

    /// <summary>
    /// GoalQuery
    /// </summary>
    public class GoalQuery
    {
        
        /// <summary>
        /// Get all the available goals
        /// </summary>
        [global::System.ComponentModel.Description("Get all the available goals")]
        public global::System.Collections.Generic.ICollection<AvailableGoalType> GetAvailableGoals { get; set; }
    }

    /// <summary>
    /// RewardQuery
    /// </summary>
    public class RewardQuery
    {
        
        /// <summary>
        /// Get all the available rewards
        /// </summary>
        [global::System.ComponentModel.Description("Get all the available rewards")]
        public global::System.Collections.Generic.ICollection<RewardType> AvailableRewards { get; set; }
    }

    /// <summary>
    /// DORRARIOMutations
    /// </summary>
    public class DORRARIOMutations
    {
        
        /// <summary>
        /// Contains all the mutations about the Administration
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the mutations about the Administration")]
        public AdministrationMutation Administration { get; set; }
        
        /// <summary>
        /// Contains all the mutations about Diary
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the mutations about Diary")]
        public DiaryMutation Diary { get; set; }
        
        /// <summary>
        /// Contains all the mutations about Goal
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the mutations about Goal")]
        public GoalMutation Goal { get; set; }
        
        /// <summary>
        /// Contains all the mutations about the Rewards
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the mutations about the Rewards")]
        public RewardMutation Rewards { get; set; }
        
        /// <summary>
        /// Contains all the mutations about the User
        /// </summary>
        [global::System.ComponentModel.Description("Contains all the mutations about the User")]
        public UserMutation User { get; set; }
    }

    /// <summary>
    /// GoalMutation
    /// </summary>
    public class GoalMutation
    {
        
        /// <summary>
        /// Add a goal for the connected user
        /// </summary>
        [global::System.ComponentModel.Description("Add a goal for the connected user")]
        public GoalType AddGoal { get; set; }
        
        /// <summary>
        /// Delete a specific goal
        /// </summary>
        [global::System.ComponentModel.Description("Delete a specific goal")]
        public bool? DeleteGoal { get; set; }
        
        /// <summary>
        /// Set a specific goal as complete
        /// </summary>
        [global::System.ComponentModel.Description("Set a specific goal as complete")]
        public bool? SetGoalAsComplete { get; set; }
        
        /// <summary>
        /// Update a goal of the connected user
        /// </summary>
        [global::System.ComponentModel.Description("Update a goal of the connected user")]
        public bool? UpdateGoal { get; set; }
    }

    /// <summary>
    /// DiaryMutation
    /// </summary>
    public class DiaryMutation
    {
        
        /// <summary>
        /// Add or update multiple diaries for the connected user
        /// </summary>
        [global::System.ComponentModel.Description("Add or update multiple diaries for the connected user")]
        public global::System.Collections.Generic.ICollection<UserDiaryType> AddDiariesOrUpdate { get; set; }

        /// <summary>
        /// Add or update a diary for the connected user
        /// </summary>
        [global::System.ComponentModel.Description("Add or update a diary for the connected user")]
        public UserDiaryType AddDiaryOrUpdate { get; set; }
    }

    /// <summary>
    /// UserMutation
    /// </summary>
    public class UserMutation
    {
        
        /// <summary>
        /// Activate an account, token from registration must be in the authorization header
        /// </summary>
        [global::System.ComponentModel.Description("Activate an account, token from registration must be in the authorization header")]
        public bool? ActivateAccount { get; set; }
        
        /// <summary>
        /// Enable or disable booster for an user
        /// </summary>
        [global::System.ComponentModel.Description("Enable or disable booster for an user")]
        public bool? EnableOrDisableBooster { get; set; }
        
        /// <summary>
        /// Allow the user to send a email to his email to recover his password
        /// </summary>
        [global::System.ComponentModel.Description("Allow the user to send a email to his email to recover his password")]
        public bool? ForgotPassword { get; set; }
        
        /// <summary>
        /// Register an user
        /// </summary>
        [global::System.ComponentModel.Description("Register an user")]
        public string RegisterUser { get; set; }
        
        /// <summary>
        /// resend the activation link
        /// </summary>
        [global::System.ComponentModel.Description("resend the activation link")]
        public bool? ResendActivationLink { get; set; }
        
        /// <summary>
        /// Reset password of an user with a GUID get from @ForgotPassword
        /// </summary>
        [global::System.ComponentModel.Description("Reset password of an user with a GUID get from @ForgotPassword")]
        public bool? ResetPassword { get; set; }
        
        /// <summary>
        /// Allow a connected user to select his avatar
        /// </summary>
        [global::System.ComponentModel.Description("Allow a connected user to select his avatar")]
        public bool? SelectAvatar { get; set; }
        
        /// <summary>
        /// Update the informations of an user, leave a field as null to not update it
        /// </summary>
        [global::System.ComponentModel.Description("Update the informations of an user, leave a field as null to not update it")]
        public UserType Update { get; set; }
        
        /// <summary>
        /// Update the gelada token of the connected
        /// </summary>
        [global::System.ComponentModel.Description("Update the gelada token of the connected")]
        public UserType UpdateGeladaToken { get; set; }
        
        /// <summary>
        /// Allow the connected user to change his password
        /// </summary>
        [global::System.ComponentModel.Description("Allow the connected user to change his password")]
        public string UpdatePassword { get; set; }
        
        /// <summary>
        /// Update the push notification of the token
        /// </summary>
        [global::System.ComponentModel.Description("Update the push notification of the token")]
        public bool? UpdatePushNotificationToken { get; set; }
    }

    /// <summary>
    /// DeleteUserType
    /// </summary>
    public class DeleteUserType
    {
        public bool? Status { get; set; }
    }

    /// <summary>
    /// RewardMutation
    /// </summary>
    public class RewardMutation
    {
        
        /// <summary>
        /// add a new reward [Admin method]
        /// </summary>
        [global::System.ComponentModel.Description("add a new reward [Admin method]")]
        public RewardType AddReward { get; set; }
        
        /// <summary>
        /// Update the rewards of all the users of the platform [Admin method]
        /// </summary>
        [global::System.ComponentModel.Description("Update the rewards of all the users of the platform [Admin method]")]
        public bool? CheckRewards { get; set; }
    }

    /// <summary>
    /// AdministrationMutation
    /// </summary>
    public class AdministrationMutation
    {
        
        /// <summary>
        /// Remind non connected user
        /// </summary>
        [global::System.ComponentModel.Description("Remind non connected user")]
        public bool? ConnexionReminder { get; set; }
        
        /// <summary>
        /// The export results reuse GoalType and UserType, but diaries get their own
        /// ExportUserDiaryType. That type adds FullName and WebsiteId to the UserDiaryType fields.
        /// </summary>
        public global::System.Collections.Generic.ICollection<ExportUserDiaryType> ExportUserDiaries { get; set; }
        
        public global::System.Collections.Generic.ICollection<GoalType> ExportUserGoals { get; set; }
        
        public global::System.Collections.Generic.ICollection<UserType> ExportUsersAccessedApp { get; set; }
        
        /// <summary>
        /// Update the password of an existing user
        /// </summary>
        [global::System.ComponentModel.Description("Update the password of an existing user")]
        public bool? UpdatePassword { get; set; }
    }

    /// <summary>
    /// ExportUserDiaryType
    /// </summary>
    public class ExportUserDiaryType
    {
        /// <summary>
        /// Has the same six fields as UserDiaryType, plus FullName and WebsiteId further down.
        /// </summary>
        public EBehaviour? Behaviour { get; set; }
        
        public EBehaviourType? BehaviourType { get; set; }
        
        public global::System.DateTime? Date { get; set; }
        
        public int? DiaryId { get; set; }
        
        public string FullName { get; set; }
        
        public int? UserId { get; set; }
        
        public decimal? Value { get; set; }
        
        public int? WebsiteId { get; set; }
    }

    /// <summary>
    /// EAvatar
    /// </summary>
    public enum EAvatar
    {
        /// <summary>
        /// Description holds the display text, and EnumMember Value is the name used by serializers
        /// that honour that attribute. The C# numbers 0 to 8 are separate from both, so changing a
        /// number leaves the wire string as it is.
        /// </summary>
        [global::System.ComponentModel.Description("Anna")]
        [global::System.Runtime.Serialization.EnumMember(Value = "ANNA")]
        Anna = 0,
        [global::System.ComponentModel.Description("Hamish")]
        [global::System.Runtime.Serialization.EnumMember(Value = "HAMISH")]
        Hamish = 1,
        [global::System.ComponentModel.Description("Izzy")]
        [global::System.Runtime.Serialization.EnumMember(Value = "IZZY")]
        Izzy = 2,
        [global::System.ComponentModel.Description("Narrator")]
        [global::System.Runtime.Serialization.EnumMember(Value = "NARRATOR")]
        Narrator = 3,
        [global::System.ComponentModel.Description("Seb")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SEB")]
        Seb = 4,
        [global::System.ComponentModel.Description("Sophia")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SOPHIA")]
        Sophia = 5,
        [global::System.ComponentModel.Description("Tristan")]
        [global::System.Runtime.Serialization.EnumMember(Value = "TRISTAN")]
        Tristan = 6,
        [global::System.ComponentModel.Description("Xavier")]
        [global::System.Runtime.Serialization.EnumMember(Value = "XAVIER")]
        Xavier = 7,
        [global::System.ComponentModel.Description("Abi")]
        [global::System.Runtime.Serialization.EnumMember(Value = "ABI")]
        Abi = 8
    }

    /// <summary>
    /// EBehaviour
    /// </summary>
    public enum EBehaviour
    {
        /// <summary>
        /// None is the only member here without a Description, so a Description lookup finds no
        /// attribute for it.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "NONE")]
        None = 0,
        [global::System.ComponentModel.Description("Exercise")]
        [global::System.Runtime.Serialization.EnumMember(Value = "EXERCISE")]
        Exercise = 1,
        /// <summary>
        /// The display text and the wire value differ here: Description says Diet, but the wire
        /// value is FOOD.
        /// </summary>
        [global::System.ComponentModel.Description("Diet")]
        [global::System.Runtime.Serialization.EnumMember(Value = "FOOD")]
        Food = 2,
        [global::System.ComponentModel.Description("Sleeping")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SLEEPING")]
        Sleeping = 3,
        /// <summary>
        /// SCREEN_TIME is also a wire value in EBehaviourType, but there ScreenTime is 7 rather
        /// than 4. Casting the number from one enum to the other lands on a different member: 4
        /// read as EBehaviourType is SometimesFoods.
        /// </summary>
        [global::System.ComponentModel.Description("Screen time")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SCREEN_TIME")]
        ScreenTime = 4,
        [global::System.ComponentModel.Description("Drinking")]
        [global::System.Runtime.Serialization.EnumMember(Value = "DRINKING")]
        Drinking = 5,
        [global::System.ComponentModel.Description("Alcohol")]
        [global::System.Runtime.Serialization.EnumMember(Value = "ALCOHOL")]
        Alcohol = 6,
        [global::System.ComponentModel.Description("Smoking")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SMOKING")]
        Smoking = 7,
        /// <summary>
        /// Feeling is 8 here but 12 in EBehaviourType; 8 read as EBehaviourType is AlcoholDrinks.
        /// </summary>
        [global::System.ComponentModel.Description("Feeling")]
        [global::System.Runtime.Serialization.EnumMember(Value = "FEELING")]
        Feeling = 8
    }

    /// <summary>
    /// EBehaviourType
    /// </summary>
    public enum EBehaviourType
    {
        [global::System.ComponentModel.Description("Activity minutes")]
        [global::System.Runtime.Serialization.EnumMember(Value = "ACTIVITY_MINUTES")]
        ActivityMinutes = 0,
        [global::System.ComponentModel.Description("Steps")]
        [global::System.Runtime.Serialization.EnumMember(Value = "STEPS")]
        Steps = 1,
        /// <summary>
        /// The wire value FRUITS is plural, while the Description is the singular Fruit, so match
        /// the wire string exactly.
        /// </summary>
        [global::System.ComponentModel.Description("Fruit")]
        [global::System.Runtime.Serialization.EnumMember(Value = "FRUITS")]
        Fruits = 2,
        [global::System.ComponentModel.Description("Sugary drinks")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SUGARY_DRINKS")]
        SugaryDrinks = 3,
        /// <summary>
        /// The wire value SOMETIMES_FOODS differs from the Description text Sometime foods.
        /// </summary>
        [global::System.ComponentModel.Description("Sometime foods")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SOMETIMES_FOODS")]
        SometimesFoods = 4,
        [global::System.ComponentModel.Description("Vegetables")]
        [global::System.Runtime.Serialization.EnumMember(Value = "VEGETABLES")]
        Vegetables = 5,
        [global::System.ComponentModel.Description("Sleep time")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SLEEP_TIME")]
        SleepTime = 6,
        [global::System.ComponentModel.Description("Screen time")]
        [global::System.Runtime.Serialization.EnumMember(Value = "SCREEN_TIME")]
        ScreenTime = 7,
        [global::System.ComponentModel.Description("Alcohol drinks")]
        [global::System.Runtime.Serialization.EnumMember(Value = "ALCOHOL_DRINKS")]
        AlcoholDrinks = 8,
        [global::System.ComponentModel.Description("Cigarettes")]
        [global::System.Runtime.Serialization.EnumMember(Value = "CIGARETTES")]
        Cigarettes = 9,
        /// <summary>
        /// StartSleeping, EndSleeping and Feeling carry question text as their Description, not a
        /// short label.
        /// </summary>
        [global::System.ComponentModel.Description("What time did you go to sleep ?")]
        [global::System.Runtime.Serialization.EnumMember(Value = "START_SLEEPING")]
        StartSleeping = 10,
        [global::System.ComponentModel.Description("What time did you wake up ?")]
        [global::System.Runtime.Serialization.EnumMember(Value = "END_SLEEPING")]
        EndSleeping = 11,
        [global::System.ComponentModel.Description("How are you feeling ?")]
        [global::System.Runtime.Serialization.EnumMember(Value = "FEELING")]
        Feeling = 12
    }

    /// <summary>
    /// EOperator
    /// </summary>
    public enum EOperator
    {
        /// <summary>
        /// No member of this enum has a Description, so only the EnumMember strings name these
        /// values outside the code.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "EQUAL")]
        Equal = 0,
        [global::System.Runtime.Serialization.EnumMember(Value = "RANGE")]
        Range = 1,
        [global::System.Runtime.Serialization.EnumMember(Value = "MINUS")]
        Minus = 2,
        [global::System.Runtime.Serialization.EnumMember(Value = "PLUS")]
        Plus = 3
    }

    /// <summary>
    /// ERewardType
    /// </summary>
    public enum ERewardType
    {
        /// <summary>
        /// The numbers rise from Bronze 0 through Silver 1 to Gold 2, so comparing the numeric
        /// values gives Bronze &lt; Silver &lt; Gold.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "BRONZE")]
        Bronze = 0,
        [global::System.Runtime.Serialization.EnumMember(Value = "SILVER")]
        Silver = 1,
        [global::System.Runtime.Serialization.EnumMember(Value = "GOLD")]
        Gold = 2
    }

    /// <summary>
    /// ESettings
    /// </summary>
    public enum ESettings
    {
        /// <summary>
        /// The values 0 to 6 fit in the low three bits, and the flag members start at bit 8, so the
        /// two groups never share a bit. None is 0 and so has no bit of its own.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "NONE")]
        None = 0,
        [global::System.Runtime.Serialization.EnumMember(Value = "AUTOMATIC_STEP_COUNTING")]
        AutomaticStepCounting = 1,
        [global::System.Runtime.Serialization.EnumMember(Value = "RECEIVE_REMINDERS_TO_COMPLETE_DIARY")]
        ReceiveRemindersToCompleteDiary = 2,
        [global::System.Runtime.Serialization.EnumMember(Value = "UPCOMING_AND_OVERDUE_GOAL_REMINDERS")]
        UpcomingAndOverdueGoalReminders = 3,
        [global::System.Runtime.Serialization.EnumMember(Value = "ACHIEVEMENTS_BADGE_RECEIVED")]
        AchievementsBadgeReceived = 4,
        [global::System.Runtime.Serialization.EnumMember(Value = "TURN_OFF_DATA_COLLECTION")]
        TurnOffDataCollection = 5,
        [global::System.Runtime.Serialization.EnumMember(Value = "RECEIVE_COMPLETE_DIARY_REMINDER")]
        ReceiveCompleteDiaryReminder = 6,
        /// <summary>
        /// The app keeps its switches as flags: each Off (or AllDays, Display) member is one bit,
        /// and each On member is the mask that clears its switch's bits when combined with &amp;.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "STEP_COUNT_REMINDER_OFF")]
        StepCountReminderOff = 1 << 8,
        /// <summary>
        /// ReminderDiaryOff is 512 and ReminderFoodRegistrationOff is 1024; both On members below
        /// clear these two bits together.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "REMINDER_DIARY_OFF")]
        ReminderDiaryOff = 1 << 9,
        [global::System.Runtime.Serialization.EnumMember(Value = "REMINDER_FOOD_REGISTRATION_OFF")]
        ReminderFoodRegistrationOff = 1 << 10,
        /// <summary>
        /// GoalReminderFrequencyAllDays is 2048, which is bit 11. It is cleared by the two
        /// GoalReminderFrequency members below, which share one value.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "GOAL_REMINDER_FREQUENCY_ALL_DAYS")]
        GoalReminderFrequencyAllDays = 1 << 11,
        [global::System.Runtime.Serialization.EnumMember(Value = "ACHIEVEMENTS_ACHIEVED_OFF")]
        AchievementsAchievedOff = 1 << 12,
        [global::System.Runtime.Serialization.EnumMember(Value = "GOAL_ACHIEVED_OFF")]
        GoalAchievedOff = 1 << 13,
        [global::System.Runtime.Serialization.EnumMember(Value = "USER_MESSAGES_OFF")]
        UserMessagesOff = 1 << 14,
        /// <summary>
        /// DisplayDiary, DisplayProgress and DisplayExercises are 32768, 65536 and 131072, and no
        /// member of this enum is the complement of any of them.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "DISPLAY_DIARY")]
        DisplayDiary = 1 << 15,
        [global::System.Runtime.Serialization.EnumMember(Value = "DISPLAY_PROGRESS")]
        DisplayProgress = 1 << 16,
        [global::System.Runtime.Serialization.EnumMember(Value = "DISPLAY_EXERCISES")]
        DisplayExercises = 1 << 17,
        /// <summary>
        /// StepCountReminderOn is ~256 = -257. For example, All &amp; StepCountReminderOn is 261888
        /// &amp; -257 = 261632, which is All with only bit 8 cleared.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "STEP_COUNT_REMINDER_ON")]
        StepCountReminderOn = ~StepCountReminderOff,
        /// <summary>
        /// ReminderDiaryOn and ReminderFoodRegistrationOn are both ~(512 | 1024) = -1537: one
        /// number under two names. Applying either with &amp; clears both reminder bits, and
        /// Enum.ToString on -1537 can show only one of the names.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "REMINDER_DIARY_ON")]
        ReminderDiaryOn = ~(ReminderDiaryOff | ReminderFoodRegistrationOff),
        [global::System.Runtime.Serialization.EnumMember(Value = "REMINDER_FOOD_REGISTRATION_ON")]
        ReminderFoodRegistrationOn = ~(ReminderDiaryOff | ReminderFoodRegistrationOff),
        /// <summary>
        /// GoalReminderFrequencyNotification and GoalReminderFrequencyNone are both ~2048 = -2049.
        /// Combined with &amp;, each clears bit 11 and leaves every other bit alone, so the two
        /// have the same effect.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "GOAL_REMINDER_FREQUENCY_NOTIFICATION")]
        GoalReminderFrequencyNotification = ~GoalReminderFrequencyAllDays,
        [global::System.Runtime.Serialization.EnumMember(Value = "GOAL_REMINDER_FREQUENCY_NONE")]
        GoalReminderFrequencyNone = ~GoalReminderFrequencyAllDays,
        /// <summary>
        /// AchievementsAchievedOn is ~4096 = -4097, which clears only bit 12.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "ACHIEVEMENTS_ACHIEVED_ON")]
        AchievementsAchievedOn = ~AchievementsAchievedOff,
        /// <summary>
        /// GoalAchievedOn and UserMessagesOn are both ~(8192 | 16384) = -24577, so either one
        /// clears bits 13 and 14 together.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "GOAL_ACHIEVED_ON")]
        GoalAchievedOn = ~(GoalAchievedOff | UserMessagesOff),
        [global::System.Runtime.Serialization.EnumMember(Value = "USER_MESSAGES_ON")]
        UserMessagesOn = ~(GoalAchievedOff | UserMessagesOff),
        /// <summary>
        /// All sets bits 8 to 17: 256 + 512 + … + 131072 = 2^18 − 2^8 = 261888. It includes none of
        /// the low values 1 to 6. The enum has no Flags attribute, so Enum.ToString prints a
        /// combined value that matches no member as its number, for example 33024.
        /// </summary>
        [global::System.Runtime.Serialization.EnumMember(Value = "ALL")]
        All = StepCountReminderOff | ReminderDiaryOff | ReminderFoodRegistrationOff | GoalReminderFrequencyAllDays | AchievementsAchievedOff | GoalAchievedOff | UserMessagesOff | DisplayDiary | DisplayProgress | DisplayExercises
    }

    /// <summary>
    /// Specifies formatting options.
    /// </summary>
    public enum Formatting
    {
        /// <summary>
        /// No special formatting is applied.
        /// </summary>
        None = 0,
        /// <summary>
        /// These are plain numbered values with no EnumMember attributes, unlike the wire enums
        /// above.
        /// </summary>
        Indented = 1
    }

    /// <summary>
    /// A description of an input object.
    /// </summary>
    internal interface IGraphQlInputObject
    {
        /// <summary>
        /// Each enumeration reruns the implementing iterator and rereads the current property
        /// values, so two enumerations of the same result can differ if a property changed between
        /// them.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<InputPropertyInfo> GetPropertyValues();
    }
}
#pragma warning restore
