/*
 * An immutable pair of a view's persistent id and its render list. RenderListWriter writes the id
 * as the View element's Id and streams the list's items.
 */
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class ViewIdWithRenderList
	{
		private readonly PersistentId pId;
		private readonly RenderListIncomplete list;

		public ViewIdWithRenderList(PersistentId id, RenderListIncomplete list)
		{
			this.pId = id;
			this.list = list;
		}

		public PersistentId Id { get { return pId; } }

		public RenderListIncomplete List { get { return list; } }
	}
}
