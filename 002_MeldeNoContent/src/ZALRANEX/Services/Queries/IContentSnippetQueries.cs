/*
 * Fetches the content sections of a page within a user flow step.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public interface IContentSnippetQueries
    {
        Task<CSRootObject> GetContentSections(int contentPageId, int userFlowStepId, string token);
    }
}
