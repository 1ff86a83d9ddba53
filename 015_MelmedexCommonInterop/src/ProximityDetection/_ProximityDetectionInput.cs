/*
 * Plain value struct handed by value to the detection calls. With no StructLayout attribute a C#
 * struct is laid out sequentially, so field order fixes its memory layout, and the IntPtr fields
 * carry raw addresses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.ProximityDetection
{
	public struct _ProximityDetectionInput
	{
		public uint _Id;
	
		public int _DoSelfContact;
	
		public int _WBConfigUseSuppression;
	
		public double _PercentDistance;
	
		public System.IntPtr _DistanceMax;
	
		public System.IntPtr _DistanceMin;
	
		public System.IntPtr _SuppressedCellIds;
	
		public System.IntPtr _SuppressedPartIds;
	
		public uint _LengthCellIdPartIdPairs;
	
		public System.IntPtr _WBConfigComponentIds;
	
		public uint _NumWBConfigComponents;
	}
}
