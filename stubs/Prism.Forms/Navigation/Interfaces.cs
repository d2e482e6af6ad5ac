// Stand-in for Prism.Navigation's interfaces: the navigation service, parameters, result and the
// page / view-model lifecycle interfaces (INavigationAware includes OnNavigatingTo, as in Prism 7).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    /// <summary>
    /// Only the string overloads exist here; Prism's interface also takes a Uri.
    /// </summary>
    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name);
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);
        Task<INavigationResult> GoBackAsync();
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
    }

    /// <summary>
    /// Lacks Prism's typed helpers such as GetValue&lt;T&gt; and TryGetValue&lt;T&gt;.
    /// </summary>
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);
        bool ContainsKey(string key);
        object this[string key] { get; }
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigatingAware
    {
        void OnNavigatingTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware, INavigatingAware { }

    public interface IDestructible
    {
        void Destroy();
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }
}
