/*
 * Groups the display texts for one behaviour and its behaviour type: a title, a question, an
 * example and a description.
 */
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class BehaviourInfo
    {
        public EBehaviour Behaviour { get; set; }
        public EBehaviourType BehaviourType { get; set; }

        public string Title { get; set; }
        public string Question { get; set; }
        public string ExampleText { get; set; }
        public string Description { get; set; }
    }
}
