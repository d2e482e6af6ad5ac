/*
 * Fetches one asset by its string id with the given token.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public interface IAssetQueries
    {
        Task<GetAssetDTO> GetAsset(string assetId, string token);
    }
}
