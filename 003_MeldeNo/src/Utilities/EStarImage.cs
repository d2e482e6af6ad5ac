/*
 * Star states whose Description attributes hold gold and grey image file names.
 */
using System.ComponentModel;

namespace MeldeNo.Utilities
{
    public enum EStarImage
    {
        [Description("ic_star_gold.png")]
        Full,
        [Description("ic_star_grey.png")]
        Empty
    }
}
