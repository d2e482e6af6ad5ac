// Stand-in for the Syncfusion.XForms.Popup namespace, which the app only imports (no type used).
namespace Syncfusion.XForms.Popup
{
    internal static class NamespaceMarker
    {
    }
}
