/*
 * Carries a selected date, a profile and a list of diary entries together as one object.
 */
using System;
using System.Collections.Generic;

namespace MeldeNo.Models
{
    public class DiaryEditData
    {
        public DateTime SelectedDate { get; set; }
        public Profile Profile { get; set; }
        public List<Diary> CurrentDiary { get; set; }
    }
}
