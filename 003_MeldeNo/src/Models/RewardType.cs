/*
 * Reward tiers Bronze, Silver and Gold, numbered zero to two.
 */
namespace MeldeNo.Models
{
    public enum RewardType
    {
        Bronze,
        Silver,
        Gold
    }
}
