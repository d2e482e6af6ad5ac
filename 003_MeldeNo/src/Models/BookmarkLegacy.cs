/*
 * Describes a bookmark like the integer-keyed Bookmark, but identifies it with a generated string.
 * It picks its image name from the content group id using the same table.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class BookmarkLegacy : BindableBase
    {
        public BookmarkLegacy(string title, int contentGroupId, int contentPageId)
        {
            // Guid format "N" gives 32 hex digits without hyphens, so each constructed instance
            // gets its own id. The public setter can still replace it afterwards.
            Id = Guid.NewGuid().ToString("N");
            Title = title;
            ContentGroupId = contentGroupId;
            ContentPageId = contentPageId;
        }
        
        public string Id{ get; set; }
        
        public string Title { get; set; }

        public int ContentGroupId { get; set; }

        public int ContentPageId { get; set; }
        
        public List<Group> ModulesItems { get; set; }
        
        public string ImageUri
        {
            get
            {
                // Unknown group ids fall to the default branch and return an empty string. For
                // example, 64 yields "ic_cigarette" but 65 yields "".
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
