/*
 * Immutable pair linking a persistent view id with hidden-line data.
 */
namespace OblaLio.UserInterface
{
	public class ViewIdWithHiddenLineData
	{
		private PersistentId id;

		private HiddenLineData data;

		public PersistentId Id => id;

		public HiddenLineData Data => data;

		public ViewIdWithHiddenLineData(PersistentId id, HiddenLineData data)
		{
			this.id = id;
			this.data = data;
		}
	}
}
