// Stand-in for MagicGradients.GradientView (MagicGradients): a plain view that would paint the
// gradient its CSS style class gives it. It draws nothing here.
using Xamarin.Forms;

namespace MagicGradients
{
    public class GradientView : View
    {
    }
}
