/*
 * Fetches content groups of a project, filtered by a content type string.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public interface IContentGroupsQueries
    {
        Task<ContentGroupsDTO> GetContentGroups(string projectId, string contentType, string token);
    }
}
