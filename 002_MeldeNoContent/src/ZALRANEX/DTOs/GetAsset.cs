/*
 * Property bag describing a stored asset: storage key, content type, id, alt text, file name,
 * transcript and upload value. The tags and xAxisFocus properties are untyped objects.
 */
using MeldeNo.Content.ZALRANEX.Models;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class GetAsset
    {
        public string s3Key { get; set; }
        public string contentType { get; set; }
        public string assetId { get; set; }
        public string alt { get; set; }
        public string fileName { get; set; }
        public object tags { get; set; }
        public string transcript { get; set; }
        public object xAxisFocus { get; set; }
        public string uploaded { get; set; }
    }
}
