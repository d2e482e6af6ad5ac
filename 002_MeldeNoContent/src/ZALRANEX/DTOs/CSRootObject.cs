/*
 * Root object holding one ContentSection in its contentSection property.
 */
using MeldeNo.Content.ZALRANEX.Models;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class CSRootObject
    {
        public ContentSection contentSection { get; set; }
    }
}
