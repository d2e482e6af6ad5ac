using Xamarin.Forms;

namespace MeldeNo.CustomRenderers
{
    /// <summary>
    /// A DatePicker drawn without its platform border (the platform renderers remove it); the
    /// progress page's date range uses it.
    /// </summary>
    public class BorderlessDatePicker : DatePicker
    {
    }
}
