/*
 * Names the color slots, plus an edge-thickness slot, that the scene interface's color accessors
 * select by value.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel
{
	public enum WBColorType
	{
		enumWBUnknownColor,
		enumWBBackgroundColor,
		enumWBBackgroundColor2,
		enumWBEdgeColor,
		enumWBUnsharedEdgeColor,
		enumWBMeshEdgeColor,
		enumWBTextColor,
		enumWBSharedZeroEdgeColor,
		enumWBShared3EdgeColor,
		enumWBShared4EdgeColor,
		enumWBEdgeThickness
	}
}
