/*
 * Turns each user flow step into a Group module, copying its content group's id, title, url and
 * pages along with the step's progress fields, and returns the modules in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Models;
using Newtonsoft.Json;

namespace MeldeNo.Utilities
{
    public static class ContentHelper
    {
        /// <summary>
        /// An empty list gives an empty result; a null list throws when ForEach is called on it.
        /// </summary>
        public static List<Group> CreateModulesData(List<UserFlowStep> userFlowSteps)
        {
            var modules = new List<Group>();
            userFlowSteps.ForEach(c =>
            {
                // Takes the Id of the last repetition, or 0 when there are none; repetitions with
                // Ids 4 then 9 give 9.
                int moduleTrackingId = c.UserRepetition.Count == 0 ? 0 : c.UserRepetition[c.UserRepetition.Count - 1].Id;
                // Every module is marked unlocked here, whatever the step's completion state.
                var module = new Group()
                {
                    Id = c.ContentGroup.id,
                    UserFlowId = c.UserFlowId,
                    UserFlowStepId = c.Id,
                    LastViewedPageId = c.LastViewedContentPage?.Id,
                    Title = c.ContentGroup.title,
                    Url = c.ContentGroup.url,
                    TotalPageCount = c.ContentGroup.contentPages.Count,
                    IsCompleted = c.IsComplete,
                    RepetitionAllowed = c.RepetitionAllowed,
                    ModuleTrackingId = moduleTrackingId,
                    IsUnlocked = true,
                    ContentPages = c.ContentGroup.contentPages
                };
                modules.Add(module);
            });

            return modules;
        }
    }
}
