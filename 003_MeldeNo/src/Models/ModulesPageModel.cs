/*
 * Bindable state for paging through a content group: the current content page, the Xamarin.Forms
 * pages built for it, progress counters, and image sources for the left and right buttons. The
 * ContentPage type here is the content DTO, selected by the using alias, not the Xamarin.Forms
 * page class.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MeldeNo.Content.ZALRANEX.DTOs;
using Prism.Mvvm;
using Xamarin.Forms;
using ContentPage = MeldeNo.Content.ZALRANEX.DTOs.ContentPage;

namespace MeldeNo.Models
{
    public class ModulesPageModel : BindableBase
    {
        /// <summary>
        /// ContentGroup is an auto-property, and SearchContentGroup and SearchContentPages are
        /// public fields, so changing any of the three raises no notification to bindings.
        /// </summary>
        public Group ContentGroup { get; set; }
        public SearchContentGroup SearchContentGroup;
        public List<SearchContentPage> SearchContentPages;
             
        private ContentPage _contentPage;
        public ContentPage ContentPage  { 
            get { return _contentPage; } 
            set { SetProperty (ref _contentPage, value); }
        }

        private  ObservableCollection<Page> _contentPages;
        public ObservableCollection<Page> ContentPages  { 
            get { return _contentPages; } 
            set { SetProperty (ref _contentPages, value); }
        }

        private int _progressCount;
        public int ProgressCount {
            get { return _progressCount; } 
            set { SetProperty (ref _progressCount, value); }
        }

        private int _progressTotal;
        public int ProgressTotal {
            get { return _progressTotal; } 
            set { SetProperty (ref _progressTotal, value); }
        }

        private string _leftButtonImageSource;

        public string LeftButtonImageSource
        {
            get { return _leftButtonImageSource; }
            set { SetProperty(ref _leftButtonImageSource, value); }
        }
        
        private string _rightButtonImageSource;

        public string RightButtonImageSource
        {
            get { return _rightButtonImageSource; }
            set { SetProperty(ref _rightButtonImageSource, value); }
        }

    }
}
