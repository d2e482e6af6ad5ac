/*
 * Bindable page state holding the searched content groups, the selected content group and a layout
 * for snippets. Each setter goes through SetProperty, which notifies bindings only when the new
 * value differs.
 */
using System.Collections.ObjectModel;
using MeldeNo.Content.ZALRANEX.DTOs;
using Prism.Mvvm;
using Xamarin.Forms;

namespace MeldeNo.Models
{
    public class ContentGroupsPageModel : BindableBase
    {
        /// <summary>
        /// Replacing the collection notifies through SetProperty. Adding or removing items notifies
        /// through the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<SearchContentGroup> _searchContentGroups;
        private ContentGroup _contentGroup;
        private StackLayout _snippetLayout;
        
        public ObservableCollection<SearchContentGroup> SearchContentGroups  
        {
            get { return _searchContentGroups; }
            set { SetProperty(ref _searchContentGroups, value); }
        }

        public ContentGroup ContentGroup
        {
            get { return _contentGroup; }
            set { SetProperty(ref _contentGroup, value); }
        }
        
        public StackLayout SnippetLayout
        {
            get { return _snippetLayout; }
            set { SetProperty (ref _snippetLayout, value); }
        }
    }
}
