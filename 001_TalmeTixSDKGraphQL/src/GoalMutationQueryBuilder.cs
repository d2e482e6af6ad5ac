/*
 * Selects goal mutations. Only addGoal is an object field, and it returns a goal shaped by a
 * GoalTypeQueryBuilder. deleteGoal, setGoalAsComplete and updateGoal are scalar fields added with
 * their arguments alone, and they take a userGoalId where addGoal takes an availableGoalId.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class GoalMutationQueryBuilder : GraphQlQueryBuilder<GoalMutationQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "addGoal",
                IsComplex = true,
                QueryBuilderType = typeof(GoalTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "deleteGoal",
            },
            new FieldMetadata
            {
                Name = "setGoalAsComplete",
            },
            new FieldMetadata
            {
                Name = "updateGoal",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// goalDetail carries question and response pairs as UserGoalDetailType input objects and
        /// is added even when null. availableGoalId is an int, so it is always present.
        /// </summary>
        public GoalMutationQueryBuilder WithAddGoal(GoalTypeQueryBuilder goalTypeQueryBuilder, IEnumerable<UserGoalDetailType> goalDetail, int availableGoalId)
        {
            var args = new Dictionary<string, object>();
            args.Add("goalDetail", goalDetail);
            args.Add("availableGoalId", availableGoalId);
            return WithObjectField("addGoal", goalTypeQueryBuilder, args);
        }


        public GoalMutationQueryBuilder WithDeleteGoal(int userGoalId)
        {
            var args = new Dictionary<string, object>();
            args.Add("userGoalId", userGoalId);
            return WithScalarField("deleteGoal", args);
        }

        /// <summary>
        /// Same single-argument shape as WithDeleteGoal; only the field name differs, so swapping
        /// the strings would select the other mutation.
        /// </summary>
        public GoalMutationQueryBuilder WithSetGoalAsComplete(int userGoalId)
        {
            var args = new Dictionary<string, object>();
            args.Add("userGoalId", userGoalId);
            return WithScalarField("setGoalAsComplete", args);
        }


        /// <summary>
        /// Takes the same goalDetail argument as WithAddGoal but targets an existing userGoalId,
        /// and selects no sub-fields.
        /// </summary>
        public GoalMutationQueryBuilder WithUpdateGoal(IEnumerable<UserGoalDetailType> goalDetail, int userGoalId)
        {
            var args = new Dictionary<string, object>();
            args.Add("goalDetail", goalDetail);
            args.Add("userGoalId", userGoalId);
            return WithScalarField("updateGoal", args);
        }

    }

#pragma warning restore 1591
}
