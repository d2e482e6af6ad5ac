/*
 * Holds a single integer id; no other fields are mapped.
 */
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class MutationDTO
    {
        public int id { get; set; }
    }
}
