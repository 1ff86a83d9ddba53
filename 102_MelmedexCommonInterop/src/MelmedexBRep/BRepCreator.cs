/*
 * Declares managed bindings to native COM interfaces that build topology cells, frames and uses,
 * and then query the resulting model: ids, adjacency, drawing, hit testing, geometry arrays and
 * B-spline curve and surface data. No managed state lives here, since every call goes straight to
 * the native object behind the interface. Creation calls hand back cell objects that later
 * creation calls take as parent, child or input, so a cell has to exist before any frame or use
 * that names it. Because none of the methods set PreserveSig, a failing HRESULT reaches the caller
 * as an exception rather than as a return value. Warning 1591 is switched off because these public
 * members carry no XML documentation.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop.AnsCoreObjects;
	using Melmedex.Common.Interop.DrawTopoParams;

	/// <summary>
	/// The GUID and the IUnknown binding mean the runtime calls each method through its vtable
	/// slot, which follows declaration order; the DispId values take no part in that. Reordering,
	/// inserting or removing members here shifts every later slot and calls the wrong native
	/// method. CreateTopoCell passes each array as a bare pointer with no length, so the native
	/// side reads iSizeIntArray ints and iSizeDblArray doubles, and those counts are its only
	/// bound.
	/// </summary>
	[ ComImport, Guid("98998706-39d3-40cd-8b0e-314f5ebb8cb3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown) ]
	public interface IABrBRepCreator
	{
		//IABrBRepCreator Interface
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(1) ]
		void CreateTopoCell(
			[ In ] eABrTopoType eType, 
			[ In ] Int32 iSizeIntArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] Int32[] iArray, 
			[ In ] Int32 iSizeDblArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] double[] dArray, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrEvaluator piEval, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoCell piTopoCell);
		
		
		/// <summary>
		/// The parent cell has to come from an earlier creation call. The default of 1 for
		/// isCellActive is filled in at the call site by the C# compiler, so the native side always
		/// receives a value.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(2) ]
        void CreateTopoFrame([In, MarshalAs(UnmanagedType.Interface)]IABrTopoCell piParent, [In]eABrFrameClass eClass, [MarshalAs(UnmanagedType.Interface)]out IABrTopoFrame piTopoFrame, [In]Int32 isCellActive = 1);
		
		
		/// <summary>
		/// Parent, child and frame are all interface references produced by earlier calls.
		/// bOrientation travels as a plain 32-bit integer, so no bool marshaling conversion takes
		/// place.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(3) ]
        void CreateTopoUse( [ In, MarshalAs(UnmanagedType.Interface) ] IABrTopoCell piParent, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrTopoCell piChild, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrTopoFrame piFrame, 
			[ In ] Int32 bOrientation, 
			[ In ] eABrUseClass eClass, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoUse piTopoUse,
			[In]Int32 isCellActive = 1);
		
		
		/// <summary>
		/// This takes no arguments and returns nothing, so any failure from the native side can
		/// only surface as an exception.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(4) ]
        void Done();
        
		/// <summary>
		/// This has the same array-and-count contract as CreateTopoCell, but it takes no evaluator
		/// argument.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(6) ]
        void CreateTopoCellFromData(
			[ In ] eABrTopoType eType, 
			[ In ] Int32 iSizeIntArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] Int32[] iArray, 
			[ In ] Int32 iSizeDblArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] double[] dArray, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoCell piTopoCell);
		
		
		/// <summary>
		/// This matches CreateTopoCell except for the extra ulTopoId, which the caller supplies
		/// instead of leaving to the native side.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(7) ]
        void CreateTopoCell2( [ In ] eABrTopoType eType, 
			[ In ] UInt32 ulTopoId, 
			[ In ] Int32 iSizeIntArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] Int32[] iArray, 
			[ In ] Int32 iSizeDblArray, 
			[ In, MarshalAs(UnmanagedType.LPArray) ] double[] dArray, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrEvaluator piEval, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoCell piTopoCell);
        
		/// <summary>
		/// The arrays arrive as ref to a single element, so only that element's address is passed.
		/// Passing ref arr[0] hands over the start of the array's contiguous storage, and the size
		/// arguments tell the native side how far to read.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(8) ]
        void CreateVirtualCell( [ In ] eABrTopoType eType, 
			[ In ] UInt32 ulTopoId, 
			[ In ] Int32 iSizeIntArray, 
			[ In ] ref Int32 iArray, 
			[ In ] Int32 iSizeDblArray, 
			[ In ] ref double dArray, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrEvaluator piEval, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoCell piTopoCell);
	

		/// <summary>
		/// This has the same shape as Done: no arguments and no result.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(9) ]
        void DoneVolume();
        
		/// <summary>
		/// The flag is an Int32, not a bool, so the caller's value is passed unchanged.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(10) ]
        void EnableLiteGeomConversion( [ In ]Int32 enabling);
        
		/// <summary>
		/// This has the same shape as Done.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(11) ]
        void DoneFace();
        
		/// <summary>
		/// This has the same shape as Done.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(12) ]
        void DoneEdge();
        
		/// <summary>
		/// When callers omit the transform and scaleFactor arguments, the compiler supplies null
		/// and 1. The native side therefore always sees both arguments and has to accept a null
		/// transform.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(13) ]
        void CreateTopoCellFromTopoCell( [ In ] eABrCellClass eType, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IABrTopoCell piInTopoCell, 
			[ MarshalAs(UnmanagedType.Interface) ] out IABrTopoCell piTopoCell, 
			[ In, MarshalAs(UnmanagedType.Interface) ] IAnsTransform transform = null, 
			[ In ] double scaleFactor = 1);
        
	
		/// <summary>
		/// The UInt32 result is the native method's trailing out value. The runtime lifts it into
		/// the return value and turns a failing HRESULT into an exception.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(14) ]
        UInt32 CreateDisjointBody(
			[ In, MarshalAs(UnmanagedType.Interface) ] IAnsUINTColl piBodies);
		
		/// <summary>
		/// The argument is an enum from another namespace and is marshaled as its integer value.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		[ DispId(15) ]
        void Done2(
			WBPlugInPM.eTargetApp  targetApp);
        
		
		//IABrBRepCreator Properties
		[ DispId(666) ] IABrEnumTopoCells EnumTopoCells { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] [ return: MarshalAs (UnmanagedType.Interface) ] get; }
		
		/// <summary>
		/// Like EnumTopoCells, this is a read-only property. Its getter takes a vtable slot right
		/// after EnumTopoCells, so both getters have to keep their position.
		/// </summary>
		[ DispId(667) ] IABrTopoCellColl TopoCells { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] [ return: MarshalAs (UnmanagedType.Interface) ] get; }

	}
	
	/// <summary>
	/// Each method has exactly one vtable slot, in declaration order. GetFrameClassification hands
	/// back a single int through its out parameter.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("37f7d812-f361-4c03-83e1-d33390816c4c") ]
	public interface IABrBRepFrameInfo
	{
		//IABrBRepFrameInfo Interface
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetFrameClassification([ Out ] out int classifications);
		/// <summary>
		/// Both collections come back as out interface references created on the native side.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetEntityInfo([ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl senses, [ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl entities);
	}
	
	
	/// <summary>
	/// This is a vtable-bound interface for id lookup, hit testing, marking, drawing and topology
	/// access. Many of its parameters are raw pointers expressed as ref or out scalars, so the
	/// marshaler passes addresses rather than copying arrays.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6f2d453b-5d53-4fcc-87d3-b6e84ac671d1") ]
	public interface IABrBRepIUO
	{
		//IABrBRepIUO Interface
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] 
		void GetReferenceType([ In ] UInt32 ulTopoId,[ Out ] out UInt32 ulRefId,[ Out ] out UInt32 ulRefType);
		
		/// <summary>
		/// This maps one reference id back to one topology id.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetTopoId([ In ] UInt32 ulRefId, [ Out ] out UInt32 ulTopoId);
		
		/// <summary>
		/// The int is sent in and whatever the native side writes is copied back. The caller's
		/// initial value is therefore seen on input and replaced on return.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void IsCellActive([ In ] UInt32 ulTopoId, [ In, Out ] ref int bIsActive);

		/// <summary>
		/// The point and vector go as addresses of single floats, so ref to the first of several
		/// contiguous floats exposes them all. The out BStr tip is converted to a managed string on
		/// return. The default 0 for checkSagRegionForHit is filled in by the compiler.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void HitDetect([ In ] ref float pGePnt3df, [ In ] ref float pGeVec3df, [ In ] float fRadius, [ In ] UInt32 eSelTypeFlags, [ Out ] out UInt32 pTopoIdList, [ Out ] out UInt32 pDistList, [ Out ] out UInt32 pulColor, [ Out, MarshalAs(UnmanagedType.BStr) ] out string pbsTip, [ Out ] out UInt32 pulClsid, [In]Int32 checkSagRegionForHit = 0);
		
		/// <summary>
		/// The tip string is marshaled in as a BSTR for the duration of the call, and the point and
		/// vector use the same ref-float address idiom as HitDetect.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void MarkTopo([ In ] UInt32 ulTopoId, [ In ] UInt32 ulColor, [ In ] UInt32 ulClsId, [ In, MarshalAs(UnmanagedType.BStr) ] string bsTip, [ In ] ref float pPnt3df, [ In ] ref float pVec3df);

		
		/// <summary>
		/// The graphics stream is any managed object, passed to the native side as its IUnknown
		/// pointer.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void Highlight([ In ] UInt32 ulTopoId, [ In ] UInt32 ulFlags, [In] uint drawFlags, [ In, MarshalAs(UnmanagedType.IUnknown) ] object piGfxStream);

		/// <summary>
		/// pulColors is passed as the address of one uint, so ref to the first element of a
		/// contiguous run exposes the rest.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void Draw([ In, MarshalAs(UnmanagedType.IUnknown) ] object piGfxStream, [ In ] ref UInt32 pulColors, [ In ] UInt32 ulFlags);

		/// <summary>
		/// The graphics stream is passed as IUnknown, as in Draw.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void DrawTopo([ In ] UInt32 ulTopoId, [ In, MarshalAs(UnmanagedType.IUnknown) ] object piGfxStream, [ In ] UInt32 ulFlags);
		
		/// <summary>
		/// The argument travels as a uint address, with no further marshaling.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void DumpStats([ In ] ref UInt32 pFILE);
		
		/// <summary>
		/// pBox is passed as a double address, so ref to the first element of a contiguous run
		/// exposes the rest. Only one uint comes back through the out parameter.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void HitDetectBox ([ In ] ref double pBox, [ In ] UInt32 eSelTypeFlags, [ Out ] out UInt32 pTopoIdList);
		
		/// <summary>
		/// The virtual topology arrives as an out interface reference.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetVirtualTopology ([ Out, MarshalAs (UnmanagedType.Interface) ] out IABrVirtualTopology ppiVT);

		/// <summary>
		/// sEdgeInfo is passed by value, so its managed layout has to match what the native method
		/// expects.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void DrawTopo2([In]uint ulTopoId, [In, MarshalAs(UnmanagedType.IUnknown) ] object piGfxStream, [In]uint ulFlags, [In]sEdgeInfo edgeInfo);

		/// <summary>
		/// Both ids come back as plain out uints.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetLowestRefAndTopoId( [ Out ] out uint ulRefId, [ Out ] out uint ulTopoId);

		/// <summary>
		/// As with IsCellActive, the body id is passed in and then overwritten by the native
		/// result.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetOwningBody([ In ] uint dsTopoId, [ In, Out ] ref uint dsBodyTopoId);

		/// <summary>
		/// The ids come back as a raw IntPtr together with a count. The marshaler neither copies
		/// nor frees the memory it points to, so the caller reads pNumCellIds ints from it
		/// directly, for example with Marshal.Copy.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetCellIds([ In ] int iDim, out int pNumCellIds, out System.IntPtr pCellIds);

		/// <summary>
		/// Like CreateVirtualCell, this passes its arrays as ref to a first element with separate
		/// counts, but it updates an existing cell instead of returning a new one.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void UpdateTopoCell([ In, MarshalAs(UnmanagedType.Interface)]IABrTopoCell piTopoCell, [ In ]eABrTopoType eType, [ In ]Int32 iSizeIntArray, [ In ]ref Int32 iArray, [ In ]Int32 iSizeDblArray, [ In ]ref double dArray, [ In, MarshalAs(UnmanagedType.Interface)]IABrEvaluator piEval);
	}
	
	
	/// <summary>
	/// Each property's get and set take separate vtable slots in the order written: getter first,
	/// then setter.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7d84916a-9594-4228-ac96-fc1832f961b6") ]
	public interface IABrBRepProperties
	{
		//IABrBRepProperties Interface
		[ DispId(1) ]
		Int32 MultiplyConnectedFaces {
			// This is read by the native getter and returned as Int32.
			[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
			get; 
			// The value is passed in only.
			[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
			[ param: In ]
set; 			
		}

		/// <summary>
		/// This property's slots follow both slots of MultiplyConnectedFaces.
		/// </summary>
		[ DispId(2) ]
		Int32 HardPoints { 
			// This is returned as Int32.
			[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
			get; 
			// The value is passed in only.
			[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
			[ param: In ]
set; 			
		}
	}


	/// <summary>
	/// These are queries over existing entities by id. Collection results arrive as out interface
	/// references, and loop and shell details arrive as untyped IUnknown objects.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a8a22dbd-e381-4643-869a-51fd26ae33ff") ]
	public interface IABrBRepUpdater
	{
		//IABrBRepUpdater Interface
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetEdgeVertices([ In ] UInt32 edgeId, [ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl edgeVertices);
		
		/// <summary>
		/// The result has the same shape as GetEdgeVertices: one id in, one collection out.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetEdgeFaces([ In ] UInt32 edgeId, [ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl edgeFaces);
		
		/// <summary>
		/// One entity id yields a collection of body ids.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetEntityOwnerBodies([ In ] UInt32 entityId, [ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl bodies);
		
		/// <summary>
		/// This count sets the valid range for the index passed to GetFaceEdgeLoop.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetNumFaceEdgeLoops([ In ] UInt32 faceId, [ Out ] out Int32 numFaceLoops);
		
		/// <summary>
		/// The loop arrives as an IUnknown object, and the caller has to cast it to a concrete
		/// interface before use.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetFaceEdgeLoop([ In ] UInt32 faceId, [ In ] Int32 index, [ Out, MarshalAs(UnmanagedType.IUnknown) ] out object loopsInfo);
		
		/// <summary>
		/// This count sets the valid range for the index passed to GetVolumeShell.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetNumVolumeShells([ In ] UInt32 volumeId, [ Out ] out Int32 numVolumeShells);
		
		/// <summary>
		/// The shell arrives as an IUnknown object, just as loops do in GetFaceEdgeLoop.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetVolumeShell([ In ] UInt32 volumeId, [ In ] Int32 index,[ Out, MarshalAs(UnmanagedType.IUnknown) ] out object shellInfo);
		
		/// <summary>
		/// The counts are [In, Out], so the native side can report sizes back. The arrays are
		/// addresses of IntPtr variables rather than managed arrays, so no element data is
		/// marshaled. The evaluator reference is passed both ways.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetGeomDetails([ In ] UInt32  entityId, [ Out ] out eABrTopoType eType, [ In, Out ] ref Int32 iSizeIntArray,[ In ] ref IntPtr iArray,
		                    [ In, Out ] ref Int32 iSizeDblArray, [ In ] ref IntPtr dArray, [ In, Out, MarshalAs(UnmanagedType.Interface) ] ref IABrEvaluator piEval);
		
		/// <summary>
		/// The volume's edges come back as one id collection.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetVolumeEdges([ In ] UInt32 volumeId, [ Out, MarshalAs(UnmanagedType.Interface) ] out IAnsUINTColl volEdges);
	}

	
	/// <summary>
	/// The sbyte outputs are 8-bit flags. pPlaneVector is an [Out] blittable array that the native
	/// side writes in place, so the caller allocates at least three elements before the call.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("eddc50f0-c095-49d2-ad74-8bf86792d812") ]
	public interface IABrBSplineCurve
	{
		//IABrBSplineCurve Interface
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetBSplineInfo(
			[ Out ]out UInt32 pOrder, 
			[ Out ]out UInt32 pNumPoles, 
			[ Out ]out UInt32 pNumKnots,
			[ Out ]out sbyte pIsRational, 
			[ Out ]out sbyte pIsClosed, 
			[ Out ]out sbyte pIsPeriodic, 
			[ Out ]out sbyte pIsPlanar, 
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pPlaneVector);


		/// <summary>
		/// Each array is filled on the way out, so allocate it to hold the values the counts
		/// passed in ask for. The counts passed in should agree with what GetBSplineInfo reports.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetBSplineData([ In ] UInt32 nPoles,
			[ In ] UInt32 nKnots,
			[ In ] UInt32 nWeights,
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pPoles,
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pKnots,
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pWeights);
	}

	
	/// <summary>
	/// As a dual interface, this is callable both through its vtable and late-bound through
	/// IDispatch. For IDispatch callers the DispId values select each property. The flags come back
	/// as int here, not as the sbyte used by IABrBSplineCurve.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("6c5f04b0-4d2c-4724-8ab6-a2f2c78527c6") ]
	public interface IABrBSplineCurveAuto
	{
		//IABrBSplineCurveAuto Interface
		[ DispId(1) ]
		UInt32 Order { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] get; }

		/// <summary>
		/// This is returned as int.
		/// </summary>
		[ DispId(2) ]
		int IsRational { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] get; }

		/// <summary>
		/// This is returned as int.
		/// </summary>
		[ DispId(3) ]
		int IsClosed { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] get; }

		/// <summary>
		/// This is returned as int.
		/// </summary>
		[ DispId(4) ]
		int IsPeriodic { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] get; }

		/// <summary>
		/// The poles come back as a collection object, not a caller-allocated array.
		/// </summary>
		[ DispId(5) ]
	        IAnsDoubleColl Poles { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] [ return: MarshalAs(UnmanagedType.Interface) ] get; }
		/// <summary>
		/// The knots come back as a collection, like Poles.
		/// </summary>
		[ DispId(6) ]
	        IAnsDoubleColl Knots { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] [ return: MarshalAs(UnmanagedType.Interface) ] get; }
		/// <summary>
		/// The weights come back as a collection, like Poles.
		/// </summary>
		[ DispId(7) ]
	        IAnsDoubleColl Weights { [ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] [ return: MarshalAs(UnmanagedType.Interface) ] get; }
	}

	/// <summary>
	/// The two-element out arrays are blittable and written in place, so each needs at least two
	/// elements allocated by the caller. pIsRational and pIsPlanar come back as single sbyte
	/// values.
	/// </summary>
	[ ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("9d164c6f-6a1e-47f4-8214-1d561941247d") ]
	public interface IABrBSplineSurface
	{
		//IABrBSplineSurface Interface

		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetBSplineInfo(
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2) ]UInt32[] pOrder, 
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2) ] UInt32[] pNumPoles,
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2) ] UInt32[] pNumKnots,
			[ Out ]out sbyte pIsRational,
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2) ]sbyte[] pIsClosed,
			[ Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2) ]sbyte[] pIsPeriodic,
			[ Out ]out sbyte pIsPlanar);
		
		

		/// <summary>
		/// Each output array is filled in place and has to be large enough for the count passed
		/// beside it. Those counts are the native side's only length information.
		/// </summary>
		[ System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.InternalCall) ] 
		void GetBSplineData(
			[ In ] UInt32 nPoles, 
			[ In ] UInt32 nKnotsU, 
			[ In ] UInt32 nKnotsV, 
			[ In ] UInt32 nWeights, 
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pPoles, 
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pKnotsU,
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pKnotsV,
			[ Out, MarshalAs(UnmanagedType.LPArray) ] double[] pWeights);
	}

}
