/*
 * Code-behind for a content view that exposes a one-way bindable image source. Each assignment
 * through the property's setter also clears the FFImageLoading caches held for the new source.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Content.Common
{
    public partial class SliderImageLoaderView : ContentView
    {
        public static readonly BindableProperty ImageLoaderSourceProperty = BindableProperty.Create(
        propertyName: "ImageLoaderSource",
        returnType: typeof(ImageSource),
        declaringType: typeof(ImageLoaderView),
        defaultValue: default(ImageSource),
        defaultBindingMode: BindingMode.OneWay
        );

        public ImageSource ImageLoaderSource
        {
            get
            {

                return (ImageSource)GetValue(ImageLoaderView.ImageLoaderSourceProperty);
            }
            set
            {
                SetValue(ImageLoaderView.ImageLoaderSourceProperty, value);
                // This runs after the value is stored, so the cache for the new source is cleared.
                // The setter does not wait for the clearing to finish.
                clearCache();
            }
        }

        /// <summary>
        /// A binding updates the bindable property directly, so only assignments through the setter
        /// reach this method.
        /// </summary>
        async private void clearCache()
        {
           await FFImageLoading.Forms.CachedImage.InvalidateCache(ImageLoaderSource, FFImageLoading.Cache.CacheType.All, true);
        }
        public SliderImageLoaderView()
        {
            InitializeComponent();
        }
    }
    
}
