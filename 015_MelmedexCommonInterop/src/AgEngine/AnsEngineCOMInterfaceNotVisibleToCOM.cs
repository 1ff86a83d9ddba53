/*
 * Declares the managed side of a native COM engine interface, plus three integer enums. No method
 * has a C# body: the MethodImpl attributes mark each one as runtime-supplied, so a call on an
 * object cast to IBladeModelerEngine goes through that object's COM vtable. Data crosses as uint
 * values, counts passed by ref so the native side can rewrite them, and raw IntPtr buffers. No
 * member uses PreserveSig, so a failing HRESULT from any call surfaces as a managed exception
 * instead of a return value.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.AgEngine
{
	
	/// <summary>
	/// The Guid must match the native IID that the runtime queries for when the object is cast.
	/// With InterfaceIsIUnknown, the members below take vtable slots in declaration order, right
	/// after the three IUnknown methods. Reordering, inserting or removing a member therefore
	/// shifts every later call onto the wrong native function.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("b44a36b3-3567-4684-abbb-19c347bc43ee")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	public  interface IBladeModelerEngine
	{
		/// <summary>
		/// EditorBrowsable(Never) only hides TessellateEdge from IntelliSense; it keeps its slot
		/// and can still be called. pCount is a true out value, but ppX, ppY and ppZ are IntPtr
		/// passed by value. Results therefore arrive only in memory those pointers refer to, never
		/// in the IntPtr variables themselves.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  TessellateEdge  (
			[System.Runtime.InteropServices.In]uint edge, 
			[System.Runtime.InteropServices.In]double maxChordalError, 
			[System.Runtime.InteropServices.In]double maxAngularError, 
			[System.Runtime.InteropServices.In]double maxStepLength,
			[System.Runtime.InteropServices.Out] out int pCount, 
			[System.Runtime.InteropServices.Out]IntPtr ppX, 
			[System.Runtime.InteropServices.Out]IntPtr ppY, 
			[System.Runtime.InteropServices.Out]IntPtr ppZ);
		
		/// <summary>
		/// ref uint passes the address of a single uint. To supply numEdge values, a caller passes
		/// ref to the first element of a contiguous array, for example ref edges[0] with numEdge =
		/// edges.Length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  SwitchEdgeOrientation  (
			[System.Runtime.InteropServices.In]int numEdge, 
			[System.Runtime.InteropServices.In]ref uint lstEdge);
		
		/// <summary>
		/// The file name is marshaled as a BSTR for the duration of the call; partition goes in by
		/// value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  SaveGivenPartition  (
			[System.Runtime.InteropServices.In]uint partition, 
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In]string fileName);
		
		/// <summary>
		/// Unlike SaveGivenPartition, partition here is In/Out by ref, so the value the caller
		/// passes in may be replaced by the one written back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  LoadGivenPartition  (
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref uint partition, 
			[System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)][System.Runtime.InteropServices.In]string fileName);
		
		/// <summary>
		/// nBody is sent and then rewritten, so it must hold a defined value before the call.
		/// gpList receives a native pointer, and the updated nBody is the count to read it against.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  AskBodiesAtPartition  (
			[System.Runtime.InteropServices.In]uint partition, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int nBody, 
			[System.Runtime.InteropServices.Out]out IntPtr gpList);
		
		/// <summary>
		/// Both results are out parameters, so their prior values are ignored, and both are set
		/// whenever the call returns without throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  SplitEdge  (
			[System.Runtime.InteropServices.In]uint edge, 
			[System.Runtime.InteropServices.In]double curveParameterOfSplitLocation, 
			[System.Runtime.InteropServices.Out]out uint pNewVertex, 
			[System.Runtime.InteropServices.Out]out uint pNewEdge);
		
		/// <summary>
		/// flabel is ref sbyte, so the native side receives the address of 8-bit data rather than a
		/// marshaled string. nLabelCount and BldBody are In/Out: their entry values are sent and
		/// may be replaced.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  BuildSolidFrmBldSheet  (
			[System.Runtime.InteropServices.In]ref sbyte flabel, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int nLabelCount, 
			[System.Runtime.InteropServices.In]uint BldSheet, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref uint BldBody);
		
		/// <summary>
		/// face is a raw pointer and BodyPts is the address of a double, which can be the first
		/// element of an array of nNumPt points. pTesPts and pFlags come back as native pointers.
		/// nTesPt and dMinTolUsed are updated in place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  PointsFromIntFaceBody  (
			[System.Runtime.InteropServices.In]int nNumFace, 
			[System.Runtime.InteropServices.In]IntPtr face, 
			[System.Runtime.InteropServices.In]int nNumPt, 
			[System.Runtime.InteropServices.In]ref double BodyPts, 
			[System.Runtime.InteropServices.In]int nToleranceType, 
			[System.Runtime.InteropServices.In]double dTesTol, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int nTesPt, 
			[System.Runtime.InteropServices.Out]out IntPtr pTesPts, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref double dMinTolUsed, 
			[System.Runtime.InteropServices.In]int bNeedFlag, 
			[System.Runtime.InteropServices.Out]out IntPtr pFlags);
		
		/// <summary>
		/// Here flabel is an IntPtr rather than the ref sbyte used elsewhere, so the caller
		/// supplies the pointer itself. pts, vecStart and vecEnd are raw pointers too, isPeriodic
		/// is an int flag, and wire is In/Out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  createWireFromPointsAsSpline  (
			[System.Runtime.InteropServices.In]IntPtr flabel, 
			[System.Runtime.InteropServices.In]int nNumPts, 
			[System.Runtime.InteropServices.In]IntPtr pts, 
			[System.Runtime.InteropServices.In]int isPeriodic, 
			[System.Runtime.InteropServices.In]double dExtensionDistAtStart, 
			[System.Runtime.InteropServices.In]double dExtensionDistAtEnd, 
			[System.Runtime.InteropServices.In]IntPtr vecStart, 
			[System.Runtime.InteropServices.In]IntPtr vecEnd, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref uint wire);
		
		/// <summary>
		/// Each wall list is passed as a count plus an IntPtr. nNumBodyFillet and errcode are read
		/// and then rewritten, so both need defined values before the call. pBodyFillet returns a
		/// native pointer. errcode is an int that comes back alongside the HRESULT; an exception
		/// reflects only the HRESULT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  EdgeBlend4BladeFillet  (
			[System.Runtime.InteropServices.In]ref sbyte flabel, 
			[System.Runtime.InteropServices.In]int bBladeNormalToOutside, 
			[System.Runtime.InteropServices.In]int nNumBodyBlade, 
			[System.Runtime.InteropServices.In]IntPtr BodyBladeWall, 
			[System.Runtime.InteropServices.In]int nNumHubRoundWall, 
			[System.Runtime.InteropServices.In]IntPtr BodyHubRoundWall, 
			[System.Runtime.InteropServices.In]double dHubRadius, 
			[System.Runtime.InteropServices.In]int nNumShroudRoundWall, 
			[System.Runtime.InteropServices.In]IntPtr BodyShroudRoundWall,
			[System.Runtime.InteropServices.In]double dShroudRadius, 
			[System.Runtime.InteropServices.In]int nLeType, 
			[System.Runtime.InteropServices.In]int nTeType, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int nNumBodyFillet, 
			[System.Runtime.InteropServices.Out]out IntPtr pBodyFillet, 
			[System.Runtime.InteropServices.In]int bSolidNeeded, 
			[System.Runtime.InteropServices.In]int bSimplifyNeeded,
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int errcode);
		
		/// <summary>
		/// Same shape as EdgeBlend4BladeFillet without dHubRadius, dShroudRadius and
		/// bSimplifyNeeded. Because binding is by slot position, the two declarations must stay in
		/// this order even though they look alike.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  VariableBlend4BladeFillet  (
			[System.Runtime.InteropServices.In]ref sbyte flabel, 
			[System.Runtime.InteropServices.In]int bBladeNormalToOutside, 
			[System.Runtime.InteropServices.In]int nNumBodyBlade, 
			[System.Runtime.InteropServices.In]IntPtr BodyBladeWall, 
			[System.Runtime.InteropServices.In]int nNumHubRoundWall, 
			[System.Runtime.InteropServices.In]IntPtr BodyHubRoundWall, 
			[System.Runtime.InteropServices.In]int nNumShroudRoundWall, 
			[System.Runtime.InteropServices.In]IntPtr BodyShroudRoundWall,
			[System.Runtime.InteropServices.In]int nLeType, 
			[System.Runtime.InteropServices.In]int nTeType, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int nNumBodyFillet, 
			[System.Runtime.InteropServices.Out]out IntPtr pBodyFillet, 
			[System.Runtime.InteropServices.In]int bSolidNeeded,
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref int errcode);
		
		/// <summary>
		/// Also hidden from IntelliSense, but it still holds its vtable slot. _params, pointOnTopo
		/// and vecNormalOnSrf are IntPtr passed by value, so any results land in the memory they
		/// point to. subTop is the only parameter rewritten directly.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  EvalInfoByRangeForTopo  (
			[System.Runtime.InteropServices.In]uint topo, 
			[System.Runtime.InteropServices.In]IntPtr pointIn, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref uint subTop, 
			[System.Runtime.InteropServices.Out]IntPtr _params, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]IntPtr pointOnTopo, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]IntPtr vecNormalOnSrf);
		
		/// <summary>
		/// flabelHub and flabelShroud are each the address of 8-bit data. pBladeBodyAsTool is the
		/// address of one uint, so nBladeNum values are supplied by passing ref to the first
		/// element of an array. revBodyAsTarget is In/Out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
			MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Native)]
		 void  BoolOpBladeWithRevolve  (
			[System.Runtime.InteropServices.In]ref sbyte flabelHub, 
			[System.Runtime.InteropServices.In]ref sbyte flabelShroud, 
			[System.Runtime.InteropServices.In]int nOpType, 
			[System.Runtime.InteropServices.In,System.Runtime.InteropServices.Out]ref uint revBodyAsTarget, 
			[System.Runtime.InteropServices.In]int nBladeNum, 
			[System.Runtime.InteropServices.In]ref uint pBladeBodyAsTool);
	}
	/// <summary>
	/// Values start at zero, so default(ansConnectType) is ANS_EDGE_CONNECT.
	/// </summary>
	public enum ansConnectType
	{
		ANS_EDGE_CONNECT = 0,
		ANS_EDGE_TCONNECT = 1,
		ANS_EDGE_MERGE = 2
	}
	/// <summary>
	/// No member equals 0, so default(ansBoolCode) holds a value with no name. Values run from 1 to
	/// 6, with each name followed by its _KEEP partner.
	/// </summary>
	public enum ansBoolCode
	{
		ANS_UNION = 1,
		ANS_UNION_KEEP = 2,
		ANS_SUBTRACT = 3,
		ANS_SUBTRACT_KEEP = 4,
		ANS_INTERSECT = 5,
		ANS_INTERSECT_KEEP = 6
	}
	/// <summary>
	/// All members are negative, from -1 to -4, so default(ansAttributeAccessCode), which is 0,
	/// matches none of them.
	/// </summary>
	public enum ansAttributeAccessCode
	{
		ANS_MINLABEL = -1,
		ANS_MAXLABEL = -2,
		ANS_FIRSTLABEL = -3,
		ANS_LASTLABEL = -4
	}
}
