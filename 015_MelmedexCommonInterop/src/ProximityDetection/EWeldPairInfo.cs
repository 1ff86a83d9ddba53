/*
 * Sequentially laid out structs mirror native records for weld control pairs and spot welds,
 * holding part ids, coordinates and pointers to id lists whose lengths are kept in separate count
 * fields.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[StructLayout(LayoutKind.Sequential)]
	public struct Location3D
	{
		public float _X;
		public float _Y;
		public float _Z;
	};


	[StructLayout(LayoutKind.Sequential)]
	public struct WeldControlPair
	{
		public uint _TopPartId;
		/// <summary>
		/// Points to native memory; _NumTopEdges gives its length.
		/// </summary>
		public IntPtr _TopEdgeRefIdList;
		public uint _NumTopEdges;
		public IntPtr _TopFaceRefIdList;
		public uint _NumTopFaces;
		public uint _BottomPartId;
		public IntPtr _BottomFaceRefIdList;
		public uint _NumBottomFaces;
	};
	[StructLayout(LayoutKind.Sequential)]
	public struct SpotWeldControlPair
	{
	public uint _WeldId; 
	public Location3D _Point;
	public uint _NumBodies; 
	public IntPtr _PartIdList;
	public IntPtr _BodyRefIdList;
	public IntPtr _FaceRefIdList;
	};
}
