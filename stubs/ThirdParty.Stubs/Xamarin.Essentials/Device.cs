// Stand-in for Xamarin.Essentials MainThread, DeviceInfo and DeviceDisplay, answered from
// Xamarin.Forms' own Device (whose platform services and Device.Info the phone host sets).
using System;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) =>
            Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public static DevicePlatform Create(string name) => new DevicePlatform(name);

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// The platform Xamarin.Forms runs on, or Unknown when no platform has been set up.
        /// </summary>
        public static DevicePlatform Platform
        {
            get
            {
                try
                {
                    var name = Xamarin.Forms.Device.RuntimePlatform;
                    return string.IsNullOrEmpty(name) ? DevicePlatform.Unknown : DevicePlatform.Create(name);
                }
                catch (InvalidOperationException)
                {
                    return DevicePlatform.Unknown;
                }
            }
        }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// Pixel size and density of the screen from Xamarin.Forms' Device.Info; a 0 by 0 screen of
        /// density 1 when no platform has set Device.Info.
        /// </summary>
        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                try
                {
                    var info = Xamarin.Forms.Device.Info;
                    return new DisplayInfo(info.PixelScreenSize.Width, info.PixelScreenSize.Height, info.ScalingFactor);
                }
                catch (InvalidOperationException)
                {
                    return new DisplayInfo(0, 0, 1);
                }
            }
        }
    }
}
