namespace MeldeNo.Utilities
{
    /// <summary>
    /// The feeling a user picks for a day; the number is stored as the diary's feeling value.
    /// </summary>
    public enum FeelingRange
    {
        NO_ANSWER = 0,
        VERY_SAD = 1,
        SAD = 2,
        NEUTRAL = 3,
        SMILE = 4,
        HAPPY = 5
    }
}
