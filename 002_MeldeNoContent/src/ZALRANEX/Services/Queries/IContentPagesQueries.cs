/*
 * Fetches the content pages of one content group, by group id.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public interface IContentPagesQueries
    {
        Task<ContentPagesDTO> GetContentPages(int contentGroupId, string token);
    }
}
