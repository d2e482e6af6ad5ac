// Stand-in for FFImageLoading.Forms' CachedImage: an Xamarin.Forms Image (Source, Aspect and the
// bindable IsLoading come from it) that also holds the cache settings and transformations it is
// given. The stand-in keeps no image cache of its own, so invalidating one has nothing to remove.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(
            nameof(CacheType), typeof(CacheType?), typeof(CachedImage), null);

        public static readonly BindableProperty CacheDurationProperty = BindableProperty.Create(
            nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage), null);

        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(
            nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public CacheType? CacheType
        {
            get => (CacheType?)GetValue(CacheTypeProperty);
            set => SetValue(CacheTypeProperty, value);
        }

        [TypeConverter(typeof(CacheDurationConverter))]
        public TimeSpan? CacheDuration
        {
            get => (TimeSpan?)GetValue(CacheDurationProperty);
            set => SetValue(CacheDurationProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();

        public static Task InvalidateCache(ImageSource source, CacheType cacheType, bool removeSimilar = false) =>
            Task.CompletedTask;
    }

    /// <summary>
    /// Reads a XAML CacheDuration such as "0" (days) or "0:05:00" as a TimeSpan.
    /// </summary>
    public class CacheDurationConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value) =>
            string.IsNullOrWhiteSpace(value) ? (object)null : TimeSpan.Parse(value, CultureInfo.InvariantCulture);
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        Memory,
        Disk,
        All,
        None
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        string Key { get; }
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Holds the circle crop settings given to it.
    /// </summary>
    public class CircleTransformation : FFImageLoading.Work.ITransformation
    {
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
        public string Key => $"CircleTransformation,borderSize={BorderSize},borderHexColor={BorderHexColor}";
    }
}

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public Task InvalidateCacheAsync(FFImageLoading.Cache.CacheType cacheType) => Task.CompletedTask;
    }
}
