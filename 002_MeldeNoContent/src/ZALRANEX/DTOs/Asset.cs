/*
 * Holds a stored file's key, name and content type, plus a nested GetAsset result.
 */
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class Asset
    {
        public string s3Key { get; set; }
        public string fileName { get; set; }
        public string contentType { get; set; }
        public string __typename { get; set; }

        public GetAsset getAsset { get; set; }
    }
}
