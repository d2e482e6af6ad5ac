/*
 * Builds a GraphQL mutation that ends a tracked user flow step with status COMPLETED and asks back
 * its id.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.UserFlow
{
    public class Mutation_EndUserFlowStep
    {
        private readonly int trackingId;

        private string queryText;
        public string Query
        {
            // Generated from trackingId on each read until a text is assigned; for example,
            // tracking id 9 gives trackingId: 9.
            get => queryText ?? $@"
              mutation {{
                userFlowStepTrack {{
                  endUserFlowStep(trackingId: {trackingId}, status: COMPLETED) {{
                    id
                  }}
                }}
              }}
            ";
            set => queryText = value;
        }

        public Mutation_EndUserFlowStep(int trackingId)
        {
            this.trackingId = trackingId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
