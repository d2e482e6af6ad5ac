/*
 * Builds the full query for the active sections of one content page: section, container and
 * snippet styling, the contentEvent animation settings at each of those three levels, and each
 * snippet's type-specific fields. The snippet spreads resolve against the fragments from
 * Fg_ContentSections, which is appended to the same text with the same page and step ids, so
 * question answers in the result belong to that page and step. Unlike the QueryBase classes, it
 * exposes the text through a lowercase query property.
 */
using MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public class Query_GetContentSections
    {
        /// <summary>
        /// A value set through query replaces the whole text, fragments included, so such a text
        /// must define every fragment it spreads itself.
        /// </summary>
        private string queryText;
        public string query
        {
            get
            {
                // status: [ACTIVE] limits the result to active sections. Each snippet returns its
                // type name twice, once aliased as type; the fourteen spreads listed here match
                // fragments of those same names in Fg_ContentSections.
                return queryText ?? @"
	        query {
              contentSection {
                searchContentSections(contentPageId: "+ contentPageId + @", status: [ACTIVE]) {
                  id
                  contentPageId
                  contentLayoutId
                  sort
                  backgroundColor
                  borderColor
                  style
                  contentEvent {
                      id
                      animation
                      animationDirection
                      entityId
                      style
                      event
                      eventDirection
                      eventTitle
                      infinite
                      millisecondDelay
                      millisecondSpeed
                      asset {
                        assetId
                        contentType
                        s3Key
                      }
                      backgroundColor
                      borderColor
                      titleColor
                      triggerStyle

                  }
                  sectionContainers {
                    id
                    sort
                    identifier
                    sectionId
                    backgroundColor
                    borderColor
                    contentEvent {
                      id
                      animation
                      animationDirection
                      entityId
                      style
                      event
                      eventDirection
                      eventTitle
                      infinite
                      millisecondDelay
                      millisecondSpeed
                      asset {
                        assetId
                        contentType
                        s3Key
                      }
                      backgroundColor
                      borderColor
                      titleColor
                      triggerStyle

                    }
                    snippets {
                      id
                      sort
                      visible
                      borderColor
                      backgroundColor
                      contentEvent {
                          id
                          animation
                          animationDirection
                          entityId
                          style
                          event
                          eventDirection
                          eventTitle
                          infinite
                          millisecondDelay
                          millisecondSpeed
                          asset {
                            assetId
                            contentType
                            s3Key
                          }
                          backgroundColor
                          borderColor
                          titleColor
                          triggerStyle
                      }
                      type: __typename
                      __typename
                      ...form
                      ...quote
                      ...text
                      ...image
                      ...video
                      ...audio
                      ...document
                      ...button
                      ...map
                      ...code
                      ...app
                      ...question
                      ...spacer
                      ...slider
                    }
                    __typename
                  }
                  __typename
                }
                __typename
            }
        }
            "+ new Fg_ContentSections(this.contentPageId, this.userFlowStepId)?.ToString();
            }
            set
            {
                this.queryText = value;
            }
        }
        /// <summary>
        /// Feeds both searchContentSections and the appended fragment's answers argument, so both
        /// parts filter by the same page.
        /// </summary>
        private readonly int contentPageId;
        /// <summary>
        /// Used only by the appended fragments, where it becomes the userFlowStepTrackId argument
        /// of answers.
        /// </summary>
        private readonly int userFlowStepId;
        public Query_GetContentSections(int contentPageId, int userFlowStepId)
        {
            this.contentPageId = contentPageId;
            this.userFlowStepId = userFlowStepId;
        }

        /// <summary>
        /// Returns a freshly built text on each call unless query was set.
        /// </summary>
        public override string ToString()
        {
            return this.query;
        }
    }
}
