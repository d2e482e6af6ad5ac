/*
 * Adds or removes a bookmark on a content page for the token's user; each call returns a mutation
 * result.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.Bookmarks
{
    public interface IBookmarkMutation
    {
        Task<MutationDTO> InsertAsync(int contentPageId, string token);
        Task<MutationDTO> DeleteAsync(int contentPageId, string token);
    }
}
