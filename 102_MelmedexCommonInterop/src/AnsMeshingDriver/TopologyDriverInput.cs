/*
 * Packs the per-topology meshing settings into one sequential struct for unmanaged code, so field
 * order sets the unmanaged layout and reordering fields changes what the other side reads.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public struct TopologyDriverInput
	{
		public uint _PartId;
		public uint _RefId;
		public _MeshingPhase _Phase;
		public _MeshingBehaviour _Behaviour;
		public double _MergeTolerance;
		[MarshalAs(UnmanagedType.IUnknown)]
		public object _ProtectedTopos;
		public int _MeshingPriority;
		public int _KeepMidSideNodes;
		public int _UsePartBasedSF;
		public _SizeFunctionOption _AdvSizeFunctionOpt;
		public int _CacheSizeFunction;
		public double _MinSizeSF;
		public double _MaxSizeSF;
		public double _ProximityMinSizeSF;
		public uint _NumCellsAcrossGapSF;
		public double _SpanningAngleSF;
		public double _TransitionSF;
		public double _TransitionRatioSF;
		public int _ProximitySourcesSF;
		public double _ElementSize;
		public double _Relevance;
		public double _MeshBasedDefeatureTol;
		public double _RemovalHoleTolerance;
		public int _MaxLayersInThinRegion;
		public int _ProximityOrientation;
	}
}
