/*
 * Holds NumNodes and NumTriFacets counts together with the CoordList and TriIndicies pointers,
 * using sequential layout so that memory order follows field order.
 */
using System;

using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
	[StructLayoutAttribute(LayoutKind.Sequential)]
	public struct ProximityPairOverlap
	{
		public readonly UInt32 NumNodes;
		public readonly UInt32 NumTriFacets;
		/// <summary>
		/// The pointers are stored exactly as given; nothing in this struct frees the memory they
		/// point to.
		/// </summary>
		public readonly IntPtr CoordList;
    public readonly IntPtr TriIndicies;

    public ProximityPairOverlap(uint numNodes, uint numTriFacets, IntPtr coordList, IntPtr triIndicies)
    {
      NumNodes = numNodes;
      NumTriFacets = numTriFacets;
      CoordList = coordList;
      TriIndicies = triIndicies;
    }
	}
}
