/*
 * Contract for listing available and user goals and for inserting, updating, completing and
 * deleting goals, each change reporting a bool.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
	public interface IGoalService
	{
		Task<List<AvailableGoalType>> GetAvailableGoalsAsync();
        Task<List<GoalType>> GetGoalsAsync();

        /// <summary>
        /// Insert is keyed by an available-goal id; the other changes take a goal id.
        /// </summary>
        Task<bool> InsertGoalAsync(List<UserGoalDetailType> goals, int availableGoalId);
        Task<bool> UpdateGoalAsync(List<UserGoalDetailType> goal, int goalId);
        Task<bool> SetGoalCompleteAsync(int goalId);
        Task<bool> DeleteGoalAsync(int goalId);
    }
}
