/*
 * Builds a GraphQL mutation that starts a user flow step by step id and asks back the track's id
 * and its started and completed values.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.UserFlow
{
    public class Mutation_StartUserflowStep
    {
        private readonly int stepId;

        private string queryText;
        public string Query
        {
            // Generated from stepId on each read until a text is assigned to Query.
            get => queryText ?? $@"
              mutation {{
                userFlowStepTrack {{
                  startUserFlowStep(stepId: {stepId}) {{
                    id
                    started
                    completed
                  }}
                }}
              }}
            ";
            set => queryText = value;
        }

        public Mutation_StartUserflowStep(int stepId)
        {
            this.stepId = stepId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
