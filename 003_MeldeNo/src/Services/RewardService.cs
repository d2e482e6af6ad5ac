/*
 * Fetches the current user's rewards with one GraphQL query and returns them sorted by achieve
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;

namespace MeldeNo.Services
{
    public class RewardService: BaseService, IRewardService
    {
        public async Task<List<UserRewardType>> GetRewardsAsync()
        {
            // For each reward, the query selects its achieve date and its reward details:
            // description, behaviour reward, type and the behaviour type of each condition.
            var queryBuilder = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithUser(
                    new UserTypeQueryBuilder().WithRewards(
                        new UserRewardTypeQueryBuilder().WithAchieveDate().WithRewardDetails(
                            new RewardTypeQueryBuilder().WithDescription().WithBehaviourReward()
                                .WithTypeReward().WithConditionsReward(new RewardConditionTypeQueryBuilder().WithBehaviourType())))));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            var rewards = responsePost.GetDataFieldAs<UserQuery>("user").User.Rewards;

            // OrderBy sorts ascending and is stable, so rewards with equal AchieveDate keep the
            // order in which they arrived. If Rewards is null, OrderBy throws
            // ArgumentNullException.
            return rewards.OrderBy(r => r.AchieveDate).ToList();
        }
    }
}
