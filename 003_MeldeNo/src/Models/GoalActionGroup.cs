/*
 * Bindable pair of behaviour and behaviour type, with no other state.
 */
using TalmeTix.SDK.GraphQL;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class GoalActionGroup : BindableBase
    {
        public EBehaviour Behaviour { get; set; }
        public EBehaviourType BehaviourType { get; set; }
    }
}
