/*
 * Bindable record of a resource: title, description, link, version text, and created and updated
 * times, without change notifications.
 */
using System;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Resource : BindableBase
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public string Version { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
    }
}
