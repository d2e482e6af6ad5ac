/*
 * Gives one behaviour type three bands, labelled Low, Medium and High, each with a From and a To
 * bound.
 */
namespace MeldeNo.Models
{
    public class GoalLevelRange
    {
        /// <summary>
        /// Holds one band's lower and upper bound as floats.
        /// </summary>
        public class Range
        {
            public float From { get; set; }
            public float To { get; set; }
        }

        public BehaviourTypes BehaviourType { get; set; }
        public Range Low { get; set; }
        public Range Medium { get; set; }
        public Range High { get; set; }
    }
}
