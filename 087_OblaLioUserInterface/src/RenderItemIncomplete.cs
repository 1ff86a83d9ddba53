/*
 * Holds one render item's data: part id, component path, sub-items, external components, dimming
 * flag and transform. The copy constructor copies references, so a copy shares the source's
 * arrays.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class RenderItemIncomplete
	{
		internal ObjectId partId;
		/// <summary>
		/// Starts as an empty array rather than null, so it can be enumerated without a null check.
		/// </summary>
		internal RenderSubItemIncomplete[] subItems = Collections.EmptyArray<RenderSubItemIncomplete>.Default;
		internal ObjectId[] compPath;
		internal ExternalComponent[] externalComponents = Collections.EmptyArray<ExternalComponent>.Default;
		internal bool isDimmed;
		internal Matrix transform;

		internal RenderItemIncomplete()
		{ }
		internal RenderItemIncomplete(RenderItemIncomplete other)
		{
			this.partId = other.partId;
			this.compPath = other.compPath;
			this.isDimmed = other.isDimmed;
			this.transform = other.transform;
			this.subItems = other.subItems;
			this.externalComponents = other.externalComponents;
		}
	}
}
