/*
 * Contract returning a list of user rewards asynchronously.
 */
using GraphQL;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    public interface IRewardService
    {
        Task<List<UserRewardType>> GetRewardsAsync();
    }
}
