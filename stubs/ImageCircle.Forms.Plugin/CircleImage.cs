// Stand-in for ImageCircle.Forms.Plugin.Abstractions.CircleImage (ImageCircle plugin): an Image
// that the platform would clip to a circle. The app uses only the members Image already has.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}
