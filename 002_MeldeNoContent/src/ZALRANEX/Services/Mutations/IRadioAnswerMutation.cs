/*
 * Inserts the chosen radio response for a question on a content page and step track.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
    public interface IRadioAnswerMutation
    {
        Task<MutationDTO> InsertAsync(int questionResponseRadioId, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId, string token);
    }
}
