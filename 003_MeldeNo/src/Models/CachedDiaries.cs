/*
 * Pairs a list of user diaries with a single date value.
 */
using System;
using System.Collections.Generic;
using TalmeTix.SDK.GraphQL;

namespace MeldeNo.Models
{
    public class CachedDiaries
    {
        public List<UserDiaryType> Diaries;

        public DateTime Date;
    }
}
