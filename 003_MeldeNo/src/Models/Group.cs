/*
 * Extends a content item with its list of content pages.
 */
using System.Collections.Generic;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Models
{
    public class Group : ContentItem
    {
        public List<ContentPage> ContentPages{ get; set; }
    }
}
