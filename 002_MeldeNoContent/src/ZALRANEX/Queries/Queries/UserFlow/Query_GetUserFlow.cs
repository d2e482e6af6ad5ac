/*
 * Builds a getUserFlow query for one user flow id, returning each step with its completion and
 * status, the last page viewed, whether repeats are allowed, and the content group it points to
 * with that group's pages.
 */
using MeldeNo.Content.ZALRANEX.Queries.Queries;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries.UserFlow
{
    public class Query_GetUserFlow : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // userRepetition and lastViewedContentPage return only an id, so the caller needs
                // further queries for their details, such as Query_GetContentSections for the
                // page.
                return queryText ?? @"
              query {
                userFlow {
                  getUserFlow(userFlowId: "+ userFlowId + @") {
                    userFlowSteps {
                      id
                      sort
                      userFlowId
                      stepName
                      isComplete
                      userStatus
                      lastViewedContentPage {
                        id
                      }
                      repetitionAllowed
                       userRepetition{
                         id
                       }
                      contentGroup {
                        id
                        title
                        type
                        description
                        url
                        releaseDate
                        estimatedTime
                        iconAsset {
                          contentType
                          s3Key
                        }
                        status
                        sort
                        contentPages{
                          id
                          url
                          title
                          sort
                          status
                          isBookmarked
                        }
                      }
                    }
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

        /// <summary>
        /// Written into the text as a bare integer; a set queryText overrides it entirely.
        /// </summary>
        private readonly int userFlowId;

        /// <summary>
        /// No check is made on the id; 0 produces getUserFlow(userFlowId: 0).
        /// </summary>
        public Query_GetUserFlow(int userFlowId)
        {
            this.userFlowId = userFlowId;
        }

        public override string ToString()
        {
            return this.Query;
        }
    }
}
