/*
 * Inserts the selected checkbox answers for a question on a page within a user flow step track.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
    public interface ICheckboxAnswerMutation
    {
        Task<MutationDTO> InsertAsync(List<SelectedAnswer> selectedAnswers, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId, string token);
    }
}
