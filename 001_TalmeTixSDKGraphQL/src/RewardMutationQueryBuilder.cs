/*
 * Selects reward mutations. addReward passes a RewardInputType under the reward argument and
 * selects the created reward through a RewardTypeQueryBuilder, while checkRewards is a scalar
 * field.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class RewardMutationQueryBuilder : GraphQlQueryBuilder<RewardMutationQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "addReward",
                IsComplex = true,
                QueryBuilderType = typeof(RewardTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "checkRewards",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// reward is added without a null check, so a null input is stored under its key rather
        /// than omitted.
        /// </summary>
        public RewardMutationQueryBuilder WithAddReward(RewardTypeQueryBuilder rewardTypeQueryBuilder, RewardInputType reward)
        {
            var args = new Dictionary<string, object>();
            args.Add("reward", reward);
            return WithObjectField("addReward", rewardTypeQueryBuilder, args);
        }

        /// <summary>
        /// Takes neither arguments nor a sub-builder.
        /// </summary>
        public RewardMutationQueryBuilder WithCheckRewards()
        {
            return WithScalarField("checkRewards");
        }

    }

#pragma warning restore 1591
}
