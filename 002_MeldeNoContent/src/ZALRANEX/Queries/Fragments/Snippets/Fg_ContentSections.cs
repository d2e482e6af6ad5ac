/*
 * Builds the GraphQL fragment definitions that Query_GetContentSections appends after its own
 * query, so every snippet spread there (form, quote, text, image and so on) resolves in the same
 * document. The two ids set in the constructor are written into the question fragment's answers
 * arguments, so the answers that come back are tied to one page and one tracked step. Nearly every
 * selection also asks for __typename, which lets a client tell the concrete snippet, configuration
 * or answer type of each object.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets
{
    /// <summary>
    /// Holds the two ids as settable properties, so they can change between construction and
    /// ToString; the text is rebuilt from the current values on each call.
    /// </summary>
    public class Fg_ContentSections
    {
        /// <summary>
        /// Written into answers(contentPageId: ...) as a bare integer literal, so only answers
        /// saved for this page come back.
        /// </summary>
        public int contentPageId { get; set; }
        /// <summary>
        /// Sent as the userFlowStepTrackId argument of answers. Both ids are ints, so each is
        /// written as a plain integer literal; for example 12 and 40 give answers(contentPageId:
        /// 12, userFlowStepTrackId: 40).
        /// </summary>
        public int userFlowStepId { get; set; }

        /// <summary>
        /// Stores the ids only; nothing is validated, so zero or negative values are sent to the
        /// server as written.
        /// </summary>
        public Fg_ContentSections(int contentPageId, int userFlowStepId)
        {
            this.contentPageId = contentPageId;
            this.userFlowStepId = userFlowStepId;
        }

        /// <summary>
        /// Returns one verbatim string of top-level fragment definitions with no operation, so it
        /// cannot be sent alone and must follow a query that spreads them. GraphQL rejects a
        /// document with a defined but unspread fragment, so the host query has to spread each
        /// snippet fragment defined here; the conf fragments are already spread inside question's
        /// configuration and need nothing from the host.
        /// </summary>
        public override string ToString()
        {
            // Inside form, snippets repeat a shorter spread list (text, image, video, audio and
            // question). The answers block picks one field per answer kind: text for the two text
            // types, a response id for radio and drop-down, a list of selected ids for checkbox,
            // and the stored number, slider value or date for the rest. singleTextConf and
            // multiTextConf alias description to singleText and multiText, so those two return it
            // under those keys while the other configurations keep description. slider (a slider
            // snippet with its items) and sliderConf (a question's slider settings with ticks) are
            // separate fragments on different types.
            return @"
            fragment form on ContentSnippetFormType {
              form {
                id
                title
                contentPages {
                  contentSections {
                    sectionContainers {
                      snippets {
                        id
                        sort
                        visible
                        type: __typename
                        __typename
                        ...text
                        ...image
                        ...video
                        ...audio
                        ...question
                      }
                      __typename
                    }
                    __typename
                  }
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment question on ContentSnippetQuestionType {
              configuration {
                ...singleTextConf
                ...multiTextConf
                ...radioConf
                ...checkboxConf
                ...dropDownListConf
                ...numberConf
                ...sliderConf
                ...matchConf
                ...calendarConf
                __typename
              }
              mandatory
              question
              answers(contentPageId: "+ this.contentPageId + @", userFlowStepTrackId: "+ this.userFlowStepId + @") {
                ... on QuestionAnswerSinglelineTextType {
                  text
                  __typename
                }
                ... on QuestionAnswerMultilineTextType {
                  text
                  __typename
                }
                ... on QuestionAnswerRadioType {
                  questionResponseRadioId
                  __typename
                }
                ... on QuestionAnswerCheckboxType {
                  selectedAnswers {
                    questionResponseCheckboxId
                    __typename
                  }
                  __typename
                }
                ... on QuestionAnswerDropDownListType {
                  questionResponseDropDownListId
                  __typename
                }
                ... on QuestionAnswerNumberType {
                  numberAnswered
                  __typename
                }
                ... on QuestionAnswerSliderType {
                  value
                  __typename
                }
                ... on QuestionAnswerCalendarType {
                  dateAnswered
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment code on ContentSnippetCodeType {
              location {
                assetId
                contentType
                fileName
                s3Key
                __typename
              }
              __typename
            }
            fragment audio on ContentSnippetAudioType {
              assetId
              asset {
                s3Key
                contentType
                fileName
                __typename
              }
              __typename
            }
            fragment document on ContentSnippetDocumentType {
              assetId
              asset {
                s3Key
                contentType
                fileName
                __typename
              }
              __typename
            }
            fragment spacer on ContentSnippetSpacerType {
              height
              lineBreak
              widthPercentage
              alignment
              __typename
            }
            fragment app on ContentSnippetAppType {
              appComponentId
              app {
                appApiKey
                description
                id
                title
                files {
                  appComponentId
                  fileType
                  id
                  locationId
                  location{
                    s3Key
                  }
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment button on ContentSnippetButtonType {
              hyperlink
              innerText
              foregroundColor
              fontColor
              backgroundColor
              __typename
            }
            fragment image on ContentSnippetImageType {
              assetId
              asset {
                s3Key
                contentType
                fileName
                __typename
              }
              __typename
            }
            fragment map on ContentSnippetMapType {
              longitude
              latitude
              zoom
              draggable
              grayscale
              __typename
            }
            fragment quote on ContentSnippetQuoteType {
              text
              author
              __typename
            }
            fragment text on ContentSnippetTextType {
              text
              __typename
 
            }
            fragment video on ContentSnippetVideoType {
              assetId
              asset {
                s3Key
                contentType
                fileName
                __typename
              }
              __typename
            }
            fragment calendarConf on Calendar {
              description
              id
              maxDate
              minDate
              defaultDate
              __typename
            }
            fragment checkboxConf on Checkbox {
              description
              id
              maxCheckedResponse
              responseSet {
                availableResponses {
                  id
                  label
                  questionResponseSetId
                  value
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment dropDownListConf on DropDownList {
              description
              id
              responseSet {
                availableResponses {
                  id
                  label
                  questionResponseSetId
                  value
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment matchConf on Match {
              description
              id
              randomise
              __typename
            }
            fragment multiTextConf on MultiText {
              multiText: description
              id
              maxLength
              minLength
              regex
              __typename
            }
            fragment numberConf on Number {
              description
              id
              __typename
            }
            fragment radioConf on Radio {
              description
              id
              responseSetID
              responseSet {
                availableResponses {
                  id
                  label
                  questionResponseSetId
                  value
                  __typename
                }
                __typename
              }
              __typename
            }
            fragment singleTextConf on SingleText {
              singleText: description
              id
              maxLength
              minLength
              regex
              __typename
            }
            fragment sliderConf on Slider {
              description
              id
              defaultValue
              maxValue
              minValue
              step
              ticks {
                label
                sliderValue
                __typename
              }
              __typename
            }
            fragment slider on ContentSnippetSliderType {
              sliderId
              slider {
                animation
                arrows
                autoplay
                autoplaySpeed
                created
                dots
                infinite
                slidesToScroll
                slidesToShow
                type
                speed
                sliderItems {
                  assetId
                  asset {
                    s3Key
                    type
                    __typename
                  }
                  author
                  id
                  quote
                  type
                  __typename
                }
                title
                __typename
              }
              __typename
            }
            ";
        }
    }
}
