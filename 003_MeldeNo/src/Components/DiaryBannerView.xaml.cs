/*
 * A Xamarin.Forms banner view with three bindable properties: a command, an image path, and a
 * quote collection. A change to the image path is pushed straight into the view's Image element.
 * The constructor builds the XAML and then fills the quotes with shuffled sample data, which a
 * later binding or assignment replaces.
 */
using MeldeNo.Extensions;
using MeldeNo.Models;
using MeldeNo.Utilities;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryBannerView : ContentView
    {
        /// <summary>
        /// No default value is given, so ShowAvatarCommand stays null until bound or set.
        /// </summary>
        public static readonly BindableProperty ShowAvatarCommandProperty = BindableProperty.Create(nameof(ShowAvatarCommand), typeof(ICommand), typeof(DiaryBannerView));

        public ICommand ShowAvatarCommand
        {
            get => (ICommand)GetValue(ShowAvatarCommandProperty);
            set => SetValue(ShowAvatarCommandProperty, value);
        }

        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(DiaryBannerView), string.Empty, BindingMode.OneWay, null, ImageSourceUpdated);

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        private static void ImageSourceUpdated(BindableObject sender, object oldValue, object newValue)
        {
            if (sender is DiaryBannerView control)
            {
                // A null value fails this type test, so setting ImageSource to null keeps the
                // previous picture.
                if (newValue is string imageSource)
                {
                    // The string is converted implicitly into an ImageSource.
                    control.Image.Source = imageSource;
                }
            }
        }

        public static readonly BindableProperty QuoteItemsProperty = BindableProperty.Create(nameof(QuoteItems), typeof(ObservableCollection<Quote>), typeof(DiaryBannerView));

        public ObservableCollection<Quote> QuoteItems
        {
            get => (ObservableCollection<Quote>)this.GetValue(QuoteItemsProperty);
            set => SetValue(QuoteItemsProperty, value);
        }

        public DiaryBannerView()
        {
            // This creates the XAML elements, including the Image that ImageSourceUpdated writes
            // to.
            this.InitializeComponent();

            this.QuoteItems = SampleData.Quotes().ShuffleList();
        }
    }
}
