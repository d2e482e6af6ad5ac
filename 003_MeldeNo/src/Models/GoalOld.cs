/*
 * Plain goal record that gathers a title, description, image, count data, behaviour and type, goal
 * action and status, diary badge, start, end and due dates, and a GoalLevel with current and
 * target values. It does not derive from BindableBase and raises no change notifications.
 */
using System;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class GoalOld
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageUri { get; set; }
        public Data Count { get; set; }
        public Behaviours Behaviour { get; set; }
        public BehaviourTypes BehaviourType { get; set; }
        public GoalActions GoalAction { get; set; }
        public GoalsStatus GoalStatus { get; set; }
        public DiaryBadge DiaryBadge { get; set; }
        public DateTime StartDate { set; get; }
        public DateTime EndDate { get; set; }
        public DateTime DueDate { get; set; }
        public GoalLevel GoalLevel { get; set; }
    }
}
