/*
 * Builds a GraphQL query for appUserData.getUserData from an app key, component id and tracking
 * id; the field is selected with no sub-fields.
 */
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries.AppSnippet
{
    public class Query_GetUserData
    {
        private readonly string appApiKey;
        private readonly int appComponentId;
        private readonly int trackingId;

        public Query_GetUserData(string appApiKey, int appComponentId, int trackingId)
        {
            this.appApiKey = appApiKey;
            this.appComponentId = appComponentId;
            this.trackingId = trackingId;
        }
        /// <summary>
        /// When set, this text replaces the built query entirely and the constructor values are
        /// ignored.
        /// </summary>
        private string queryText;
        public string Query 
        {
            get
            {
                // JsonConvert.ToString quotes and escapes the key, so a value containing quotes or
                // backslashes still forms a valid GraphQL string; the two ints are written bare.
                return queryText ?? @"
              query {
                appUserData {
                  getUserData(
                    appApiKey: " + JsonConvert.ToString(appApiKey) + @",
                    appComponentId: " + appComponentId + @",
                    trackingId: " + trackingId + @")
                }
              }
            ";
            }
            set 
            {
                this.queryText = value; 
            }
        }
        public override string ToString()
        {
            return this.Query;
        }
    }
}
