/*
 * Builds a searchContentGroups query for one project and content group type, always asking for
 * both unpublished and published groups with their pages and section container ids.
 */
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public class Query_GetContentGroups : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // projectId goes in through JsonConvert.ToString and so is always sent as a quoted
                // string, e.g. 7 becomes "7", while contentType is inserted without quotes as an
                // enum value.
                return queryText ?? @"
                query {
                  contentGroup {
                    searchContentGroups(
                      projectId: " + JsonConvert.ToString(this.projectId) + @"
                      status: [UNPUBLISHED, PUBLISHED]
                      type: "+ contentType + @"
                    ) {
                      id
                      url
                      title
                      type
                      description
                      status
                      sort
                      contentPages {
                        id
                        title
                        url
                        contentSections {
                          sectionContainers {
                            id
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

        private readonly string projectId;
        private readonly string contentType;

        public Query_GetContentGroups(string projectId, string contentType)
        {
            // Because contentType is pasted unquoted, it must match the GraphQL name pattern:
            // COURSE passes, while "A B" or "X)" throws ArgumentException. A null value skips the
            // check.
            if (contentType != null && !Regex.IsMatch(contentType, @"\A[_A-Za-z][_0-9A-Za-z]*\z"))
            {
                throw new ArgumentException("Content type must be a GraphQL enum value.", nameof(contentType));
            }
            this.projectId = projectId;
            this.contentType = contentType;
        }
        public override string ToString()
        {
            return this.Query;
        }
    }
}
