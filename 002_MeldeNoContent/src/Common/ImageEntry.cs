/*
 * Declares bindable properties for an entry control: underline colour, image side, and image
 * height and width. Each value is kept in a BindableProperty so it can be bound or styled. Nothing
 * in this class reads the values.
 */
using Xamarin.Forms;

namespace MeldeNo.Content.Common
{
    /// <summary>
    /// Chooses which side of the entry the image takes.
    /// </summary>
    public enum ImageAlignment
    {
        Left,
        Right
    }

    /// <summary>
    /// An Entry drawn with an underline of LineColor, with room for an image of the given size on
    /// one side.
    /// </summary>
    public class ImageEntry : Entry
    {
        /// <summary>
        /// Registered with ImageEntry as the declaring type, so each instance holds its own value.
        /// Color.Default stands for no colour chosen.
        /// </summary>
        public static readonly BindableProperty LineColorProperty = BindableProperty.Create(
            nameof(LineColor), typeof(Color), typeof(ImageEntry), Color.Default);

        public static readonly BindableProperty ImageAlignmentProperty = BindableProperty.Create(
            nameof(ImageAlignment), typeof(ImageAlignment), typeof(ImageEntry), ImageAlignment.Left);

        /// <summary>
        /// Height and width both default to 40. They are plain ints with no range check, so any
        /// value is stored as given.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(
            nameof(ImageHeight), typeof(int), typeof(ImageEntry), 40);

        public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(
            nameof(ImageWidth), typeof(int), typeof(ImageEntry), 40);

        public Color LineColor
        {
            get => (Color)GetValue(LineColorProperty);
            set => SetValue(LineColorProperty, value);
        }

        public ImageAlignment ImageAlignment
        {
            get => (ImageAlignment)GetValue(ImageAlignmentProperty);
            set => SetValue(ImageAlignmentProperty, value);
        }

        public int ImageHeight
        {
            get => (int)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public int ImageWidth
        {
            get => (int)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }
    }
}
