/*
 * Enumerations for goals: progress status, list sort orders, goal actions and value levels.
 */
using System;

namespace MeldeNo.Models
{
    /// <summary>
    /// Values are explicit and not in workflow order: InProgress is three, after Achieved.
    /// </summary>
    public enum GoalsStatus
    {
        NotStarted = 0,
        NotAchieved = 1,
        Achieved = 2,
        InProgress = 3
    }

    /// <summary>
    /// No explicit values, so Type is zero and OverDue is three.
    /// </summary>
    public enum GoalSort
    {
        Type,
        Date,
        DueSoon,
        OverDue
    }

    /// <summary>
    /// NotSet, zero, is the default; the actions run from one to thirteen.
    /// </summary>
    public enum GoalActions
    {
        NotSet              = 0,
        StopSmoking         = 1,
        ReduceSmoking       = 2,
        StayNonSmoker       = 3,
        StopDrinking        = 4,
        ReduceDrinking      = 5,
        StayNonDrinker      = 6,
        ReduceScreenTime    = 7,
        IncreaseSleepTime   = 8,
        ReduceSleepTime     = 9,
        EatMoreFruit        = 10,
        EatMoreVegetables   = 11,
        IncreaseSteps       = 12,
        IncreaseMinutes     = 13,
    }

    public enum GoalValueLevel
    {
        None        = 0,
        Low         = 1,
        Medium      = 2,
        High        = 3
    }
}
