/*
 * A question entry with a title and content that nests further entries in SubFAQ, forming a tree.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class FAQ : BindableBase
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public ObservableCollection<FAQ> SubFAQ { get; set; }
    }
}
