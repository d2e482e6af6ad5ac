/*
 * Gives each derived service the one shared GraphClient instance for its requests.
 */
namespace MeldeNo.Services
{
    public class BaseService
    {
        internal readonly GraphClient graphClient;

        public BaseService()
        {
            graphClient = GraphClient.GetSingletonInstance;
        }
    }
}
