/*
 * Describes one chart series for a behaviour and a behaviour type. Its display titles come from
 * the enums' GetDescription extension when the chart is constructed.
 */
using System.Collections.ObjectModel;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;

namespace MeldeNo.Models
{
    public class Chart
    {
        public string BehaviourTitle { get; set; }
        public string BehaviourTypeTitle { get; set; }
        public EBehaviour Behaviour { get; set; }
        public EBehaviourType BehaviourType { get; set; }

        public ObservableCollection<ChartData> Data { get; set; }

        /// <summary>
        /// Data is not initialised here and stays null until a caller assigns it.
        /// </summary>
        public Chart(EBehaviour behaviour, EBehaviourType behaviourType)
        {
            BehaviourTitle = behaviour.GetDescription();
            BehaviourTypeTitle = behaviourType.GetDescription();
            Behaviour = behaviour;
            BehaviourType = behaviourType;
        }
    }
}
