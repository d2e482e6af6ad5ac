using System;
using System.IO;
using System.Threading.Tasks;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;

namespace MeldeNo.Content.AWS
{
    /// <summary>
    /// Reads content files (images, videos, app HTML/CSS/JS) from the S3 bucket. The S3 address
    /// comes from the environment variable MELDENO_S3_URL; objects are addressed path-style,
    /// {address}/{bucket}/{key}.
    /// </summary>
    public class AWSObject
    {
        private const string BucketName = "meldeno-content";
        private const string DefaultS3Url = "https://s3.amazonaws.com";
        private const string AccessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
        private const string SecretAccessKey = "YOUR_AWS_SECRET_ACCESS_KEY";

        private readonly AmazonS3Client client;
        private readonly Uri serviceUrl;

        public AWSObject()
        {
            serviceUrl = new Uri(Environment.GetEnvironmentVariable("MELDENO_S3_URL") ?? DefaultS3Url);
            client = new AmazonS3Client(new BasicAWSCredentials(AccessKeyId, SecretAccessKey), new AmazonS3Config
            {
                ServiceURL = serviceUrl.AbsoluteUri,
                ForcePathStyle = true,
                AuthenticationRegion = "us-east-1",
            });
        }

        /// <summary>
        /// A signed GET address of the object, valid for one hour, that serves it inline under
        /// fileName.
        /// </summary>
        public string GetPreSignedURL(string fileName, string s3Key)
        {
            var request = new GetPreSignedUrlRequest
            {
                BucketName = BucketName,
                Key = s3Key,
                Verb = HttpVerb.GET,
                Expires = DateTime.UtcNow.AddHours(1),
                Protocol = serviceUrl.Scheme == Uri.UriSchemeHttp ? Protocol.HTTP : Protocol.HTTPS,
            };
            if (!string.IsNullOrEmpty(fileName))
                request.ResponseHeaderOverrides.ContentDisposition = $"inline; filename=\"{fileName}\"";
            return client.GetPreSignedURL(request);
        }

        /// <summary>
        /// The object's content as text.
        /// </summary>
        public async Task<string> GetObjectFromS3Async(string s3Key)
        {
            using (var response = await client.GetObjectAsync(BucketName, s3Key))
            using (var reader = new StreamReader(response.ResponseStream))
            {
                return await reader.ReadToEndAsync();
            }
        }
    }
}
