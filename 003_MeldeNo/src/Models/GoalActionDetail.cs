/*
 * Links a behaviour and behaviour type to a text describing the goal action.
 */
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class GoalActionDetail
    {
        public EBehaviour Behaviour { get; set; }
        public EBehaviourType BehaviourType { get; set; }
        public string GoalActionDescription { get; set; }
    }
}
