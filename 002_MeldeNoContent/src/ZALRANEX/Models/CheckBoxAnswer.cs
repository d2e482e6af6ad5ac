/*
 * Holds the id of one selected checkbox response.
 */
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Models
{
    public class CheckBoxAnswer
    {
        public int questionResponseCheckboxId { get; set; }

    }
}
