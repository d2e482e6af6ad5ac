/*
 * Declares a class with an empty parameterless constructor and no other members.
 */
namespace MeldeNo.Content.ZALRANEX
{
	public class SnippetFactory
	{
		public SnippetFactory()
		{
		}
	}
}
