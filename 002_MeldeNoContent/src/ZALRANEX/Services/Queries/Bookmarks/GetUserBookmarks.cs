/*
 * Fetches the user's bookmarks with a GraphQL query that takes no arguments, so only the
 * authorization token decides whose bookmarks come back. The response data is deserialized into
 * BookmarkDTO.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries.Bookmarks;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks
{
    public class GetUserBookmarks: IGetUserBookmarks
    {
		public async Task<BookmarkDTO> GetAsync(string token)
		{
			QueryProcessor<BookmarkDTO> qp = new QueryProcessor<BookmarkDTO>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetUserBookmarks().ToString()
			};

			return await qp
						.DefineAuthorization(token)
						.DefineRequest(request)
						.Validate()
						.Perform()
						.ContinueWith(c => c.Result.Deserialize(true));
		}
    }
}
