/*
 * Builds the selection for the administration mutation object. Each With method adds one named
 * field, either scalar or nested, and returns the builder type itself so calls can chain. Argument
 * values go into a dictionary keyed by GraphQL argument name and are passed along with the field.
 * AllFieldMetadata mirrors the With methods one for one: it names each field and, for object
 * fields, the builder type that selects inside them.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class AdministrationMutationQueryBuilder : GraphQlQueryBuilder<AdministrationMutationQueryBuilder>
    {
        /// <summary>
        /// Field names here must match the strings used in the With methods below. Entries with
        /// IsComplex set name the sub-builder type that their With method takes.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "connexionReminder",
            },
            new FieldMetadata
            {
                Name = "exportUserDiaries",
                IsComplex = true,
                QueryBuilderType = typeof(ExportUserDiaryTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "exportUserGoals",
                IsComplex = true,
                QueryBuilderType = typeof(GoalTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "exportUsersAccessedApp",
                IsComplex = true,
                QueryBuilderType = typeof(UserTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "updatePassword",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public AdministrationMutationQueryBuilder WithConnexionReminder()
        {
            return WithScalarField("connexionReminder");
        }

        /// <summary>
        /// Both dates are typed object and are added without a null check, so a null date is still
        /// stored in args under its key.
        /// </summary>
        public AdministrationMutationQueryBuilder WithExportUserDiaries(ExportUserDiaryTypeQueryBuilder exportUserDiaryTypeQueryBuilder, object startDate, object endDate)
        {
            var args = new Dictionary<string, object>();
            args.Add("startDate", startDate);
            args.Add("endDate", endDate);
            return WithObjectField("exportUserDiaries", exportUserDiaryTypeQueryBuilder, args);
        }

        public AdministrationMutationQueryBuilder WithExportUserGoals(GoalTypeQueryBuilder goalTypeQueryBuilder, object startDate, object endDate)
        {
            var args = new Dictionary<string, object>();
            args.Add("startDate", startDate);
            args.Add("endDate", endDate);
            return WithObjectField("exportUserGoals", goalTypeQueryBuilder, args);
        }

        public AdministrationMutationQueryBuilder WithExportUsersAccessedApp(UserTypeQueryBuilder userTypeQueryBuilder)
        {
            return WithObjectField("exportUsersAccessedApp", userTypeQueryBuilder);
        }

        /// <summary>
        /// Unlike the other argument-taking fields here, updatePassword selects no sub-fields, so
        /// it goes through the scalar overload with args.
        /// </summary>
        public AdministrationMutationQueryBuilder WithUpdatePassword(int websiteId, string password)
        {
            var args = new Dictionary<string, object>();
            args.Add("websiteId", websiteId);
            args.Add("password", password);
            return WithScalarField("updatePassword", args);
        }

    }

#pragma warning restore 1591
}
