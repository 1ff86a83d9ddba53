/*
 * Three topology ids named volume, source and target, held as unsigned ints.
 */
using System;

namespace Melmedex.Common.Interop.DSMesher
{
	public struct SweepVolume
	{
		public UInt32 volTopoId;
		public UInt32 sourceTopoId;
		public UInt32 targetTopoId;
	}
}
