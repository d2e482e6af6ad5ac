// Stand-in for Syncfusion.XForms.Buttons (SfCheckBox, SfRadioButton, SfRadioGroupKey): a check
// box with its text beside it; checking a radio button unchecks the others of its group key, and
// every change of IsChecked raises StateChanged.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public enum LineBreakMode
    {
        NoWrap,
        WordWrap
    }

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(bool? isChecked) => IsChecked = isChecked;

        public bool? IsChecked { get; }
    }

    public class SfCheckBox : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfCheckBox)b).OnIsCheckedChanged((bool?)n));

        protected readonly CheckBox Box = new CheckBox { VerticalOptions = LayoutOptions.Center };
        private readonly Label label = new Label { VerticalOptions = LayoutOptions.Center };

        public SfCheckBox()
        {
            Box.CheckedChanged += (s, e) => OnBoxToggled(e.Value);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { Box, label } };
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text { get => label.Text; set => label.Text = value; }
        public Color TextColor { get => label.TextColor; set => label.TextColor = value; }
        public double FontSize { get => label.FontSize; set => label.FontSize = value; }
        public string FontFamily { get => label.FontFamily; set => label.FontFamily = value; }
        public Color CheckedColor { get => Box.Color; set => Box.Color = value; }

        public LineBreakMode LineBreakMode
        {
            get => label.LineBreakMode == Xamarin.Forms.LineBreakMode.WordWrap ? LineBreakMode.WordWrap : LineBreakMode.NoWrap;
            set => label.LineBreakMode = value == LineBreakMode.WordWrap ? Xamarin.Forms.LineBreakMode.WordWrap : Xamarin.Forms.LineBreakMode.NoWrap;
        }

        protected virtual void OnBoxToggled(bool value) => IsChecked = value;

        protected virtual void OnIsCheckedChanged(bool? value)
        {
            // A null IsChecked shows as an unchecked box here, whereas the Syncfusion SfCheckBox
            // draws null as its indeterminate state.
            Box.IsChecked = value == true;
            StateChanged?.Invoke(this, new StateChangedEventArgs(value));
        }
    }

    public class SfRadioGroupKey
    {
        internal List<SfRadioButton> Buttons { get; } = new List<SfRadioButton>();
    }

    public class SfRadioButton : SfCheckBox
    {
        private SfRadioGroupKey groupKey;

        public SfRadioGroupKey GroupKey
        {
            get => groupKey;
            set
            {
                groupKey?.Buttons.Remove(this);
                groupKey = value;
                groupKey?.Buttons.Add(this);
            }
        }

        /// <summary>
        /// A tap cannot uncheck a radio button; only checking another one of the group does.
        /// </summary>
        protected override void OnBoxToggled(bool value)
        {
            if (!value && IsChecked == true)
                Box.IsChecked = true;
            else
                IsChecked = value;
        }

        protected override void OnIsCheckedChanged(bool? value)
        {
            base.OnIsCheckedChanged(value);
            if (value != true || groupKey == null)
                return;
            foreach (var other in groupKey.Buttons.ToArray())
            {
                if (other != this && other.IsChecked == true)
                    other.IsChecked = false;
            }
        }
    }
}
