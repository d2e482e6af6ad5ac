/*
 * Holds one selectable avatar picture with an optional name, age and thumbnail. Three constructors
 * fill more fields in turn, and any member a constructor does not take keeps its default. The
 * properties are plain auto-properties, so assigning them raises no change notification through
 * BindableBase.
 */
using TalmeTix.SDK.GraphQL;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Avatar: BindableBase
    {
        public int Id { get; set; }
        
        public EAvatar  EAvatar { get; set; }
        
        public string Name { get; set; }
        
        /// <summary>
        /// Age is stored as text, not as a number.
        /// </summary>
        public string Age { get; set; }
        
        public string ImageSource { get; set; }
        
        public string ImageThumbnailSource { get; set; }
        
        /// <summary>
        /// Leaves EAvatar at its enum default and Name, Age and the thumbnail null.
        /// </summary>
        public Avatar(int id, string imageSource)
        {
            Id = id;
            ImageSource = imageSource;
        }
        
        public Avatar(int id, string imageSource, EAvatar eAvatar)
        {
            Id = id;
            ImageSource = imageSource;
            EAvatar = eAvatar;
        }
        
        public Avatar(int id, string name, string imageSource, string imageThumbnail, EAvatar eAvatar, string age)
        {
            Id = id;
            Name = name;
            Age = age;
            ImageSource = imageSource;
            ImageThumbnailSource = imageThumbnail;
            EAvatar = eAvatar;
        }
    }
}
