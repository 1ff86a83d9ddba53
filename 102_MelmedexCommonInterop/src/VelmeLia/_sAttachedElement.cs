/*
 * Pairs an attached element with one of its face indexes.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sAttachedElement
	{
		public int	iAttachedElement;
		public int iElementFaceIndex;
	}
}
