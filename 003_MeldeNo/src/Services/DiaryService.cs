/*
 * Reads and writes the user's diary entries through the shared GraphClient, building each GraphQL
 * document with the SDK query builders. Reads request every diary field within a date window.
 * Writes send a batch of entries for one calendar day.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;
using MeldeNo.Services;

namespace MeldeNo.Services
{
    public class DiaryService : BaseService, IDiaryService
    {
        /// <summary>
        /// Both dates pass through ToUnspecified before going into the query; the list is read from
        /// the "user" field of the response, nested as user.user.diaries.
        /// </summary>
        public async Task<List<UserDiaryType>> GetDiariesAsync(DateTime fromDate, DateTime toDate, int? userDiaryId, EBehaviourType? behaviourType)
        {
            var query = new DORRARIOQueriesQueryBuilder()
                .WithUser(new UserQueryQueryBuilder()
                    .WithUser(new UserTypeQueryBuilder()
                        .WithDiaries(new UserDiaryTypeQueryBuilder().WithAllFields(),
                        fromDate.ToUnspecified(),
                        toDate.ToUnspecified())))
            .Build(Formatting.Indented);

            var response = await graphClient.Post(query);
            response.Ensure();

            var qResult = response.GetDataFieldAs<UserQuery>("user");
            return (List<UserDiaryType>)qResult.User.Diaries;
        }


        public async Task<bool> InsertTodaysDiariesAsync(IEnumerable<UserDiaryInput> diaries, DateTime selectedDate)
        {
            var query = new DORRARIOMutationsQueryBuilder()
                .WithDiary(new DiaryMutationQueryBuilder()
                    .WithAddDiariesOrUpdate(new UserDiaryTypeQueryBuilder().WithAllFields(),
                        diaries,
                        selectedDate.Date.ToString("yyyy-MM-dd")
                        )
                )
                .Build(Formatting.Indented);

            var resultObject = await graphClient.Post(query);
            resultObject.Ensure();
            // The result is true whenever Ensure returns; no path here returns false.
            return true;
        }

    }
}
