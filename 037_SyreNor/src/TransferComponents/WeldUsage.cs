/*
 * Pairs a weld with whether its mapped edge is reversed; the constructor always sets
 * IsPathReversed to false.
 */
using OblaLio.Api.V23;

namespace SyreNor.TransferComponents
{
	public struct WeldUsage
	{
		public readonly IWeld Weld;
		public readonly bool IsEdgeReversed;
		public readonly bool IsPathReversed;


		public WeldUsage(IWeld weld, bool isEdgeReversed)
		{
			Weld = weld;
			IsEdgeReversed = isEdgeReversed;
			IsPathReversed = false;
		}
	}
}
