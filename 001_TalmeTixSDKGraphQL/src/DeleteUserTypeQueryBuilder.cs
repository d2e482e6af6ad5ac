/*
 * Selects the single status field of a user deletion result. This is the sub-builder type that
 * UserMutationQueryBuilder.WithDeleteUser expects, and WithStatus adds status as a scalar,
 * returning the builder type for chaining.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class DeleteUserTypeQueryBuilder : GraphQlQueryBuilder<DeleteUserTypeQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "status",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public DeleteUserTypeQueryBuilder WithStatus()
        {
            return WithScalarField("status");
        }

    }

#pragma warning restore 1591
}
