/*
 * Names one element face by element id and short face index.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sElementFaceComponent
	{
		public int lElemId;
        public short iFaceIdx;
	}
}
