/*
 * Pairs a raw coordinate address with its point count.
 */
using System;

namespace Melmedex.Common.Interop.DSMesher
{
	public struct MeshProblemCoordList
	{
		public IntPtr pCoords;
		public int numPoints;
	}

}
