// Stand-in for Prism's navigation registrations: page name -> view type, view type -> view-model
// type, filled by IContainerRegistry.RegisterForNavigation (the name is the type name unless given).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Navigation
{
    internal static class PageRegistry
    {
        private static readonly Dictionary<string, Type> Views = new Dictionary<string, Type>();
        private static readonly Dictionary<Type, Type> ViewModels = new Dictionary<Type, Type>();

        public static void Register(Type viewType, Type viewModelType, string name)
        {
            Views[string.IsNullOrEmpty(name) ? viewType.Name : name] = viewType;
            if (viewModelType != null) ViewModels[viewType] = viewModelType;
        }

        public static Type GetViewType(string name) => Views.TryGetValue(name, out var type) ? type : null;

        public static Type GetViewModelType(Type viewType) => ViewModels.TryGetValue(viewType, out var type) ? type : null;

        public static string GetName(Type viewType) => Views.FirstOrDefault(v => v.Value == viewType).Key ?? viewType.Name;
    }
}
