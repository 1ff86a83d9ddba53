/*
 * Component classes. kNumComponentClasses is 2, the count of classes declared before it.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eComponentClass
	{
		kUnknownComponent = -1,
		kTopologicalComponent = 0,
		kSkinDetectionComponent,
		kNumComponentClasses
	}
}
