/*
 * Bindable goal with a nullable id, behaviour and achieve date, its title texts, per-user goal
 * details and an available-goal record.
 */
using System;
using System.Collections.Generic;
using TalmeTix.SDK.GraphQL;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Goal : BindableBase
    {
        public int? Id { get; set; }
        public EBehaviour? Behaviour { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public ICollection<UserGoalDetailOutputType> UserGoalDetails { get; set; }
        public AvailableGoalType AvailableGoal { get; set; }
        public DateTime? AchieveDate { get; set; }
    }
}
