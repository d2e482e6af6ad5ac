/*
 * Empty base class with no members; Fg_Snippet_Text derives from it.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Fragments
{
    public class Fragment
    {
    }
}
