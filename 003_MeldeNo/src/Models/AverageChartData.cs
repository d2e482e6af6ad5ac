/*
 * Pairs one behaviour with its average value in two public fields.
 */
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class AverageChartData
    {
        public decimal AverageValue;

        public EBehaviour Behaviour;
    }
}
