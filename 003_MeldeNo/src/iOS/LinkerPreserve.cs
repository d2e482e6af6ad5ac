/*
 * Names a fixed set of iOS renderer and native control types inside a method that is not meant to
 * run, so the app's linker sees references to them and keeps them in the build. The single method
 * throws at once, and every construction after the throw exists only as a reference. It covers
 * native UIKit views, Syncfusion and Telerik renderers, and several plugin renderers. The locals
 * are then written to the console so each one is read.
 */
using System;
using CarouselView.FormsPlugin.iOS;
using Telerik.XamarinForms.Renderer;
using UIKit;
using FFImageLoading.Forms.Platform;
using Prism.Plugin.Popups;
using Rg.Plugins.Popup;
using Xamarin.Forms.PancakeView.iOS;
using FFImageLoading.Forms.Touch;
using ImageCircle.Forms.Plugin.iOS;
using Syncfusion.SfAutoComplete.XForms.iOS;
using Syncfusion.SfCalendar.XForms.iOS;
using Syncfusion.SfCarousel.XForms.iOS;
using Syncfusion.SfChart.XForms.iOS.Renderers;
using Syncfusion.SfPicker.XForms.iOS;
using Syncfusion.SfProgressBar.XForms.iOS;
using Syncfusion.SfRating.XForms.iOS;
using Syncfusion.SfSegmentedControl.XForms.iOS;
using Syncfusion.SfTabView.XForms.iOS;

namespace MeldeNo.iOS
{
    /// <summary>
    /// Holds no state; its only member is the preserving method.
    /// </summary>
    public class LinkerPreserve
    {
        /// <summary>
        /// Any caller gets an InvalidOperationException before a single object is created, so no
        /// renderer is constructed outside its normal platform setup.
        /// </summary>
        public void Preserve ()
        {
            // Throwing first keeps the constructors below from running while their references stay
            // in the method body.
            throw new InvalidOperationException("This method only preserves the type linker.");

			// These lines preserve the size of the native controls when linking the app
			var x = new UIActivityIndicatorView();
			// To keep another control, add a construction here and include its variable in one of
			// the console lines below.
			var y = new UIScrollView();
			var z = new Syncfusion.SfNumericTextBox.XForms.iOS.SfNumericTextBoxRenderer();
			var a = new Syncfusion.SfNumericUpDown.XForms.iOS.SfNumericUpDownRenderer();
			var b = new Syncfusion.SfTextInputLayout.XForms.iOS.SfTextInputLayoutRenderer();
			var c = new Syncfusion.SfMaps.XForms.iOS.MapsRenderer();
			var d = new Syncfusion.SfDataGrid.XForms.iOS.SfDataGridRenderer();
			var e = new Syncfusion.SfListView.XForms.iOS.SfListViewRenderer();
			var f = new Syncfusion.SfPDFViewer.XForms.iOS.PdfViewerRenderer();
			var g = new Syncfusion.SfImageEditor.XForms.iOS.SfImageEditorRenderer();
			var h = new Syncfusion.SfImageEditor.XForms.iOS.ToolbarRenderer();
			var i = new Syncfusion.SfImageEditor.XForms.iOS.ToolBarContainerRenderer();
			var j = new Syncfusion.SfImageEditor.XForms.iOS.PreferencesContainerRenderer();
			var k = new Syncfusion.SfCircularProgressBar.XForms.iOS.SfCircularProgressBarRenderer();
			var l = new Syncfusion.SfProgressBar.XForms.iOS.SfLinearProgressBarRenderer();
			var m = new Syncfusion.SfGauge.XForms.iOS.SfGaugeRenderer();
			var n = new CarouselViewRenderer();
			var o = new Syncfusion.SfCarousel.XForms.iOS.SfCarouselRenderer();
			var p = new Telerik.XamarinForms.CommonRenderer.RangeSliderRenderer();
			var r = new Syncfusion.SfDateTimeRangeNavigator.XForms.iOS.SfDateTimeRangeNavigatorRenderer();
			var s = new Syncfusion.SfBusyIndicator.XForms.iOS.SfBusyIndicatorRenderer();
			var t = new Syncfusion.SfSchedule.XForms.iOS.SfScheduleRenderer();
			var u = new Syncfusion.SfCalendar.XForms.iOS.SfCalendarRenderer();
			var v = new Syncfusion.SfHijriCalendar.XForms.iOS.SfHijriCalendarRenderer();
			var w = new Syncfusion.SfChart.XForms.iOS.Renderers.SfChartRenderer();
			var aa = new Syncfusion.XForms.iOS.ComboBox.SfComboBoxRenderer();
			var bb = new Syncfusion.SfColorPallete.XForms.iOS.SfColorPalleteRenderer();
			var cc = new Syncfusion.SfTabView.XForms.iOS.SfTabViewRenderer();
			var dd = new Syncfusion.TreeView.XForms.iOS.SfTreeViewRenderer();
			var ee = new Syncfusion.SfRotator.XForms.iOS.SfRotatorRenderer();
			var ff = new Syncfusion.SfComboBox.XForms.iOS.SfComboBoxRenderer();
			var gg = new Syncfusion.SfDigitalGauge.XForms.iOS.SfDigitalGaugeRenderer();
			var hh = new Syncfusion.SfDigitalGauge.XForms.iOS.SfLCDRenderer();
			var ii = new Syncfusion.SfBarcode.XForms.iOS.SfBarcodeRenderer();
			var jj = new Syncfusion.SfBadge.XForms.iOS.SfBadgeViewRenderer();
			var kk = new Syncfusion.SfGestures.XForms.iOS.SfPullToRefreshRenderer();
			var ll = new Syncfusion.SfPopupLayout.XForms.iOS.SfPopupLayoutRenderer();
			var mm = new Syncfusion.SfCards.XForms.iOS.SfCardsRenderer();
			var nn = new Syncfusion.SfRating.XForms.iOS.SfRatingRenderer();
			var oo = new Syncfusion.SfNavigationDrawer.XForms.iOS.SfNavigationDrawerRenderer();
			var pp = new Syncfusion.SfAutoComplete.XForms.iOS.SfAutoCompleteRenderer();
			var qq = new Syncfusion.SfBorder.XForms.iOS.SfBorderRenderer();
			var rr = new Syncfusion.SfPicker.XForms.iOS.ContentViewRenderer();
			var ss = new Syncfusion.SfPicker.XForms.iOS.SfDateTimePickerRenderer();
			var tt = new Syncfusion.SfBusyIndicator.XForms.iOS.SfBusyIndicatorRenderer();
			var uu = new Syncfusion.SfSegmentedControl.XForms.iOS.SfSegmentedControlRenderer();
			// Concatenating every local into console output reads each variable, so none of them
			// is left as a value that is only assigned.
			Console.WriteLine(x + " " + y + " " + z + " " + a + " " + b + " " + c + " " + d + " " + e +  f + " " + g + " " + h);
			Console.WriteLine(i + " " + j + " " + k + " " + l + " " + m + " " + n + " " + o + " " + p + " " + r + " " + s);
			Console.WriteLine(t + " " + u + " " + v + " " + w + " " + aa + " " + bb + " " + cc + " " + dd + " " + ee + " " + ff);
			Console.WriteLine(gg + " " + hh + " " + ii + " " + jj + " " + kk + " " + ll + " " + mm + " " + nn + " " + oo + " " + pp);
			Console.WriteLine(qq + " " + rr + " " + ss + " " + tt + " " + uu);
			
			// These objects are created without being stored, but their renderer types are still
			// referenced, like the ones above.
			new PancakeViewRenderer();
			// Unlike the lines around it, this is a static initialization call on the cached image
			// renderer rather than a constructor.
			CachedImageRenderer.Init();
			new CirclePopupNavigationRenderer();
			new CircleImageRenderer();
			
			// Reading the current Xamarin.Forms application brings that type into the method as
			// well.
			var current = Xamarin.Forms.Application.Current;

		}
    }
}
