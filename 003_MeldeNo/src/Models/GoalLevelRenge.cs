namespace MeldeNo.Models
{
    /// <summary>
    /// Low, medium and high bounds for one behaviour type, each a From–To pair.
    /// </summary>
    public class GoalLevelRenge
    {
        public class Renge
        {
            public float From { get; set; }
            public float To { get; set; }
        }

        public BehaviourTypes BehaviourType { get; set; }
        public Renge Low { get; set; }
        public Renge Medium { get; set; }
        public Renge High { get; set; }
    }
}
