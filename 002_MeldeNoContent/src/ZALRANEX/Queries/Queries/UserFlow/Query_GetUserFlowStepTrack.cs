/*
 * Builds a named getUserFlowStepTrack query that searches the tracks recorded for one user flow
 * step and returns each track's id with its started and completed values.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Queries.UserFlow
{
    public class Query_GetUserFlowStepTrack : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // The operation name is fixed in the text; the step id is a bare integer, e.g. 5
                // gives userFlowStepId: 5.
                return queryText ?? @"
              query getUserFlowStepTrack {
                userFlowStepTrack {
                  searchUserFlowStepTracks(userFlowStepId: " + userFlowStepId + @") {
                    id
                    started
                    completed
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
        private readonly int userFlowStepId;
        public Query_GetUserFlowStepTrack(int userFlowStepId) 
        {
            this.userFlowStepId = userFlowStepId;
        }

        public override string ToString()
        {
            return this.Query;
        }
    }
}
