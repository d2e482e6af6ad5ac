/*
 * Loads the content sections of a content page for a given user flow step through GraphQL and
 * returns them deserialized into CSRootObject.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    /// <summary>
    /// Implements IContentSnippetQueries, so code that asks for that interface gets its section
    /// data from this class.
    /// </summary>
    public class ContentSectionQueries: IContentSnippetQueries
    {
        public async Task<CSRootObject> GetContentSections(int contentPageId, int userFlowStepId, string token)
        {
            QueryProcessor<CSRootObject> qp = new QueryProcessor<CSRootObject>();

            var request = new GraphQLRequest
            {
                Query = new Query_GetContentSections(contentPageId, userFlowStepId).ToString()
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
