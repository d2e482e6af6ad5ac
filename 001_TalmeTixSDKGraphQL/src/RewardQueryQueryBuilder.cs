/*
 * Selects the availableRewards query field. The caller supplies a RewardTypeQueryBuilder that
 * picks which reward fields come back, and WithAvailableRewards returns the builder type so calls
 * chain. Unlike getAvailableGoals in GoalQueryQueryBuilder, this field takes no arguments.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class RewardQueryQueryBuilder : GraphQlQueryBuilder<RewardQueryQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "availableRewards",
                IsComplex = true,
                QueryBuilderType = typeof(RewardTypeQueryBuilder)
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public RewardQueryQueryBuilder WithAvailableRewards(RewardTypeQueryBuilder rewardTypeQueryBuilder)
        {
            return WithObjectField("availableRewards", rewardTypeQueryBuilder);
        }

    }

#pragma warning restore 1591
}
