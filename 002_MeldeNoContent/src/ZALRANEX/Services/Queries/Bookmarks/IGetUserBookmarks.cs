/*
 * Reads the bookmarks of the user the token belongs to.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks
{
    public interface IGetUserBookmarks
    {
        Task<BookmarkDTO> GetAsync(string token);
    }
}
