/*
 * Enumerations for diary entries: measured behaviour types, behaviour categories and badge states,
 * each with explicit values and zero as the default.
 */
using MeldeNo.Utilities;

namespace MeldeNo.Models
{
    public enum BehaviourTypes
    {
        None        = 0,
        ActivityMinutes = 1,
        Steps = 2,
        Fruits = 3,
        Vegetables = 4,
        SleepHours = 5,
        ScreenMinutes = 6,
        Drinking = 7,
        Smoking = 8,

    }


    public enum Behaviours
    {
        None        = 0,
        Exercise    = 1,
        Food        = 2,
        Sleeping    = 3,
        ScreenTime  = 4,
        Drinking    = 5,
        Smoking     = 6,

    }

    /// <summary>
    /// NotSet is zero, so an unassigned badge reads NotSet; None is a separate value, three.
    /// </summary>
    public enum DiaryBadge
    {
        NotSet      = 0,
        Set         = 1,
        Star        = 2,
        None        = 3
    }

    /// <summary>
    /// Same names and values as Behaviours, zero to six.
    /// </summary>
    public enum EBehaviourTemp
    {
        None        = 0,
        Exercise    = 1,
        Food        = 2,
        Sleeping    = 3,
        ScreenTime  = 4,
        Drinking    = 5,
        Smoking     = 6,

    }
}
