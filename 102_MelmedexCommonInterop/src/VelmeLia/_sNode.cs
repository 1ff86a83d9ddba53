/*
 * A node position as three double coordinates.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public struct _sNode
	{
		public double x;
		public double y;
		public double z;
	}
}
