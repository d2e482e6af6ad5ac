/*
 * Base content page that gives subclasses a shared toolbar (back button, notification button,
 * title, optional plus, map and bookmark buttons) and a slot for their own view through
 * ChildContent. Its properties swap icons, toggle button visibility and recolor the toolbar and
 * title. The hardware back key, the back button handler and a "GoBack" message from the bound view
 * model all pop this page from the navigation stack.
 */
using MeldeNo.ViewModels;
using MeldeNo.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Base
{
    public partial class AppBasePage : ContentPage
    {
        public AppBasePage()
        {
            InitializeComponent();

            // Default back icon until BackButtonImage sets another.
            this.BackButton.Source = "ic_back.png";

            // This page's own view model sending "GoBack" pops it; the subscription is keyed to
            // this instance, and this class never unsubscribes.
            Xamarin.Forms.MessagingCenter.Subscribe<AppBasePageViewModel>(this, "GoBack", (sender) =>
            {
                // Every AppBasePage instance receives each "GoBack" message, so this check lets
                // only the page whose BindingContext sent it pop. The handler ignores its
                // EventArgs, so passing null is harmless.
                if (sender == BindingContext)
                    this.BackButton_Clicked(sender, null);
            });
        }

        public string BackButtonImage
        {
            set
            {
                BackButton.Source = value;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            Pop();
            // Returning true marks the press as handled, so the default back behavior does not run
            // in addition to Pop.
            return true;
        }

        /// <summary>
        /// async void means OnBackButtonPressed returns before the pop finishes, and nothing awaits
        /// its outcome.
        /// </summary>
        private async void Pop()
        {
            await Navigation.PopAsync();
        }

        public string NotificationButtonImage
        {
            set
            {
                NotificationButton.Source = value;
            }
        }

        public bool ShowBackButton
        {
            get { return BackButton.IsVisible; }
            set { BackButton.IsVisible = value; }
        }
        private async void BackButton_Clicked(object sender, EventArgs e)
        {
            if (Navigation != null)
			{
				await Navigation.PopAsync();
			}
		}

        /// <summary>
        /// Write-only: true hides both buttons and false shows both, overriding earlier
        /// ShowBackButton and ShowNotificationButton settings.
        /// </summary>
        public bool HideButtonsAndLogo
        {
            set
            {
                BackButton.IsVisible = !value;
                NotificationButton.IsVisible = !value;
            }
        }
        public bool ShowDORRARIOPluskButtons
        {
            set
            {
                this.PlusImage.IsVisible = value;
                this.MapButton.IsVisible = value;
                this.BookMarkButton.IsVisible = value;
                // The negative left margin shifts the title left only while the buttons show.
                this.TitleStack.Margin = value ? new Thickness(-20, 0, 0, 0) : new Thickness(0);
            }
        }

        public bool ShowNotificationButton
        {
            get { return NotificationButton.IsVisible; }
            set { NotificationButton.IsVisible = value; }
        }
        public Xamarin.Forms.Color ToolBarColor
        {
            get { return ToolbarGrid.BackgroundColor; }
            set { ToolbarGrid.BackgroundColor = value; }
        }
        public Xamarin.Forms.Color TitleTextColor
        {
            get { return LabelText.TextColor; }
            set { LabelText.TextColor = value; }
        }
        public Xamarin.Forms.View ChildContent
        {
            get { return ChildContentContainer.Content; }
            set { ChildContentContainer.Content = value; }
        }
    }
}
