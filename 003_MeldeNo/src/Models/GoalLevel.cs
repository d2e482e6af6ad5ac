/*
 * Current and target level values with their ids, plus a flag telling whether a value was set.
 */
namespace MeldeNo.Models
{
    public class GoalLevel
    {
        public int CurrentLevelId { get; set; }
        public int TargetLevelId { get; set; }
        public double CurrentLevel { get; set; }
        public double TargetLevel { get; set; }
        public bool IsValueSet { get; set; }
    }
}
