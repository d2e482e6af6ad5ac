/*
 * Selects scalar fields of a diary entry; DiaryMutationQueryBuilder returns this shape from both
 * of its mutations. Each With method adds one field name without arguments and returns the builder
 * type. For example, .WithDate().WithValue() asks for date and value only.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class UserDiaryTypeQueryBuilder : GraphQlQueryBuilder<UserDiaryTypeQueryBuilder>
    {
        /// <summary>
        /// All six entries are scalars. The names must stay equal to the strings in the With
        /// methods, since both spell the same GraphQL field.
        /// </summary>
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "behaviour",
            },
            new FieldMetadata
            {
                Name = "behaviourType",
            },
            new FieldMetadata
            {
                Name = "date",
            },
            new FieldMetadata
            {
                Name = "diaryId",
            },
            new FieldMetadata
            {
                Name = "userId",
            },
            new FieldMetadata
            {
                Name = "value",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// behaviour and behaviourType here are output fields sharing their names with the input
        /// properties of UserDiaryInput.
        /// </summary>
        public UserDiaryTypeQueryBuilder WithBehaviour()
        {
            return WithScalarField("behaviour");
        }


        public UserDiaryTypeQueryBuilder WithBehaviourType()
        {
            return WithScalarField("behaviourType");
        }

        public UserDiaryTypeQueryBuilder WithDate()
        {
            return WithScalarField("date");
        }

        public UserDiaryTypeQueryBuilder WithDiaryId()
        {
            return WithScalarField("diaryId");
        }

        public UserDiaryTypeQueryBuilder WithUserId()
        {
            return WithScalarField("userId");
        }

        public UserDiaryTypeQueryBuilder WithValue()
        {
            return WithScalarField("value");
        }

    }

#pragma warning restore 1591
}
