/*
 * Holds an image source as a one-way bindable property; assigning it through the wrapper property
 * also invalidates every FFImageLoading cache layer kept for the new source.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Content.Common 
{ 
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageLoaderView : ContentView
    {
        public static readonly BindableProperty ImageLoaderSourceProperty =
            BindableProperty.Create("ImageLoaderSource", typeof(ImageSource), typeof(ImageLoaderView), null, BindingMode.OneWay);

        public ImageSource ImageLoaderSource
        {
            get => (ImageSource)GetValue(ImageLoaderSourceProperty);
            set
            {
                SetValue(ImageLoaderSourceProperty, value);
                // Runs after SetValue so the cache call reads the new value; it is not awaited, so
                // the setter returns before invalidation finishes.
                clearCache();
            }
         }
        private async void clearCache()
        {
            await CachedImage.InvalidateCache(ImageLoaderSource, FFImageLoading.Cache.CacheType.All, true);           
        }
        public ImageLoaderView()
        {
            InitializeComponent();
        }

    }
}
