// Stand-in for Prism.Mvvm.ViewModelLocator: the AutowireViewModel attached property. When it turns
// true the view's view model is made through the container from the RegisterForNavigation map,
// else by the Views.X -> ViewModels.XViewModel convention.
using System;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null,
                propertyChanged: (bindable, oldValue, newValue) => { if ((bool?)newValue == true) Autowire(bindable); });

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        internal static void Autowire(BindableObject view)
        {
            var viewModelType = Navigation.PageRegistry.GetViewModelType(view.GetType()) ?? ByConvention(view.GetType());
            if (viewModelType == null || PrismHost.Container == null) return;
            view.BindingContext = PrismHost.CreateViewModel(viewModelType, view as Page);
        }

        private static Type ByConvention(Type viewType)
        {
            var name = viewType.FullName;
            var at = name.IndexOf(".Views.", StringComparison.Ordinal);
            if (at < 0) return null;
            // Views.Folder.XPage -> ViewModels.Folder.XPageViewModel, then the flat ViewModels.XPageViewModel.
            return viewType.Assembly.GetType(name.Substring(0, at) + ".ViewModels." + name.Substring(at + 7) + "ViewModel")
                ?? viewType.Assembly.GetType(name.Substring(0, at) + ".ViewModels." + viewType.Name + "ViewModel");
        }
    }
}
