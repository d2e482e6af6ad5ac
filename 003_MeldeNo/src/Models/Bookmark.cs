/*
 * Describes a bookmark that points at a content group and page, and picks an image resource name
 * from the group id. ModulesItems is not set by the constructor and stays null until something
 * assigns it.
 */
using System.Collections.Generic;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Bookmark : BindableBase
    {
        public Bookmark(int id, string title, int contentGroupId, int contentPageId)
        {
            BookmarkId = id;
            Title = title;
            ContentGroupId = contentGroupId;
            ContentPageId = contentPageId;
        }
        
        public int BookmarkId { get; set; }
        
        public string Title { get; set; }

        public int ContentGroupId { get; set; }

        public int ContentPageId { get; set; }
        
        public List<Group> ModulesItems { get; set; }
        
        public string ImageUri
        {
            get
            {
                // Maps a fixed set of group ids to image names. For example, ContentGroupId 20
                // gives "ic_sleep". Any other id, including 0, gives an empty string, so callers
                // get no image rather than an exception.
                switch (ContentGroupId)
                {
                    case 7:
                        return "setting_scene";
                    case 13:
                        return "ic_physical_activity";
                    case 16:
                        return "ic_screen_time";
                    case 17:
                        return "ic_diet";
                    case 20:
                        return "ic_sleep";
                    case 22:
                        return "ic_alcohol";
                    case 64:
                        return "ic_cigarette";
                    default:
                        return "";
                }
            }
        }
    }
}
