/*
 * Base for Prism view models: it keeps the navigation service passed in and exposes a bindable
 * Title, where SetProperty raises change notification only when the value differs. The navigation
 * and destroy hooks are empty virtuals for subclasses to override.
 */
using System.Runtime.CompilerServices;
using Prism.Mvvm;
using Prism.Navigation;

namespace MeldeNo.ViewModels
{
    public class ViewModelBase : BindableBase, INavigationAware, IDestructible
    {
        string _title;

        protected INavigationService NavigationService { get; private set; }

        public string Title { get => _title; set => SetProperty(ref _title, value); }

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters) { }

        public virtual void OnNavigatingTo(INavigationParameters parameters) { }

        public virtual void OnNavigatedTo(INavigationParameters parameters) { }

        public virtual void Destroy() { }
    }
}
