/*
 * Notification record: title and description text, the behaviour it concerns, its notification and
 * action types, and its time.
 */
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class Notification
    {
        public string Title { get; set; }
        public string Description { get; set; }
        
        public EBehaviour Behaviour { get; set; }
        
        public ENotificationType Type { get; set; }
        
        public ENotificationActionType ActionType { get; set; }
        
        public System.DateTime Time { get; set; }
    }
}
