/*
 * Carries either a response payload in Data or an error message text.
 */
namespace MeldeNo.Models
{
    public class ApiResponse
    {
        public object Data { get; set; }
        public string ErrorMessage { get; set; }
    }
}
