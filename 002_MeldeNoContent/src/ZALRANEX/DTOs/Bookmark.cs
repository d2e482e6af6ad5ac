/*
 * Deserialisation shapes for a per-user bookmark list: BookmarkDTO wraps Bookmark, which holds the
 * bookmark entries, each tying a content page to an id, a sort position and a timestamp.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class BookmarkDTO
    {
        [JsonProperty("bookmark")]
        public Bookmark Bookmark { get; set; }
    }

    public class Bookmark
    {
        [JsonProperty("getBooksmarksPerUser")]
        public List<GetBooksmarksPerUser> GetBooksmarksPerUser { get; set; }
    }

    public class GetBooksmarksPerUser
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("contentPageId")]
        public int ContentPageId { get; set; }

        [JsonProperty("sort")]
        public int Sort { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset sent in the JSON instead of folding it into local time.
        /// </summary>
        [JsonProperty("datetime")]
        public DateTimeOffset Datetime { get; set; }

        [JsonProperty("contentPage")]
        public ContentPage ContentPage { get; set; }
    }
}
