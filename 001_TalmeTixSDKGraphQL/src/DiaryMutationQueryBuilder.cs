/*
 * Selects the two diary mutations, both of which return diary entries shaped by a
 * UserDiaryTypeQueryBuilder. WithAddDiariesOrUpdate passes a collection of UserDiaryInput together
 * with a date, while WithAddDiaryOrUpdate passes a single UserDiaryInput. Each input object
 * supplies its own behaviour, behaviourType and value properties.
 */
using System.Collections.Generic;
using TalmeTix.SDK;

// ReSharper disable once CheckNamespace
namespace TalmeTix.SDK.GraphQL
{
#pragma warning disable 1591

    public class DiaryMutationQueryBuilder : GraphQlQueryBuilder<DiaryMutationQueryBuilder>
    {
        private static readonly FieldMetadata[] AllFieldMetadata =
        {
            new FieldMetadata
            {
                Name = "addDiariesOrUpdate",
                IsComplex = true,
                QueryBuilderType = typeof(UserDiaryTypeQueryBuilder)
            },
            new FieldMetadata
            {
                Name = "addDiaryOrUpdate",
                IsComplex = true,
                QueryBuilderType = typeof(UserDiaryTypeQueryBuilder)
            } 
        };

        protected override IList<FieldMetadata> AllFields => AllFieldMetadata;


        /// <summary>
        /// Neither userDiaries nor date is checked for null, so a null is stored in args under its
        /// name rather than left out.
        /// </summary>
        public DiaryMutationQueryBuilder WithAddDiariesOrUpdate(UserDiaryTypeQueryBuilder userDiaryTypeQueryBuilder, IEnumerable<UserDiaryInput> userDiaries, object date)
        {
            var args = new Dictionary<string, object>();
            args.Add("userDiaries", userDiaries);
            args.Add("date", date);
            return WithObjectField("addDiariesOrUpdate", userDiaryTypeQueryBuilder, args);
        }


        /// <summary>
        /// Singular counterpart of WithAddDiariesOrUpdate: it takes one userDiary, has no date
        /// argument, and passes the same entry selection.
        /// </summary>
        public DiaryMutationQueryBuilder WithAddDiaryOrUpdate(UserDiaryTypeQueryBuilder userDiaryTypeQueryBuilder, UserDiaryInput userDiary)
        {
            var args = new Dictionary<string, object>();
            args.Add("userDiary", userDiary);
            return WithObjectField("addDiaryOrUpdate", userDiaryTypeQueryBuilder, args);
        }

    }

#pragma warning restore 1591
}
