/*
 * A menu entry: its title, image and a page name.
 */
namespace MeldeNo.Models
{
    public class MenuApp
    {
        public string Title { get; set; }
        public string ImageUri { get; set; }
        public string PageName { get; set; }
    }
}
