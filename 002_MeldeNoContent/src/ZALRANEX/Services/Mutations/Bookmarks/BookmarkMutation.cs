/*
 * Adds or removes the bookmark of one content page by turning a mutation builder into a
 * GraphQLRequest and sending it through a QueryProcessor chain with the caller's token. Both
 * methods use the same order of calls and return the deserialized MutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.Bookmarks;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.Bookmarks
{
    public class BookmarkMutation : IBookmarkMutation
    {
        public async Task<MutationDTO> InsertAsync(int contentPageId, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_AddBookmark(contentPageId).ToString()
            };
            // The result is read inside ContinueWith through x.Result, so if Perform's task faults
            // the awaited call fails with an AggregateException that wraps the original error.
            return await
                 new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }

        public async Task<MutationDTO> DeleteAsync(int contentPageId, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_RemoveBookmark(contentPageId).ToString()
            };
            return await
                 new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
