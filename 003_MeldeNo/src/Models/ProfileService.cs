/*
 * Keeps one Profile in memory per service instance, filled with fixed sample values when the
 * service is created.
 */
using MeldeNo.Services;

namespace MeldeNo.Models
{
    public class ProfileService : BaseService
    {
        public Profile Profile { get; set; }
        public ProfileService()
        {
            Profile = SetDummyProfile();
        }

        public Profile SetDummyProfile()
        {
            return new Profile
            {
                Id = 1,
                AvatarId = 1,
                Name = "John Smith", Email = "john@mail.example", Age = 13, Height = 165, Weight = 50,
            };
        }

        public Profile GetProfile()
        {
            return Profile;
        }

        /// <summary>
        /// A null argument is ignored and the stored profile is kept; only the Profile setter can
        /// clear it.
        /// </summary>
        public void SaveProfile(Profile profile)
        {
            if(profile != null)
            {
                Profile = profile;
            }
        }
    }
}
