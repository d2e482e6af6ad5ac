/*
 * Wraps a single Asset in its asset property.
 */
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class GetAssetDTO
    {
        public Asset asset { get; set; }
    }
}
