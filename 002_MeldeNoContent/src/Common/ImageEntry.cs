using Xamarin.Forms;

namespace MeldeNo.Content.Common
{
    /// <summary>
    /// An Entry drawn with an underline of LineColor.
    /// </summary>
    public class ImageEntry : Entry
    {
        public static readonly BindableProperty LineColorProperty = BindableProperty.Create(
            nameof(LineColor), typeof(Color), typeof(ImageEntry), Color.Default);

        public Color LineColor
        {
            get => (Color)GetValue(LineColorProperty);
            set => SetValue(LineColorProperty, value);
        }
    }
}
