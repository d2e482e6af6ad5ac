/*
 * Collects what a progress view shows for one behaviour: a title and avatar image, a Chart per
 * tracked measure, target and average chart data, axis ranges, flags for which axes, keys, label
 * icons and speech to show, and how many guidelines were met. Every member is an auto-property, so
 * despite deriving from BindableBase it raises no change notifications and should be filled before
 * a view binds to it.
 */
using System.Collections.Generic;
using MeldeNo.ViewModels;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class ProgressData : BindableBase
    {
        public string BehaviourTitle { get; set; }
        public TalmeTix.SDK.GraphQL.EBehaviour Behaviour { get; set; }
        public string AvatarImage { get; set; }
        public Chart ActivityMinutes { get; set; }

        public Chart Steps { get; set; }
        
        public Chart Diet { get; set; }

        public Chart Fruit { get; set; }

        public Chart Vegetables { get; set; }

        public Chart SugaryDrinks { get; set; }

        public Chart SometimeFoods { get; set; }

        public Chart SleepHours { get; set; }
    
        public Chart ScreenMinutes { get; set; }

        public Chart Drinks { get; set; }

        public Chart Smokings { get; set; }
        
        public List<ChartData> Target { get; set; }

        public AverageChartData AverageChart { get; set; }
        
        /// <summary>
        /// The four axis bounds are decimals kept apart from the chart data. AreAxesVisible,
        /// IsXAxisShown and IsYAxisShown are independent flags, and nothing here ties them
        /// together.
        /// </summary>
        public decimal XAxisMinValue { get; set; }
        
        public decimal XAxisMaxValue { get; set; }
        
        public decimal YAxisMinValue { get; set; }
        
        public decimal YAxisMaxValue { get; set; }
        
        public bool AreAxesVisible { get; set; }
        
        public bool IsXAxisShown { get; set; }
        
        public bool IsYAxisShown { get; set; }
        
        /// <summary>
        /// There are separate Y-axis flags for activity steps, activity minutes, score activity and
        /// screen minutes, each set on its own.
        /// </summary>
        public bool IsActivityStepsYAxisShown { get; set; }
        
        public bool IsActivityMinuteYAxisShown { get; set; }
        
        public bool IsScoreActivityYAxisShown { get; set; }
        
        public bool IsScreenMinuteYAxisShown { get; set; }
        
        public int GuidelinesMetCount { get; set; }
        
        public bool ShowSpeech { get; set; }
        
        public bool ShowAllLabelIcons
        {
            get;
            set;
        }

        /// <summary>
        /// One key flag per measure; none of them is derived from the Chart properties above.
        /// </summary>
        public bool IsActivityKeyShown { get; set; }

        public bool IsStepsKeyShown { get; set;}
        
        public bool  IsFruitKeyShown { get; set; }
        
        public bool IsVegKeyShown { get; set; }
        
        public bool IsSugarKeyShown { get; set; }
        
        public bool IsSometimeKeyShown { get; set; }
        
        public bool IsSleepTimeKeyShown { get; set; }
        
        public bool IsScreenTimeKeyShown { get; set; }
        
        public bool IsAlcoholKeyShown { get; set; }
        
        public bool IsCigaretteKeyShown { get; set; }
        
    }
}
