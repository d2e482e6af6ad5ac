/*
 * Bindable user profile holding identity, login and body details, settings, enabled modules and a
 * chosen avatar, with AvatarImage turning the avatar enum into an image name. Every member except
 * AvatarImage is an auto-property, so setting one raises no change notification.
 */
using System.Collections.Generic;
using TalmeTix.SDK.GraphQL;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Profile : BindableBase
    {
        public int? Id { get; set; }
        public int AvatarId { get; set; }

        public EAvatar EAvatar { get; set; }
        public string GeladaToken { get; set; }
        public string FirstName { get; set; }

        public string LastName { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public int Age { get; set; }
        public int Height { get; set; }
        public decimal Weight { get; set; }
        public ESettings Settings { get; set; }
        public List<ModuleType> Modules { get; set; }
        
        /// <summary>
        /// Computed on each read from EAvatar, not from AvatarId. Seven avatars map to names with
        /// an ic_ prefix, Abi maps to "abi", and any other value, including an undefined number,
        /// gives "none". Nothing raises a change for it, so a bound image updates only when the
        /// binding is read again.
        /// </summary>
        public string AvatarImage
        {
            get
            {
                switch (EAvatar)
                {
                    case EAvatar.Anna :
                        return "ic_anna";
                    
                    case EAvatar.Hamish :
                        return "ic_hamish";
                    
                    case EAvatar.Seb :
                        return "ic_seb";
                    
                    case EAvatar.Tristan :
                        return "ic_tristan";
                    
                    case EAvatar.Xavier :
                        return "ic_xavier";
                    
                    
                    case EAvatar.Izzy :
                        return "ic_izzy";

                       case EAvatar.Sophia :
                           return "ic_sophia";
                       
                       case EAvatar.Abi :
                           return "abi";
                       
                       
                    default:
                        return "none";
                }
            }
        }
    }
}
