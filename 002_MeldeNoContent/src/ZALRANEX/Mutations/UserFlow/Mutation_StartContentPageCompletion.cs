/*
 * Builds a GraphQL mutation that starts completion tracking of a page under a tracking id and asks
 * back the record's ids and user id.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.UserFlow
{
    public class Mutation_StartContentPageCompletion
    {
        private readonly int trackingId;
        private readonly int pageId;

        private string queryText;
        public string Query
        {
            get => queryText ?? $@"
              mutation {{
                userFlowStepTrack {{
                  startContentPageCompletion(trackingId: {trackingId}, pageId: {pageId}) {{
                    id
                    contentPageId
                    userFlowStepTrackId
                    userId
                  }}
                }}
              }}
            ";
            set => queryText = value;
        }

        /// <summary>
        /// Takes trackingId before pageId. Both are int, so a swapped call still compiles; for
        /// example, (3, 8) gives trackingId: 3, pageId: 8.
        /// </summary>
        public Mutation_StartContentPageCompletion(int trackingId, int pageId)
        {
            this.trackingId = trackingId;
            this.pageId = pageId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
