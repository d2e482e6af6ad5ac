/*
 * Selects fields of a reward: five scalars and one object field, conditionsReward, whose parts are
 * chosen with a RewardConditionTypeQueryBuilder. The same builder type is accepted by
 * RewardQueryQueryBuilder, RewardMutationQueryBuilder.WithAddReward and
 * UserRewardTypeQueryBuilder.WithRewardDetails, so a change to it affects all three places.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class RewardTypeQueryBuilder : GraphQlQueryBuilder<RewardTypeQueryBuilder>
    {
        /// <summary>
        /// conditionsReward is the only complex entry. Its QueryBuilderType must stay
        /// RewardConditionTypeQueryBuilder to match the parameter of WithConditionsReward.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "behaviourReward",
            },
            new FieldMetadata
            {
                Name = "conditionsReward",
                IsComplex = true,
                QueryBuilderType = typeof(RewardConditionTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "daysToReach",
            },
            new FieldMetadata
            {
                Name = "description",
            },
            new FieldMetadata
            {
                Name = "id",
            },
            new FieldMetadata
            {
                Name = "typeReward",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public RewardTypeQueryBuilder WithBehaviourReward()
        {
            return WithScalarField("behaviourReward");
        }

        /// <summary>
        /// The caller builds the condition selection first, for instance new
        /// RewardConditionTypeQueryBuilder().WithOperator().WithValue(), and then passes it here.
        /// </summary>
        public RewardTypeQueryBuilder WithConditionsReward(RewardConditionTypeQueryBuilder rewardConditionTypeQueryBuilder)
        {
            return WithObjectField("conditionsReward", rewardConditionTypeQueryBuilder);
        }

        public RewardTypeQueryBuilder WithDaysToReach()
        {
            return WithScalarField("daysToReach");
        }

        public RewardTypeQueryBuilder WithDescription()
        {
            return WithScalarField("description");
        }

        public RewardTypeQueryBuilder WithId()
        {
            return WithScalarField("id");
        }

        public RewardTypeQueryBuilder WithTypeReward()
        {
            return WithScalarField("typeReward");
        }

    }

#pragma warning restore 1591
}
