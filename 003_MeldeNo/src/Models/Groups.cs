/*
 * Wraps the module list that ContentHelper.CreateModulesData builds from the given user flow steps
 * in the constructor.
 */
using System.Collections.Generic;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Utilities;
using Prism.Mvvm;

namespace MeldeNo.Models
{
    public class Groups : BindableBase
    {
        public List<Group> Modules { get; set; }
        
        public Groups( List<UserFlowStep> userFlowSteps)
        {
            Modules = ContentHelper.CreateModulesData(userFlowSteps);
        }
    }
}
