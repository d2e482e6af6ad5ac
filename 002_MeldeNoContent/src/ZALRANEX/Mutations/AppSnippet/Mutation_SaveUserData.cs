/*
 * Builds the GraphQL mutation text that saves an app's user data content for an app key, component
 * id and tracking id.
 */
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Mutations.AppSnippet
{
    public class Mutation_SaveUserData
    {
        private readonly string appApiKey;
        private readonly int appComponentId;
        private readonly int trackingId;
        private readonly string content;

        private string queryText;
        public string Query
        {
            // Generated on each read until a text is assigned, which then replaces it.
            // JsonConvert.ToString writes each string as a quoted, escaped literal, so content a"b
            // becomes "a\"b", and null becomes "".
            get => queryText ?? $@"
              mutation {{
                appUserData {{
                  saveUserData(
                    appApiKey: {JsonConvert.ToString(appApiKey ?? string.Empty)},
                    appComponentId: {appComponentId},
                    trackingId: {trackingId},
                    content: {JsonConvert.ToString(content ?? string.Empty)})
                }}
              }}
            ";
            set => queryText = value;
        }
        public Mutation_SaveUserData(string appApiKey, int appComponentId, int trackingId, string content)
        {
            this.appApiKey = appApiKey;
            this.appComponentId = appComponentId;
            this.trackingId = trackingId;
            this.content = content;
        }
        public override string ToString()
        {
            return Query;
        }
    }
}
