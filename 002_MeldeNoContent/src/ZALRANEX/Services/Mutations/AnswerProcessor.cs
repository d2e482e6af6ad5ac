/*
 * Holds one content page id, set once at construction and read-only afterwards.
 */
namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
	public class AnswerProcessor
	{
		private readonly int _contentPageId;

		public AnswerProcessor(int contentPageId)
		{
			_contentPageId = contentPageId;
		}

		public void Submit()
		{

		}
	}
}
