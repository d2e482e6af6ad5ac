/*
 * Converts the main display's pixel size into density-independent units and flags narrow screens.
 */
using Xamarin.Essentials;

namespace MeldeNo.Utilities
{
    public static class DORRARIODeviceInfo
    {
        public static DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

        public static double GetDeviceWidth()
        {
            return (mainDisplayInfo.Width / mainDisplayInfo.Density);
        }

        public static double GetDeviceHeight()
        {
            return (mainDisplayInfo.Height / mainDisplayInfo.Density);
        }

        public static bool IsSmall()
        {
            // Example: 1125 pixels at density 3 gives 375, which is below 376, so the screen
            // counts as small.
            if (GetDeviceWidth() < 376)
                return true;

            return false;
        }
    }
}
