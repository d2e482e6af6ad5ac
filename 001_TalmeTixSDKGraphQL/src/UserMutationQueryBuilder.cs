/*
 * Selects user account mutations. Most fields return a scalar and go through WithScalarField with
 * their arguments. deleteUser, update, updateGeladaToken and updateSettings return objects and
 * also take a sub-builder: a DeleteUserTypeQueryBuilder for deleteUser and a UserTypeQueryBuilder
 * for the other three. Each With method that takes arguments builds a fresh dictionary keyed by
 * GraphQL argument name and returns the builder type, so several mutations can be chained on one
 * instance.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class UserMutationQueryBuilder : GraphQlQueryBuilder<UserMutationQueryBuilder>
    {
        /// <summary>
        /// Four entries are complex, matching the four With methods that accept a sub-builder. The
        /// rest are scalars whose With methods take only arguments or nothing.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "activateAccount",
            },
            new FieldMetadata
            {
                Name = "deleteUser",
                IsComplex = true,
                QueryBuilderType = typeof(DeleteUserTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "enableOrDisableBooster",
            },
            new FieldMetadata
            {
                Name = "forgotPassword",
            },
            new FieldMetadata
            {
                Name = "registerUser",
            },
            new FieldMetadata
            {
                Name = "resendActivationLink",
            },
            new FieldMetadata
            {
                Name = "resetPassword",
            },
            new FieldMetadata
            {
                Name = "selectAvatar",
            },
            new FieldMetadata
            {
                Name = "update",
                IsComplex = true,
                QueryBuilderType = typeof(UserTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "updateGeladaToken",
                IsComplex = true,
                QueryBuilderType = typeof(UserTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "updatePassword",
            },
            new FieldMetadata
            {
                Name = "updatePushNotificationToken",
            },
            new FieldMetadata
            {
                Name = "updateSettings",
                IsComplex = true,
                QueryBuilderType = typeof(UserTypeQueryBuilder)
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// activateAccount is added with no arguments at all, unlike resendActivationLink, which
        /// needs an email.
        /// </summary>
        public UserMutationQueryBuilder WithActivateAccount()
        {
            return WithScalarField("activateAccount");
        }


        /// <summary>
        /// userId is an int, so it is always added. The result selection is limited to what the
        /// DeleteUserTypeQueryBuilder asks for.
        /// </summary>
        public UserMutationQueryBuilder WithDeleteUser(DeleteUserTypeQueryBuilder deleteUserTypeQueryBuilder, int userId)
        {
            var args = new Dictionary<string, object>();
            args.Add("userId", userId);
            return WithObjectField("deleteUser", deleteUserTypeQueryBuilder, args);
        }


        /// <summary>
        /// recommendedModules is the only optional argument and is left out when null, while
        /// websiteId and enable are always added. For example, websiteId 7 with enable false and no
        /// modules gives exactly two entries, websiteId and enable.
        /// </summary>
        public UserMutationQueryBuilder WithEnableOrDisableBooster(int websiteId, bool enable, IEnumerable<int?> recommendedModules = null)
        {
            var args = new Dictionary<string, object>();
            args.Add("websiteId", websiteId);
            if (recommendedModules != null) args.Add("recommendedModules", recommendedModules);
            args.Add("enable", enable);
            return WithScalarField("enableOrDisableBooster", args);
        }


        public UserMutationQueryBuilder WithForgotPassword(string email)
        {
            var args = new Dictionary<string, object>();
            args.Add("email", email);
            return WithScalarField("forgotPassword", args);
        }


        /// <summary>
        /// user and credential are input objects added as given, with no null check.
        /// </summary>
        public UserMutationQueryBuilder WithRegisterUser(UserInput user, CredentialInput credential)
        {
            var args = new Dictionary<string, object>();
            args.Add("user", user);
            args.Add("credential", credential);
            return WithScalarField("registerUser", args);
        }


        public UserMutationQueryBuilder WithResendActivationLink(string email)
        {
            var args = new Dictionary<string, object>();
            args.Add("email", email);
            return WithScalarField("resendActivationLink", args);
        }


        /// <summary>
        /// guid and newPassword are both required strings and are added even if null.
        /// </summary>
        public UserMutationQueryBuilder WithResetPassword(string guid, string newPassword)
        {
            var args = new Dictionary<string, object>();
            args.Add("guid", guid);
            args.Add("newPassword", newPassword);
            return WithScalarField("resetPassword", args);
        }

        /// <summary>
        /// avatarType is a non-nullable EAvatar here, whereas WithUpdate takes an optional EAvatar?
        /// named avatar.
        /// </summary>
        public UserMutationQueryBuilder WithSelectAvatar(EAvatar avatarType)
        {
            var args = new Dictionary<string, object>();
            args.Add("avatarType", avatarType);
            return WithScalarField("selectAvatar", args);
        }


        /// <summary>
        /// Every argument after the sub-builder is optional, and each is added only when non-null,
        /// so args holds only the values the caller passed. For example, firstName set with weight
        /// 72.5 gives the two entries firstName and weight, while calling with no values gives an
        /// empty dictionary. An empty string is still non-null and is therefore added.
        /// </summary>
        public UserMutationQueryBuilder WithUpdate(UserTypeQueryBuilder userTypeQueryBuilder, string firstName = null, string lastName = null, decimal? weight = null, int? age = null, int? height = null, EAvatar? avatar = null)
        {
            var args = new Dictionary<string, object>();
            if (firstName != null) args.Add("firstName", firstName);
            if (lastName != null) args.Add("lastName", lastName);
            if (weight != null) args.Add("weight", weight);
            if (age != null) args.Add("age", age);
            if (height != null) args.Add("height", height);
            if (avatar != null) args.Add("avatar", avatar);
            return WithObjectField("update", userTypeQueryBuilder, args);
        }


        /// <summary>
        /// geladaToken is required. The user fields returned are those chosen by the supplied
        /// UserTypeQueryBuilder.
        /// </summary>
        public UserMutationQueryBuilder WithUpdateGeladaToken(UserTypeQueryBuilder userTypeQueryBuilder, string geladaToken)
        {
            var args = new Dictionary<string, object>();
            args.Add("geladaToken", geladaToken);
            return WithObjectField("updateGeladaToken", userTypeQueryBuilder, args);
        }


        /// <summary>
        /// Distinct from AdministrationMutationQueryBuilder.WithUpdatePassword, which keys on
        /// websiteId and password; this method takes oldPassword and newPassword instead.
        /// </summary>
        public UserMutationQueryBuilder WithUpdatePassword(string oldPassword, string newPassword)
        {
            var args = new Dictionary<string, object>();
            args.Add("oldPassword", oldPassword);
            args.Add("newPassword", newPassword);
            return WithScalarField("updatePassword", args);
        }


        public UserMutationQueryBuilder WithUpdatePushNotificationToken(string token)
        {
            var args = new Dictionary<string, object>();
            args.Add("token", token);
            return WithScalarField("updatePushNotificationToken", args);
        }


        /// <summary>
        /// settings is a collection of nullable ESettings values and is added as given, including
        /// when it is null.
        /// </summary>
        public UserMutationQueryBuilder WithUpdateSettings(UserTypeQueryBuilder userTypeQueryBuilder, IEnumerable<ESettings?> settings)
        {
            var args = new Dictionary<string, object>();
            args.Add("settings", settings);
            return WithObjectField("updateSettings", userTypeQueryBuilder, args);
        }

    }

#pragma warning restore 1591
}
