/*
 * Declares two dual COM interfaces that managed code uses to call into a native post-processing
 * component, one holding mesh and result data and one holding display settings for a result.
 * Neither interface has a managed implementation. The runtime builds a wrapper for each native
 * object, and every call is marshaled through that object's vtable or through IDispatch by DispId.
 * IPostDataStore takes nodes, elements and per-node or per-element result values, and hands back
 * counts, connectivity, exterior faces, bounds and result ranges. IPostNodalResult exposes range,
 * scale and phase properties and methods that push a block of result values into the native
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
	#region IPostDataStore Interface
	/// <summary>
	/// The Guid must equal the native interface's IID, or casting a COM object to this interface
	/// fails. Because of ComImport and the dual type, the vtable order follows the declaration
	/// order here. Moving, inserting or deleting a member shifts every later slot and sends calls
	/// to the wrong native method. Late-bound callers use only the DispIds.
	/// </summary>
	[Guid("e5bd2dcd-5114-412a-becd-3828e823ba18")]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsDual )]
	public interface IPostDataStore
	{
		/// <summary>
		/// InternalCall with the Runtime code type means the body comes from the COM interop layer.
		/// Each void method surfaces a failing HRESULT as an exception instead of a return value.
		/// iMesh is passed as a raw IUnknown pointer rather than as a variant or IDispatch. C#
		/// callers that omit bodyID get 0 inserted at the call site.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 1 )]
		void setMesh( [MarshalAs( UnmanagedType.IUnknown )] [In] object iMesh ,[In] uint bodyID = 0 );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 2 )]
		void isSameIDSMesh( [MarshalAs( UnmanagedType.IUnknown )] [In] object iMeshedPart );

		/// <summary>
		/// forPlot is a single signed byte, so a bool has to be converted explicitly by the caller.
		/// The count arrives through out, so its value is only meaningful once the call has
		/// returned without throwing.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 3 )]
		void getNumNodes( [Out] out Int32 num , [In] sbyte forPlot );

		/// <summary>
		/// Both bTransform and forPlot are one-byte flags. nodeList is returned by value through
		/// out, marshaled as whatever layout its declared type gives it.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 4 )]
		void getNodeList( [Out] out Melmedex.Common.Interop.VelmeLia.DSNodeList nodeList , [In] sbyte bTransform , [In] sbyte forPlot );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 5 )]
		void getNumOfTris( [Out] out Int32 num , [In] sbyte forPlot );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 6 )]
		void getNumOfQuads( [Out] out Int32 num , [In] sbyte forPlot );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 7 )]
		void getNumOfTets( [Out] out Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 8 )]
		void getNumOfHexs( [Out] out Int32 num , [In] sbyte forPlot );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 9 )]
		void getNumOfPyramids( [Out] out Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 10 )]
		void getNumOfWedges( [Out] out Int32 num , [In] sbyte forPlot );

		/// <summary>
		/// nodeIndicies is a raw pointer passed by value, so the marshaler copies nothing back.
		/// Results reach the caller only through memory that pointer addresses. The caller owns
		/// that memory and must size it large enough, because the signature carries no length.
		/// EditorBrowsable only hides the method from IntelliSense; it stays callable.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 11 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getTriElement( [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndicies );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 12 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getQuadElement( [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndicies );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 13 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getTetElement( [In] Int32 index ,[Out] out Int32 numNodes ,[Out] IntPtr nodeIndices );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 14 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getHexElement( [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndicies , [In] sbyte forPlot );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 15 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getPyrElement( [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndicies );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 16 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getWedElement( [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndicies , [In] sbyte forPlot );

		/// <summary>
		/// Both pointers travel by value, and only numFaces is marshaled back. Whatever the native
		/// side writes through piNodeIndices or ppFaceData lands in memory the caller supplied.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 17 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExteriorTriFacesUI( [Out] IntPtr piNodeIndices , [Out] out Int32 numFaces , [Out] IntPtr ppFaceData );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 18 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExteriorQuadFacesUI( [Out] IntPtr piNodeIndices , [Out] out Int32 numFaces , [Out] IntPtr ppFaceData );

		/// <summary>
		/// bounds has no In or Out attribute. It is still just a pointer value, so the caller must
		/// provide the storage the native side fills.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 19 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getBoundingBox( IntPtr bounds , [In] sbyte bTransform );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 20 )]
		void setNumNodes( [In] Int32 num );

		/// <summary>
		/// A ref double of a blittable type passes the address of the caller's variable for the
		/// length of the call. Passing ref array[0] therefore exposes the following array elements
		/// too. How many doubles the native side reads is not expressed in this signature.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 21 )]
		void setNode( [In] Int32 index ,[In] ref double xyz );

		/// <summary>
		/// pseudoShape is converted to a BSTR for the call and released by the marshaler
		/// afterwards, so native code must not keep the pointer.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 22 )]
		void setElementType( [In] Int32 type , [In] Int32 shape , [In] Int32 order ,[In] Int32 stifNum , [In] [MarshalAs( UnmanagedType.BStr)] string pseudoShape );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 23 )]
		void setCurrentElementType( [In] Int32 type );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 24 )]
		void getCurrentElementType( [Out] out Int32 type );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 25 )]
		void getNumberOfCornerNodes( [In] Int32 type , [Out] out Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 26 )]
		void getNumberOfEdgeNodes( [In] Int32 type , [Out] out Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 27 )]
		void setNumberOfElements( [In] Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 28 )]
		void getNumberOfElements( [Out] out Int32 num );

		/// <summary>
		/// num travels next to the ref nodes pointer as the only length information for the node
		/// list. Passing ref nodes[0] hands native code the start of a contiguous array.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 29 )]
		void setElement( [In] Int32 index ,[In] Int32 num ,[In] ref Int32 nodes );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 30 )]
		void processData();

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 31 )]
		void getMinXYZ( [Out] out double x ,  [Out] out double y ,  [Out] out double z );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 32 )]
		void getMaxXYZ( [Out] out double x ,  [Out] out double y ,  [Out] out double z );

		/// <summary>
		/// Each out parameter comes back as a single value. vals is one double in this signature,
		/// not an array.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 33 )]
		void getDisplacements( [Out] out Int32 num ,  [Out] out double vals );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 34 )]
		void setResultType( [In] [MarshalAs( UnmanagedType.BStr)] string name );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 35 )]
		void setNodeResult( [In] Int32 inode ,[In] Int32 nComp ,[In] ref double vals );

		/// <summary>
		/// name is marshaled as a temporary BSTR. comp selects a component for that name, and num
		/// and vals come back as single values through out.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 36 )]
		void getResults( [In] [MarshalAs( UnmanagedType.BStr)] string name , [In] Int32 comp , [Out] out Int32 num , [Out] out double vals );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 37 )]
		void getResultRange( [In] [MarshalAs( UnmanagedType.BStr)] string name , [In] Int32 comp , [Out] out double min , [Out] out double max );

		/// <summary>
		/// Under the default signature transform, the Int32 is the native [out, retval] value. A
		/// failing HRESULT throws instead of being returned here.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 38 )]
		Int32 isResultDefined( [In] [MarshalAs( UnmanagedType.BStr)] string name ,[In] Int32 comp );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 39 )]
		void getNumOfElementByType( [In] Int32 itype , [Out] out Int32 num );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 40 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getElementByType( [In] Int32 itype , [In] Int32 index , [Out] out Int32 numNodes , [Out] IntPtr nodeIndices );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 41 )]
		void clearResults();

		/// <summary>
		/// The native side returns a BSTR, which the marshaler turns into a managed string and then
		/// frees.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 42 )]
		void getElementDataByType( [In] Int32 itype ,[In] Int32 index , [Out] [MarshalAs( UnmanagedType.BStr)] out string pseudoShape ,[Out] out Int32 nData ,[Out] out double data );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 43 )]
		void setCurrentDataType( [In] Int32 type );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 44 )]
		void getCurrentDataType( [Out] out Int32 type );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 45 )]
		void setDataType( [In] Int32 type , [In] [MarshalAs( UnmanagedType.BStr)] string name );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 46 )]
		void setData( [In] [MarshalAs( UnmanagedType.BStr)] string name , [In] double val );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 47 )]
		void setElementResult( [In] Int32 ielem ,[In] Int32 numNodes ,[In] Int32 inode ,[In] Int32 nComp ,[In] ref double vals );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 48 )]
		void getSheetThickness( [Out] out double thickness );

		/// <summary>
		/// Returns the native retval directly. It takes the same nodesPerFace argument as
		/// getExteriorFaces, so both calls can be made with a matching face size.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 49 )]
		Int32 getNumExteriorFaces( [In] Int32 nodesPerFace );

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 50 )]
		void getElementTopoByType([In] Int32 itype , [In] Int32 index , [Out] out uint topoID);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 51 )]
		void getElementBodyIndexFromPartIndex([In] Int32 elemIndex ,[In] Int32 dsElemType , [Out] out Int32 bodyIndex);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 52 )]
		void getElementPartIndexFromBodyIndex([In] Int32 elemIndex ,[In] Int32 dsElemType , [Out] out Int32 partIndex);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 53 )]
		void setNodeIDs( [In] ref Int32 nodeIDs);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 54 )]
		void getMeshType( [Out] out Int32 meshType);

		/// <summary>
		/// Only numFaces is copied back. The two pointers must address caller-owned storage for the
		/// native side to write into.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 55 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getExteriorFaces( [In] Int32 nodesPerFace, [Out] IntPtr piNodeIndices ,[Out] out Int32 numFaces, [Out] IntPtr ppFaceData);

		/// <summary>
		/// This method mixes marshaled outputs with raw pointers. numNodes, itypeOrig and indexOrig
		/// come back through out, while nodeIndices, pseudoAdjacency and pseudoEdgeFlags are
		/// written only through memory the caller provides.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 56 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getPseudoElementByType([In] Int32 itype ,[In] Int32 index , [Out] out Int32 numNodes, [Out] IntPtr nodeIndices, 
				[Out] out Int32 itypeOrig, [Out] out Int32 indexOrig, [Out] IntPtr pseudoAdjacency, [Out] IntPtr pseudoEdgeFlags);

		/// <summary>
		/// grid2NodeMap is a by-value pointer. Its storage and size are entirely the caller's
		/// responsibility.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 57 )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getGridToNodeMap([Out] IntPtr grid2NodeMap);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 58 )]
		void getElementIDFromTypeIndex([In] Int32 itype ,[In] Int32 index , [Out] out Int32 elementID);

	}
	#endregion

	#region IPostNodalResult Interface
	/// <summary>
	/// The same rules apply as for IPostDataStore: the Guid must match the native IID, and the
	/// declaration order fixes the vtable slots. Each property below takes two consecutive slots,
	/// getter then setter.
	/// </summary>
	[Guid("723f2e54-721a-4f32-bd8a-a4682110cacd")]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsDual )]
	public interface IPostNodalResult
	{
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 1 )]
		void invalidate();

		/// <summary>
		/// The property and both accessors carry the same DispId, so late-bound get and put calls
		/// both resolve to DispId 3. A failing setter HRESULT throws like any other call.
		/// </summary>
		[DispId( 3 )]
		double animationScaleFactor
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 3 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 3 )]
			[param: In]
			set;
		}

		[DispId( 4 )]
		double min
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 4 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 4 )]
			[param: In]
			set;
		}

		[DispId( 5 )]
		double max
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 5 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 5 )]
			[param: In]
			set;
		}

		[DispId( 7 )]
		double phaseAngle
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 7 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 7 )]
			[param: In]
			set;
		}

		/// <summary>
		/// resultType is marshaled as the underlying integer of its enum type. Values without a
		/// named member still pass through unchanged.
		/// </summary>
		[DispId( 8 )]
		Melmedex.Common.Interop.DSObjectTypes.DSResultType resultType
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 8 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 8 )]
			[param: In]
			set;
		}

		/// <summary>
		/// The vector range properties follow the same accessor pattern, each getter and setter
		/// pair sharing one DispId and two vtable slots.
		/// </summary>
		[DispId( 11 )]
		double vecMin
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 11 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 11 )]
			[param: In]
			set;
		}

		[DispId( 12 )]
		double vecMax
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 12 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 12 )]
			[param: In]
			set;
		}

		[DispId( 13 )]
		double vecLenMin
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 13 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 13 )]
			[param: In]
			set;
		}

		[DispId( 14 )]
		double vecLenMax
		{
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 14 )]
			get;
			[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
			[DispId( 14 )]
			[param: In]
			set;
		}

		/// <summary>
		/// nNum is passed in and copied back, so the native side can change the caller's count
		/// variable. vals passes the address of the caller's double, and with ref array[0] the rest
		/// of that array follows it.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 15 )]
		void set_resultData( [In] Int32 iNodalOrElemntal , [In] Int32 type ,[In, Out] ref Int32 nNum ,[In] ref double vals);

		/// <summary>
		/// All four values come back together through out parameters in one call.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 16 )]
		void getVecLenMinMaxComplex([Out] out double minV, [Out] out double maxV, [Out] out double minVL, [Out] out double maxVL);

		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 17 )]
		void refreshNodalResult();

		/// <summary>
		/// vals is a plain pointer here rather than a ref double. The caller must allocate or pin
		/// the buffer and keep it valid for the whole call, while nNum is copied in and back as in
		/// set_resultData.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime )]
		[DispId( 99 )]
		void set_resultDataForManagedCode( [In] Int32 iNodalOrElemntal , [In] Int32 type ,[In,Out] ref Int32 nNum ,[In] IntPtr vals);
	}
	#endregion

}

#pragma warning restore 1591
