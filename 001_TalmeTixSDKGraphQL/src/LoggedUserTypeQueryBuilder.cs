/*
 * Selects the bearer scalar of a logged-user result. WithBearer is its only With method and
 * returns the builder type for chaining.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class LoggedUserTypeQueryBuilder : GraphQlQueryBuilder<LoggedUserTypeQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "bearer",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public LoggedUserTypeQueryBuilder WithBearer()
        {
            return WithScalarField("bearer");
        }

    }

#pragma warning restore 1591
}
