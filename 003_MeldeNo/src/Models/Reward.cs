/*
 * Reward record: an optional id, the behaviour and behaviour type it belongs to, its reward type,
 * its achieve date and a description.
 */
using System;
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class Reward
    {
        public int? RewardId { get; set; }
        
        public EBehaviour Behaviour { get; set; }
        
        public EBehaviourType BehaviourType { get; set; }
        
        public ERewardType RewardType { get; set; }
        
        public DateTime AchieveDate { get; set; }
        
        public string Description { get; set; }
    }
}
