/*
 * Builds a dashboard tile in code. The bindable properties hold the tile's data, and the
 * constructor binds each child element to them with the view itself as the binding source, so the
 * tile follows its own properties whatever its BindingContext is. The main image and three overlay
 * images share the top grid cell, the label sits in the row below, and one tap recognizer on the
 * whole view forwards Command and CommandParameter.
 */
using System.Windows.Input;
using MeldeNo.Converters;
using Xamarin.Forms;

namespace MeldeNo.Components
{
    /// <summary>
    /// One module tile of the modules dashboard: the module's image and name, a star when it is
    /// completed, a mark when it is recommended and a lock until it is unlocked. A tap anywhere
    /// on the tile runs Command with CommandParameter.
    /// </summary>
    public class ModuleItemView : ContentView
    {
        /// <summary>
        /// Bound to the tap recognizer. Left null, a tap does nothing.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ModuleItemView));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ModuleItemView));

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ModuleItemView));

        /// <summary>
        /// Bound to the main image's HeightRequest and defaults to 60. The overlay images use fixed
        /// heights.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(ModuleItemView), 60d);

        /// <summary>
        /// Defaults to an empty string rather than null, so the label starts with no text.
        /// </summary>
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(ModuleItemView), string.Empty);

        /// <summary>
        /// Thickness(5, 0) is 5 on the left and right and 0 on top and bottom.
        /// </summary>
        public static readonly BindableProperty LabelMarginProperty =
            BindableProperty.Create(nameof(LabelMargin), typeof(Thickness), typeof(ModuleItemView), new Thickness(5, 0));

        public static readonly BindableProperty LockImageMarginProperty =
            BindableProperty.Create(nameof(LockImageMargin), typeof(Thickness), typeof(ModuleItemView), new Thickness(0));

        public static readonly BindableProperty RecommendedImageMarginProperty =
            BindableProperty.Create(nameof(RecommendedImageMargin), typeof(Thickness), typeof(ModuleItemView), new Thickness(0));

        /// <summary>
        /// The three flags default to false: no star, no recommended mark, and the lock not hidden.
        /// </summary>
        public static readonly BindableProperty IsCompletedProperty =
            BindableProperty.Create(nameof(IsCompleted), typeof(bool), typeof(ModuleItemView), false);

        public static readonly BindableProperty IsRecommendedProperty =
            BindableProperty.Create(nameof(IsRecommended), typeof(bool), typeof(ModuleItemView), false);

        public static readonly BindableProperty IsLockHiddenProperty =
            BindableProperty.Create(nameof(IsLockHidden), typeof(bool), typeof(ModuleItemView), false);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public double ImageHeight
        {
            get => (double)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Thickness LabelMargin
        {
            get => (Thickness)GetValue(LabelMarginProperty);
            set => SetValue(LabelMarginProperty, value);
        }

        public Thickness LockImageMargin
        {
            get => (Thickness)GetValue(LockImageMarginProperty);
            set => SetValue(LockImageMarginProperty, value);
        }

        public Thickness RecommendedImageMargin
        {
            get => (Thickness)GetValue(RecommendedImageMarginProperty);
            set => SetValue(RecommendedImageMarginProperty, value);
        }

        public bool IsCompleted
        {
            get => (bool)GetValue(IsCompletedProperty);
            set => SetValue(IsCompletedProperty, value);
        }

        public bool IsRecommended
        {
            get => (bool)GetValue(IsRecommendedProperty);
            set => SetValue(IsRecommendedProperty, value);
        }

        public bool IsLockHidden
        {
            get => (bool)GetValue(IsLockHiddenProperty);
            set => SetValue(IsLockHiddenProperty, value);
        }

        public ModuleItemView()
        {
            // Two Auto rows size to their content: row 0 holds the images, row 1 holds the label.
            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var image = new Image { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.Center };
            // source: this ties each binding to this view's own properties, not to the inherited
            // BindingContext.
            image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));
            image.SetBinding(HeightRequestProperty, new Binding(nameof(ImageHeight), source: this));
            // Children added to cell (0,0) later are drawn on top, so the overlays cover the main
            // image in the order they are added.
            grid.Children.Add(image, 0, 0);

            // Top-left overlay, 25 high. Its margin and visibility follow RecommendedImageMargin
            // and IsRecommended.
            var recommended = new Image { Source = "recommended.png", HeightRequest = 25, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
            recommended.SetBinding(MarginProperty, new Binding(nameof(RecommendedImageMargin), source: this));
            recommended.SetBinding(IsVisibleProperty, new Binding(nameof(IsRecommended), source: this));
            grid.Children.Add(recommended, 0, 0);

            // Top-right overlay, 25 high, shown when IsCompleted is true. It has no margin
            // property.
            var completed = new Image { Source = "ic_star_gold.png", HeightRequest = 25, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
            completed.SetBinding(IsVisibleProperty, new Binding(nameof(IsCompleted), source: this));
            grid.Children.Add(completed, 0, 0);

            // Centred overlay, 30 high. Its visibility comes from IsLockHidden through
            // InverseBooleanConverter.
            var locked = new Image { Source = "ic_lock.png", HeightRequest = 30, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            locked.SetBinding(MarginProperty, new Binding(nameof(LockImageMargin), source: this));
            locked.SetBinding(IsVisibleProperty, new Binding(nameof(IsLockHidden), converter: new InverseBooleanConverter(), source: this));
            grid.Children.Add(locked, 0, 0);

            // Fully qualified because inside this class the simple name Label finds the string
            // property, not the control type.
            var label = new Xamarin.Forms.Label { HorizontalTextAlignment = TextAlignment.Center, FontSize = 14, TextColor = Color.Black };
            label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Label), source: this));
            label.SetBinding(MarginProperty, new Binding(nameof(LabelMargin), source: this));
            grid.Children.Add(label, 0, 1);

            // The recognizer is on the view, not on a child, so a tap on any image or on the label
            // runs the command.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
            GestureRecognizers.Add(tap);

            // Content is set once the grid is complete, so the tile appears with all children and
            // bindings in place.
            Content = grid;
        }
    }
}
