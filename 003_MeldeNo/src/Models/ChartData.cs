/*
 * Holds one chart point: a numeric value, its label text and a weekday text.
 */
namespace MeldeNo.Models
{
    public class ChartData
    {
        public decimal Value { get; set; }
        public string ValueLabel { get; set; }
        public string DayOfTheWeek { get; set; }
    }
}
