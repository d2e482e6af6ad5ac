/*
 * Returns a fragment named app on ContentSnippetAppType that walks app versions down to each
 * component's files and their storage keys.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets
{
    class Fg_Snippet_Text : Fragment
    {
        /// <summary>
        /// Fg_ContentSections also defines a fragment named app, so the two texts cannot share one
        /// document.
        /// </summary>
        public override string ToString()
        {
            return @"fragment app on ContentSnippetAppType{
              app{
                versions{
                  appId
                  components{
                    title
                    description
                    files{
                      fileType
                      location{
                        s3Key
                        fileName
                      }
                    }
                  }
                }
              }
            }
            ";
        }
    }
}
