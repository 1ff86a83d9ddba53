/*
 * Declares the managed binding to a dual COM interface whose object holds per-part result objects
 * and drives their deformation, contouring, drawing, picking and info queries. Callers get parts
 * through the indexer, Count, enumeration or Add, push nodal deformation data in through raw
 * pointers or by-reference doubles, and read ranges, extremes, bounding boxes and contour maps
 * back through out and ref parameters. Every member is implemented by the native object:
 * InternalCall with ComImport means the runtime forwards each call across COM, and none has a
 * managed body.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxPostCore;

/// <summary>
/// The runtime binds this type to the native interface through the Guid, and because it is dual the
/// members must stay in the native vtable order, so adding, removing or reordering declarations
/// here shifts every later slot and makes calls land on the wrong native method.
/// </summary>
[ComImport]
[Guid("550a8ae1-8cc1-41fe-8ad2-b2f591898588")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IPostAssyResult : System.Collections.IEnumerable
{
    /// <summary>
    /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the native
    /// IEnumVARIANT as an IEnumerator, and new hides the inherited IEnumerable member so these
    /// marshaling attributes apply to foreach.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    /// <summary>
    /// DispId 0 makes this the default member; the index object is marshaled as a VARIANT, so how a
    /// number or other value is turned into a part is decided by the native side.
    /// </summary>
    [DispId(0)]
    IPostPartResult this[[In, MarshalAs(UnmanagedType.Struct)] object index]
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
    [DispId(1)]
    int Count
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }
    /// <summary>
    /// Returns the native part-result interface created for partid, so the caller can configure
    /// that part straight away.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPostPartResult Add(
      [MarshalAs(UnmanagedType.I4), In] int partid);
    /// <summary>
    /// pStream3d crosses as a bare IUnknown pointer, and need_drawable is a plain int rather than a
    /// bool, so callers pass 0 or nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void draw([MarshalAs(UnmanagedType.IUnknown), In] object pStream3d, int need_drawable, double animationScaleFactor);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void activate(int isActive);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void clear();
    /// <summary>
    /// A ref double marshals as a pointer to one double, so passing ref to the first element of an
    /// array hands the native side the start of that array.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void plugIn_NodalDeformations(int protoIdx, ref double pVtxList);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void setAdditionalScalingFactor(double val);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void setResultRange(double smin, double smax);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void remove_NodalDeformations(int protoID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void setDeformRatio(double scale_1to1);
    /// <summary>
    /// Both accessors marshal the value as IDispatch, so whatever is stored must be a COM object
    /// that exposes IDispatch.
    /// </summary>
    [DispId(11)]
    object preferenceSet
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [param: MarshalAs(UnmanagedType.IDispatch), In]
        set;
    }
    /// <summary>
    /// All three arguments are passed by address; numContours and the two double references travel
    /// as pointers the native side can read and write.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void getContourMap(ref int numContours, ref double resMap, ref double colorMap);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void activateModel(int modelType);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    void get_minXYZ(out double val, out double x, out double y, out double z);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(23)]
    void get_maxXYZ(out double val, out double x, out double y, out double z);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(24)]
    void scale_NodalDeformations();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(25)]
    void reset();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(26)]
    void initMeltAway([MarshalAs(UnmanagedType.I4), In] int numLayers);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(27)]
    void drawMeltLayer(
      [MarshalAs(UnmanagedType.IUnknown), In] object pStream3d,
      [MarshalAs(UnmanagedType.I4), In] int need_drawable,
      [MarshalAs(UnmanagedType.I4), In] int layerNum);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void drawDynamic(
      [MarshalAs(UnmanagedType.IUnknown), In] object pStream3d,
      [MarshalAs(UnmanagedType.R8), In] double val);
    [DispId(33)]
    double phaseAngle
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [param: MarshalAs(UnmanagedType.R8), In]
        set;
    }
    /// <summary>
    /// The default of 0 is compiled into each call site, so callers that omit idofSolutionID always
    /// send 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(34)]
    void plugIn_NodalDeformationsI(
      [MarshalAs(UnmanagedType.I4), In] int protoIdx,
      [In] ref double pVtxList,
      [In] int idofSolutionID = 0);
    [DispId(35)]
    double deformationScaleFactor
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        get;
    }
    [DispId(36)]
    double deformationAutoScaleFactor
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(42)]
    void ResetPicking();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(53)]
    void HitDetectPoint([MarshalAs(UnmanagedType.I4), In] int ix, [MarshalAs(UnmanagedType.I4), In] int iy, out int part, out int inum, out int bHit, out double pnt);
    /// <summary>
    /// Setter only: there is no getter, so the current value cannot be read back through this
    /// interface.
    /// </summary>
    [DispId(54)]
    int modeNumber
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [param: MarshalAs(UnmanagedType.I4), In]
        set;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(55)]
    void setDeformationIsDirty();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(56)]
    void setTextureColors([MarshalAs(UnmanagedType.IDispatch)] object pDrawable);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(60)]
    void getBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
    [DispId(61)]
    Melmedex.Common.Interop.DSObjectTypes.DSScopingType scopeType
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [param: MarshalAs(UnmanagedType.I4), In]
        set;
    }
    /// <summary>
    /// Shares DispId 62 with set_resultInfo, the two acting as the get and put of one double value
    /// keyed by WBResultInfoType.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(62)]
    double get_resultInfo([MarshalAs(UnmanagedType.I4), In] WBResultInfoType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(62)]
    void set_resultInfo(
      [MarshalAs(UnmanagedType.I4), In] WBResultInfoType type,
      [MarshalAs(UnmanagedType.R8), In] double Val);
    /// <summary>
    /// get_Info and set_Info share DispId 63 and carry an int per WBInfoType.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(63)]
    int get_Info([MarshalAs(UnmanagedType.I4), In] WBInfoType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(63)]
    void set_Info(
      [MarshalAs(UnmanagedType.I4), In] WBInfoType type,
      [MarshalAs(UnmanagedType.I4), In] int Val);
    [DispId(64)]
    int vertexContourMode
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [param: MarshalAs(UnmanagedType.I4), In]
        set;
    }
    [DispId(65)]
    double translucencyOfModel
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [param: MarshalAs(UnmanagedType.R8), In]
        set;
    }
    /// <summary>
    /// Same WBInfoType key as get_Info but a double value, under its own DispId 66.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(66)]
    double get_InfoDP([MarshalAs(UnmanagedType.I4), In] WBInfoType type);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(66)]
    void set_InfoDP(
      [MarshalAs(UnmanagedType.I4), In] WBInfoType type,
      [MarshalAs(UnmanagedType.R8), In] double Val);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(67)]
    void isDeformationPluggedIn(
      [MarshalAs(UnmanagedType.I4), In] int protoIdx,
      out bool vbDeformationsPluggedIn);
    /// <summary>
    /// The IntPtr is passed through unchanged, so the caller must keep the memory it points to
    /// pinned or unmanaged and alive for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(99)]
    void plugIn_NodalDeformationsForManagedCode(int protoIdx, IntPtr pVtxList);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    void GetVisibleMinMaxInfo(out Melmedex.Common.Interop.DSMeshTools.MSVisibleMinMaxInfo_ pInfo);
    /// <summary>
    /// Hidden from IntelliSense; iSizeIntArray is read and may be written back, pPeaks and
    /// pProtoIds are caller-supplied buffers given as raw pointers, and numProtos comes back as an
    /// out value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void GetNodalResultPeak(
      [MarshalAs(UnmanagedType.I4), In] ResultPeakOptions opt,
      [MarshalAs(UnmanagedType.I4), In, Out] ref int iSizeIntArray,
      [MarshalAs(UnmanagedType.SysInt), In, Out] IntPtr pPeaks,
      out int numProtos,
      [MarshalAs(UnmanagedType.SysInt), Out] IntPtr pProtoIds);
    /// <summary>
    /// Reports through bIsScoped whether the node at nodeIdx within prototype protoId is scoped.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    void IsNodalResultScoped(
      [MarshalAs(UnmanagedType.I4), In] int protoId,
      [MarshalAs(UnmanagedType.I4), In] int nodeIdx,
      out bool bIsScoped);
}
