/*
 * Builds a GraphQL mutation that ends a content page completion for a tracking id with status
 * COMPLETED and asks back its ids.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.UserFlow
{
    public class Mutation_EndContentPageCompletion
    {
        private readonly int trackingId;

        private string queryText;
        public string Query
        {
            // Generated from trackingId on each read until a text is assigned; the generated
            // status is always COMPLETED.
            get => queryText ?? $@"
              mutation {{
                userFlowStepTrack {{
                  endContentPageCompletion(trackingId: {trackingId}, status: COMPLETED) {{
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

        public Mutation_EndContentPageCompletion(int trackingId)
        {
            this.trackingId = trackingId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
