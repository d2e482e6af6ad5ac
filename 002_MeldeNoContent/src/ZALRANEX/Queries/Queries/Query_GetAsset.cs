/*
 * Builds a getAsset query for one asset id and selects its storage key, type, file name, tags,
 * transcript, alt text and focus point.
 */
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public class Query_GetAsset : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                return queryText ?? @"
              query {
                asset {
                  getAsset(assetId: " + FormatAssetId(assetId) + @") {
                    s3Key
                    contentType
                    assetId
                    alt
                    fileName
                    tags
                    transcript
                    alt
                    xAxisFocus
                    uploaded
                  }
                }
              }
            ";
            }
            set
            {
                this.queryText = value;
            }
        }

        private readonly string assetId;
        public Query_GetAsset(string assetId)
        {
            this.assetId = assetId;
        }

        /// <summary>
        /// Digits with an optional leading minus pass through as a GraphQL integer, e.g. "42" gives
        /// 42; anything else, such as "a1", is JSON-quoted into a string literal. \A and \z anchor
        /// the whole value, so 42 followed by a newline does not match and is quoted.
        /// </summary>
        private static string FormatAssetId(string value)
        {
            if (value != null && Regex.IsMatch(value, @"\A-?[0-9]+\z"))
            {
                return value;
            }
            return JsonConvert.ToString(value);
        }

        public override string ToString()
        {
            return this.Query;
        }
    }
}
