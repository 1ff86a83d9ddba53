/*
 * A text connect point tag that also gives its location on a side.
 */
namespace OblaLio.Annotations
{
	public interface ITextSideConnectPointTag : ITextConnectPointTag, IAnnotationConnectPointTag
	{
		TextSideConnectPointLocation SideLocation { get; }

	}
}
