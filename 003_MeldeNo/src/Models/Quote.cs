/*
 * An item with an id, a name, detail text and an image URI.
 */
namespace MeldeNo.Models
{
    public class Quote
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Detail { get; set; }
        public string ImageUri { get; set; }
    }
}
