/*
 * Element type, element index and face index, with the face held as a short.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sAttachedInfo
	{
			// Internal use ONLY	
		public int iElementType;
		public int iElementIndex;
		public short iElementFaceIndex;
	}
}
