/*
 * Mutable record describing one stored file by asset id, content type, file name and s3Key.
 */
using GraphQL.Common;
namespace MeldeNo.Content.ZALRANEX.DTOs
{

    public class Location
    {
        public string assetId {get;set;}
        public string contentType { get; set; }
        public string fileName {get;set;}
        public string s3Key { get; set; }
        public string __typename { get; set; }

    }

}
