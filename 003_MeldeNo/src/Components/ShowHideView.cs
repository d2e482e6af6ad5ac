/*
 * Defines a reusable content view whose label, HTML text, colours, thumbnail image and a nested
 * view are exposed as bindable properties, so pages can set or bind them from XAML or code. Each
 * CLR property is a thin wrapper that reads or writes its matching BindableProperty through
 * GetValue and SetValue, so bindings, styles and direct assignments all share one value store. No
 * property registers a validation or change callback, so setting one only stores the value and
 * raises the standard property-changed notification. The constructor runs InitializeComponent
 * before the view is used.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Expander;

namespace MeldeNo.Components
{
	public partial class ShowHideView : ContentView
	{
		/// <summary>
		/// Registered with default mode OneWay, so a binding on Label flows from source to view
		/// only; the empty-string default means an unset label reads as "" rather than null.
		/// </summary>
		public static readonly BindableProperty LabelProperty = Xamarin.Forms.BindableProperty.Create("Label", typeof(string), typeof(MeldeNo.Components.ShowHideView), string.Empty, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		/// <summary>
		/// Stored independently of IsTextOnly, with both flags defaulting to false.
		/// </summary>
		public static readonly BindableProperty IsIconOnlyProperty = Xamarin.Forms.BindableProperty.Create("IsIconOnly", typeof(bool), typeof(MeldeNo.Components.ShowHideView), false, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		public static readonly BindableProperty IsTextOnlyProperty = Xamarin.Forms.BindableProperty.Create("IsTextOnly", typeof(bool), typeof(MeldeNo.Components.ShowHideView), false, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		public static readonly BindableProperty HtmlProperty = Xamarin.Forms.BindableProperty.Create("Html", typeof(string), typeof(MeldeNo.Components.ShowHideView), string.Empty, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		/// <summary>
		/// Each colour defaults to Transparent, so an unset BorderColor, TitleTextColor or
		/// HeaderColor holds Transparent rather than a theme colour.
		/// </summary>
		public static readonly BindableProperty BorderColorProperty = Xamarin.Forms.BindableProperty.Create("BorderColor", typeof(Xamarin.Forms.Color), typeof(MeldeNo.Components.ShowHideView), Xamarin.Forms.Color.Transparent, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		public static readonly BindableProperty TitleTextColorProperty = Xamarin.Forms.BindableProperty.Create("TitleTextColor", typeof(Xamarin.Forms.Color), typeof(MeldeNo.Components.ShowHideView), Xamarin.Forms.Color.Transparent, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		public static readonly BindableProperty HeaderColorProperty = Xamarin.Forms.BindableProperty.Create("HeaderColor", typeof(Xamarin.Forms.Color), typeof(MeldeNo.Components.ShowHideView), Xamarin.Forms.Color.Transparent, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		/// <summary>
		/// Defaults to null, as does ShowHideSection, so anything reading these two must cope with
		/// an unset value.
		/// </summary>
		public static readonly BindableProperty ThumbImageSourceProperty = Xamarin.Forms.BindableProperty.Create("ThumbImageSource", typeof(Xamarin.Forms.ImageSource), typeof(MeldeNo.Components.ShowHideView), null, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		/// <summary>
		/// Lets a consumer supply a whole View as content, not just text.
		/// </summary>
		public static readonly BindableProperty ShowHideSectionProperty = Xamarin.Forms.BindableProperty.Create("ShowHideSection", typeof(Xamarin.Forms.View), typeof(MeldeNo.Components.ShowHideView), null, Xamarin.Forms.BindingMode.OneWay, null, null, null, null, null);

		public bool IsTextOnly
		{
			get
			{
				// The unboxing cast matches the bool type given at registration, and the false
				// default means GetValue does not return null here.
				return ((bool)(this.GetValue(IsTextOnlyProperty)));
			}
			set
			{
				this.SetValue(IsTextOnlyProperty, value);
			}
		}

		public bool IsIconOnly
		{
			get
			{
				return ((bool)(this.GetValue(IsIconOnlyProperty)));
			}
			set
			{
				this.SetValue(IsIconOnlyProperty, value);
			}
		}

		public string Label
		{
			get
			{
				return ((string)(this.GetValue(LabelProperty)));
			}
			set
			{
				this.SetValue(LabelProperty, value);
			}
		}

		public string Html
		{
			get
			{
				return ((string)(this.GetValue(HtmlProperty)));
			}
			set
			{
				this.SetValue(HtmlProperty, value);
			}
		}

		public Xamarin.Forms.Color TitleTextColor
		{
			get
			{
				return ((Xamarin.Forms.Color)(this.GetValue(TitleTextColorProperty)));
			}
			set
			{
				this.SetValue(TitleTextColorProperty, value);
			}
		}

		public Xamarin.Forms.Color BorderColor
		{
			get
			{
				return ((Xamarin.Forms.Color)(this.GetValue(BorderColorProperty)));
			}
			set
			{
				this.SetValue(BorderColorProperty, value);
			}
		}

		public Xamarin.Forms.Color HeaderColor
		{
			get
			{
				return ((Xamarin.Forms.Color)(this.GetValue(HeaderColorProperty)));
			}
			set
			{
				this.SetValue(HeaderColorProperty, value);
			}
		}

		public Xamarin.Forms.ImageSource ThumbImageSource
		{
			get
			{
				return ((Xamarin.Forms.ImageSource)(this.GetValue(ThumbImageSourceProperty)));
			}
			set
			{
				this.SetValue(ThumbImageSourceProperty, value);
			}
		}

		public Xamarin.Forms.View ShowHideSection
		{
			get
			{
				return ((Xamarin.Forms.View)(this.GetValue(ShowHideSectionProperty)));
			}
			set
			{
				this.SetValue(ShowHideSectionProperty, value);
			}
		}

		public ShowHideView()
		{
			// InitializeComponent belongs to the other half of this partial class and builds the
			// XAML-declared tree; named child elements are not available until it has run.
			InitializeComponent();
		}
	}
}
