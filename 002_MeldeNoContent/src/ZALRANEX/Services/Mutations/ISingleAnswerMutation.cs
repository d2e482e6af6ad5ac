/*
 * Inserts a single-answer text response for a question on a content page and step track.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
    public interface ISingleAnswerMutation
    {
        Task<MutationDTO> InsertAsync(string text, int questionId, int contentPageId, int userFlowStepTrackId, string token);
    }
}
