/*
 * Selects scalar columns of an exported diary row, with one With method per field. None of them
 * takes arguments, and each returns the builder type so a caller picks columns by chaining, for
 * example new ExportUserDiaryTypeQueryBuilder().WithDate().WithValue(). It is the sub-builder that
 * AdministrationMutationQueryBuilder.WithExportUserDiaries takes.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class ExportUserDiaryTypeQueryBuilder : GraphQlQueryBuilder<ExportUserDiaryTypeQueryBuilder>
    {
        /// <summary>
        /// No entry sets IsComplex, so all eight fields are plain scalars. The set equals
        /// UserDiaryTypeQueryBuilder's fields plus fullName and websiteId.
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
                Name = "fullName",
            },
            new FieldMetadata
            {
                Name = "userId",
            },
            new FieldMetadata
            {
                Name = "value",
            },
            new FieldMetadata
            {
                Name = "websiteId",
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        public ExportUserDiaryTypeQueryBuilder WithBehaviour()
        {
            return WithScalarField("behaviour");
        }


        public ExportUserDiaryTypeQueryBuilder WithBehaviourType()
        {
            return WithScalarField("behaviourType");
        }

        public ExportUserDiaryTypeQueryBuilder WithDate()
        {
            return WithScalarField("date");
        }

        public ExportUserDiaryTypeQueryBuilder WithDiaryId()
        {
            return WithScalarField("diaryId");
        }

        /// <summary>
        /// Among the builders shown, fullName is selectable only on this export row, not on
        /// UserDiaryTypeQueryBuilder.
        /// </summary>
        public ExportUserDiaryTypeQueryBuilder WithFullName()
        {
            return WithScalarField("fullName");
        }

        public ExportUserDiaryTypeQueryBuilder WithUserId()
        {
            return WithScalarField("userId");
        }

        public ExportUserDiaryTypeQueryBuilder WithValue()
        {
            return WithScalarField("value");
        }

        /// <summary>
        /// websiteId is also the argument name that
        /// AdministrationMutationQueryBuilder.WithUpdatePassword sends; here it is selected as an
        /// output field.
        /// </summary>
        public ExportUserDiaryTypeQueryBuilder WithWebsiteId()
        {
            return WithScalarField("websiteId");
        }

    }

#pragma warning restore 1591
}
