using TalmeTix.SDK.GraphQL;

namespace MeldeNo.DTOs
{
    /// <summary>
    /// The data of the hasBooster query: the SDK's query root, read as user.user.hasBooster.
    /// </summary>
    public class BoosterDTO : DORRARIOQueries
    {
    }
}
