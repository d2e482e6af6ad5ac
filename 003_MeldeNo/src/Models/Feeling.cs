/*
 * Pairs an id with an icon name; both are set through the only constructor.
 */
namespace MeldeNo.Models
{
    public class Feeling
    {
        public int Id { get; set; }
        public string FeelingIcon { get; set; }
        
        
        public Feeling(int id, string feelingIcon)
        {
            Id = id;
            FeelingIcon = feelingIcon;
        }
            
    }
}
