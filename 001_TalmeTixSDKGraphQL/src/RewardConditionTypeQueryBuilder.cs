/*
 * Selects the three scalar parts of a reward condition, which
 * RewardTypeQueryBuilder.WithConditionsReward nests under conditionsReward. Each With method adds
 * one field without arguments and returns the builder type.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class RewardConditionTypeQueryBuilder : GraphQlQueryBuilder<RewardConditionTypeQueryBuilder>
    {
        /// <summary>
        /// None of these entries is complex, so this builder takes no sub-builders and ends its
        /// branch of the selection.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "behaviourType",
            },
            new FieldMetadata
            {
                Name = "operator",
            },
            new FieldMetadata
            {
                Name = "value",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public RewardConditionTypeQueryBuilder WithBehaviourType()
        {
            return WithScalarField("behaviourType");
        }

        /// <summary>
        /// operator appears here only as a field name string, not as the C# keyword, so it needs no
        /// escaping.
        /// </summary>
        public RewardConditionTypeQueryBuilder WithOperator()
        {
            return WithScalarField("operator");
        }

        public RewardConditionTypeQueryBuilder WithValue()
        {
            return WithScalarField("value");
        }

    }

#pragma warning restore 1591
}
