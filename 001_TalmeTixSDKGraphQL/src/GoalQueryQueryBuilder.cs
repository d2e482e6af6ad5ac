/*
 * Selects the getAvailableGoals query field, whose items are shaped by an
 * AvailableGoalTypeQueryBuilder.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class GoalQueryQueryBuilder : GraphQlQueryBuilder<GoalQueryQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "getAvailableGoals",
                IsComplex = true,
                QueryBuilderType = typeof(AvailableGoalTypeQueryBuilder)
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// Both filters are optional: a null id or behaviour is left out of args entirely. Calling
        /// with neither gives an empty argument dictionary, while calling with id 3 alone gives the
        /// single entry id.
        /// </summary>
        public GoalQueryQueryBuilder WithGetAvailableGoals(AvailableGoalTypeQueryBuilder availableGoalTypeQueryBuilder, int? id = null, EBehaviour? behaviour = null)
        {
            var args = new Dictionary<string, object>();
            if (id != null) args.Add("id", id);
            if (behaviour != null) args.Add("behaviour", behaviour);
            return WithObjectField("getAvailableGoals", availableGoalTypeQueryBuilder, args);
        }

    }

#pragma warning restore 1591
}
