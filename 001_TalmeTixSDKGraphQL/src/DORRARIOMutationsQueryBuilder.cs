/*
 * Builds the root mutation operation. Its five fields each group one area of mutations, and each
 * With method nests the caller's prepared sub-builder under that field. A caller first fills a
 * sub-builder, for example an AdministrationMutationQueryBuilder with WithConnexionReminder, and
 * then passes it to WithAdministration. The result comes back typed as this builder, so further
 * areas can be chained.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class DORRARIOMutationsQueryBuilder : GraphQlQueryBuilder<DORRARIOMutationsQueryBuilder>
    {
        /// <summary>
        /// Every entry is complex, so none of these fields can be selected without a sub-builder of
        /// the listed type.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "administration",
                IsComplex = true,
                QueryBuilderType = typeof(AdministrationMutationQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "diary",
                IsComplex = true,
                QueryBuilderType = typeof(DiaryMutationQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "goal",
                IsComplex = true,
                QueryBuilderType = typeof(GoalMutationQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "rewards",
                IsComplex = true,
                QueryBuilderType = typeof(RewardMutationQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "user",
                IsComplex = true,
                QueryBuilderType = typeof(UserMutationQueryBuilder)
            } 
        };

        /// <summary>
        /// Sets the operation keyword to mutation. Among the builders shown, only this one
        /// overrides Prefix.
        /// </summary>
        protected override string Prefix => "mutation";
        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public DORRARIOMutationsQueryBuilder WithAdministration(AdministrationMutationQueryBuilder administrationMutationQueryBuilder)
        {
            return WithObjectField("administration", administrationMutationQueryBuilder);
        }


        public DORRARIOMutationsQueryBuilder WithDiary(DiaryMutationQueryBuilder diaryMutationQueryBuilder)
        {
            return WithObjectField("diary", diaryMutationQueryBuilder);
        }


        public DORRARIOMutationsQueryBuilder WithGoal(GoalMutationQueryBuilder goalMutationQueryBuilder)
        {
            return WithObjectField("goal", goalMutationQueryBuilder);
        }


        /// <summary>
        /// The field name is the plural rewards, while the sub-builder is
        /// RewardMutationQueryBuilder. The string must stay as written to match AllFieldMetadata.
        /// </summary>
        public DORRARIOMutationsQueryBuilder WithRewards(RewardMutationQueryBuilder rewardMutationQueryBuilder)
        {
            return WithObjectField("rewards", rewardMutationQueryBuilder);
        }


        public DORRARIOMutationsQueryBuilder WithUser(UserMutationQueryBuilder userMutationQueryBuilder)
        {
            return WithObjectField("user", userMutationQueryBuilder);
        }

    }

#pragma warning restore 1591
}
