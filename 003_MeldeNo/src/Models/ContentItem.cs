/*
 * Describes one content module of a user flow. It holds the flow, step and tracking ids, page
 * counts, the last viewed page and state flags, plus an image name picked from its own Id.
 */
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class ContentItem : BindableBase
    {
        public int Id { get; set; }
        
        public int UserFlowId{ get; set; }
        
        public int UserFlowStepId { get; set; }
        
        /// <summary>
        /// This is nullable, so a missing last viewed page is null rather than 0.
        /// </summary>
        public int? LastViewedPageId { get; set; }
        
        public string Url { get; set; }
        
        public string Title { get; set; }
        
        public int TotalPageCount { get; set; }
        
        public int CompletedCount { get; set; }
        
        public int RepetitionAllowed { get; set; }
        
        public int ModuleTrackingId { get; set; }

        public bool IsCompleted { get; set; }
        
        public bool IsUnlocked{ get; set; }
        
        public bool IsRecommended { get; set; }
        
        public string ImageUri
        {
            get
            {
                // Unlike the bookmark types, this switch keys on Id itself. For example, Id 13
                // gives "ic_physical_activity", and unmapped ids give an empty string.
                switch (Id)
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
