/*
 * Deserialisation shapes for a slider: Slider holds carousel settings such as arrows, dots,
 * autoplay, scroll and show counts and speed, plus a list of SliderItems, each carrying an asset
 * reference and a quote with its author.
 */
using System.Collections.Generic;
using MeldeNo.Content.ZALRANEX.Models;
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class Slider
    {
        public string animation { get; set; }
        public bool arrows { get; set; }
        public bool autoplay { get; set; }
        /// <summary>
        /// Nullable, so a slider sent without an autoplay speed keeps null instead of 0.
        /// </summary>
        public int? autoplaySpeed { get; set; }
        public string created { get; set; }
        public bool dots { get; set; }
        public bool infinite { get; set; }
        public int slidesToScroll { get; set; }
        public int slidesToShow { get; set; }
        public string type { get; set; }
        public int speed { get; set; }
        public List<SliderItem> sliderItems { get; set; }
        public string title { get; set; }
        public string __typename { get; set; }
    }

    public class SliderItem
    {
        /// <summary>
        /// The asset id is kept as a string, while asset holds the nested Asset with its storage
        /// key.
        /// </summary>
        public string assetId { get; set; }
        public Asset asset { get; set; }
        public string author { get; set; }
        public int id { get; set; }
        public string quote { get; set; }
        public string type { get; set; }
        public string __typename { get; set; }
        public string FilePath { get; set; }
    }

}
