/*
 * Manages the user's goals through the shared GraphClient. It lists the goals a user may choose
 * and the user's own goals with their details, and it adds, updates, completes or deletes goals.
 * Each method builds a GraphQL document with the SDK builders, posts it and calls Ensure on the
 * response. The mutation methods return true once Ensure returns and read nothing from the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;
using MeldeNo.Services;

namespace MeldeNo.Services
{
    public class GoalService : BaseService, IGoalService
    {
        /// <summary>
        /// Reads the "goal" field of the response and copies its available goals into a new list.
        /// </summary>
        public async Task<List<AvailableGoalType>> GetAvailableGoalsAsync()
        {
            var query = 
                new DORRARIOQueriesQueryBuilder()
                .WithGoal(new  GoalQueryQueryBuilder()
                    .WithGetAvailableGoals(new AvailableGoalTypeQueryBuilder())
                    .WithAllFields())
                    .Build(Formatting.Indented);

            var response = await graphClient.Post(query);
            response.Ensure();

            var qResult = response.GetDataFieldAs<GoalQuery>("goal");
            return qResult.GetAvailableGoals.ToList();
        }

        /// <summary>
        /// Deletes by id; the mutation selects no fields in its reply.
        /// </summary>
        public async Task<bool> DeleteGoalAsync(int goalId)
        {
            var query = new DORRARIOMutationsQueryBuilder()
                .WithGoal(new GoalMutationQueryBuilder()
                .WithDeleteGoal(goalId))
                .Build(Formatting.Indented);

            var resultObject = await graphClient.Post(query);
            resultObject.Ensure();

            return true;
        }

        /// <summary>
        /// The mutation takes the detail rows and the available goal's id; only the new goal's id
        /// is requested back, and it is not read.
        /// </summary>
        public async Task<bool> InsertGoalAsync(List<UserGoalDetailType> goals, int availableGoalId)
        {
            var query = new DORRARIOMutationsQueryBuilder()
                .WithGoal(new GoalMutationQueryBuilder()
                    .WithAddGoal(new GoalTypeQueryBuilder()
                        .WithId(), goals, availableGoalId)
                        )
                .Build(Formatting.Indented);

            var resultObject = await graphClient.Post(query);
            resultObject.Ensure();

            return true;
        }

        /// <summary>
        /// Sends the replacement detail rows for the goal with goalId.
        /// </summary>
        public async Task<bool> UpdateGoalAsync(List<UserGoalDetailType> goals, int goalId)
        {
            var query = new DORRARIOMutationsQueryBuilder()
                .WithGoal(new GoalMutationQueryBuilder()
                    .WithUpdateGoal(goals, goalId)
                        )
                .Build(Formatting.Indented);

            var resultObject = await graphClient.Post(query);
            resultObject.Ensure();

            return true;
        }

        /// <summary>
        /// Marks the goal with goalId as complete; no reply fields are read.
        /// </summary>
        public async Task<bool> SetGoalCompleteAsync(int goalId)
        {
            var query = new DORRARIOMutationsQueryBuilder()
                .WithGoal(new GoalMutationQueryBuilder()
                    .WithSetGoalAsComplete(goalId)
                        )
                .Build(Formatting.Indented);

            var resultObject = await graphClient.Post(query);
            resultObject.Ensure();

            return true;
        }

        /// <summary>
        /// For each goal, the query selects id, achieve date, every field of its available goal and
        /// all detail fields, read from user.user.goals in the response.
        /// </summary>
        public async Task<List<GoalType>> GetGoalsAsync()
        {
            var query =
                new DORRARIOQueriesQueryBuilder()
                .WithUser(new UserQueryQueryBuilder()
                    .WithUser(new UserTypeQueryBuilder()
                    .WithGoals(new GoalTypeQueryBuilder()
                        .WithId()
                        .WithAchieveDate()
                        .WithAvailableGoal(new AvailableGoalTypeQueryBuilder()
                            .WithAllFields())
                        .WithUserGoalDetails(new UserGoalDetailOutputTypeQueryBuilder()
                        .WithAllFields())
                        )
                    )
                )
                .Build(Formatting.Indented);

            var response = await graphClient.Post(query);
            response.Ensure();

            var qResult = response.GetDataFieldAs<UserQuery>("user");
            // ToList copies the goals into a new list for the caller.
            return qResult.User.Goals.ToList();
        }
    }
}
