/*
 * Selects fields of a reward a user has obtained: four scalars and two object fields.
 * rewardDetails is selected through a RewardTypeQueryBuilder and user through a
 * UserTypeQueryBuilder. Each With method adds one field and returns the builder type, and the
 * object-field methods need their sub-builder filled first.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class UserRewardTypeQueryBuilder : GraphQlQueryBuilder<UserRewardTypeQueryBuilder>
    {
        /// <summary>
        /// rewardDetails and user are the two complex entries. Alongside them, rewardId and userId
        /// are plain scalars that need no sub-builder.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "achieveDate",
            },
            new FieldMetadata
            {
                Name = "id",
            },
            new FieldMetadata
            {
                Name = "rewardDetails",
                IsComplex = true,
                QueryBuilderType = typeof(RewardTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "rewardId",
            },
            new FieldMetadata
            {
                Name = "user",
                IsComplex = true,
                QueryBuilderType = typeof(UserTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "userId",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;

        public UserRewardTypeQueryBuilder WithAchieveDate()
        {
            return WithScalarField("achieveDate");
        }

        public UserRewardTypeQueryBuilder WithId()
        {
            return WithScalarField("id");
        }


        /// <summary>
        /// Pass a prepared selection, for example new
        /// RewardTypeQueryBuilder().WithId().WithDescription(), to get those reward fields inside
        /// rewardDetails.
        /// </summary>
        public UserRewardTypeQueryBuilder WithRewardDetails(RewardTypeQueryBuilder rewardTypeQueryBuilder)
        {
            return WithObjectField("rewardDetails", rewardTypeQueryBuilder);
        }


        public UserRewardTypeQueryBuilder WithRewardId()
        {
            return WithScalarField("rewardId");
        }


        /// <summary>
        /// Takes the same UserTypeQueryBuilder type as the update mutations in
        /// UserMutationQueryBuilder.
        /// </summary>
        public UserRewardTypeQueryBuilder WithUser(UserTypeQueryBuilder userTypeQueryBuilder)
        {
            return WithObjectField("user", userTypeQueryBuilder);
        }


        public UserRewardTypeQueryBuilder WithUserId()
        {
            return WithScalarField("userId");
        }

    }

#pragma warning restore 1591
}
