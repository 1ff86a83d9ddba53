/*
 * Declares a managed wrapper for a creatable COM class, identified by the GUID below, that hands
 * back interface pointers typed as the IAns and IMelviren interfaces. Constructing it with new
 * asks the COM runtime to create that class. Every extern method then forwards straight to the
 * native object through IAnsFeatureCreation: arguments are marshaled in, and the returned pointer
 * is wrapped on the way out. The class keeps no managed state, and nothing here enforces an order
 * of calls; whatever the native object requires is applied there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
  /// <summary>
  /// On a ComImport class this GUID is the CLSID that new passes to COM. If it is changed or the
  /// class is not registered, construction fails with a COMException. ClassInterfaceType.None
  /// generates no class interface, so members are reached through IAnsFeatureCreation.
  /// </summary>
  [Guid("c0bd1ef2-5927-4456-aa97-43ea34f7d14f")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  public class _ansFeatureMgrClass : IAnsFeatureCreation
  {
    /// <summary>
    /// InternalCall with extern means there is no managed body and the runtime routes the call to
    /// the COM object. Each member implements a member of IAnsFeatureCreation, so its signature
    /// must match that declaration exactly. A returned interface pointer is wrapped as the declared
    /// interface, and a null pointer comes back as null. matType is passed through as a raw int,
    /// while baseObject must be exposable through IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsExtrusion Extrude([In] int matType, [In, MarshalAs(UnmanagedType.IDispatch)] object baseObject);

    /// <summary>
    /// Unlike baseObject, axis is marshaled as a typed interface pointer, so it must already be an
    /// IAnsEdge.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsRevolution Revolve([In] int matType, [In, MarshalAs(UnmanagedType.IDispatch)] object baseObject, [In, MarshalAs(UnmanagedType.Interface)] IAnsEdge axis);

    /// <summary>
    /// Both ints are passed through without any range check here, so invalid values are caught, if
    /// at all, only by the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsBlend Blend([In] int type, [In] int transType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsChamfer Chamfer3D();

    /// <summary>
    /// The order of the return and MethodImpl attributes varies across this class and has no
    /// effect. fileName is converted to a BSTR for the call, and a null string goes across as a
    /// null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsImport Import([MarshalAs(UnmanagedType.BStr), In] string fileName);

    /// <summary>
    /// Attach and Attach2 have identical signatures but are distinct interface members, so the
    /// method name alone decides which native slot is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsAttach Attach([MarshalAs(UnmanagedType.BStr), In] string fileName);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFFaceDelete DeleteFaces();

    /// <summary>
    /// Here matType comes last, whereas in Extrude and Revolve it comes first. piProfile and piPath
    /// are both plain object, so swapping them still compiles and is not caught until the native
    /// call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsSweep Sweep([In, MarshalAs(UnmanagedType.IDispatch)] object piProfile, [In, MarshalAs(UnmanagedType.IDispatch)] object piPath, [In] int matType);

    /// <summary>
    /// As with Sweep, f1 and f2 share the object type, so their order is checked only by the native
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsSkin Skin([In, MarshalAs(UnmanagedType.IDispatch)] object f1, [In, MarshalAs(UnmanagedType.IDispatch)] object f2, [In] int matType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFSpot Spot();

    /// <summary>
    /// An enum argument such as type crosses as its underlying integer value. The result is typed
    /// IMelvirenFShell, not an IAns interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IMelvirenFShell Shell([In] ansShellSelectType type);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFUnfreeze Unfreeze();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFWire Wire();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFWireTool WireTool([In] melvirenWireToolType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFSlice SliceByPlaneOrFace();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFBodyOp BodyOp([In] ansBodyOpType type);

    /// <summary>
    /// Same shape as Attach, but it reaches a separate member of the native interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsAttach Attach2([MarshalAs(UnmanagedType.BStr), In] string fileName);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFLinePt LinePt();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFLineSk LineSk();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFLineEd LineEd();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsSelectionSet SelectionSet();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFJoint Joint();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFSurfExt SurfaceExt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsSketch Sketch();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFEnclosure Enclosure();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFSurfSk SurfSk();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFMidSurf MidSurf();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFCap Cap();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFCurve Curve();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFPattern Pattern();

    /// <summary>
    /// Returns the same interface type as Spot, but the native object receives two enum selectors
    /// to choose the point type and how it is defined.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFSpot FPoint([In] ansFPointType FPointType, [In] ansFPointDefType FPointDefType);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFWinding Winding();

    /// <summary>
    /// A managed object passed here reaches native code through the IDispatch of its COM callable
    /// wrapper, so it must be an object COM can expose that way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFThirdPartyHost ThirdParty([In, MarshalAs(UnmanagedType.IDispatch)] object piThirdPartyClient);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFPrimitive Primitive([In] ansPrimitiveType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFSymmetry Symmetry();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFSolidExt SolidExt();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFShellPrimitive ShellPrimitive([In] ansShellPrimitiveType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFBoolean Boolean();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFVertexBlend VertexBlend();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IMelvirenFSPatch SurfacePatch();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFUniverse Universe();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFLattice Lattice();

    /// <summary>
    /// Returns IAnsSketch, the same type as Sketch, through a different interface member.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsSketch SketchProject();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFFlip Flip();

    /// <summary>
    /// The _base argument and the result are both IAnsPlane, and _base is passed in as a typed
    /// interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsPlane Plane([MarshalAs(UnmanagedType.Interface), In] IAnsPlane _base);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFCyclicSymmetry CyclicSymmetry();

    /// <summary>
    /// Merge and Connect take the same ansTopoType selector but are separate native members
    /// returning different interfaces.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFMerge Merge([In] ansTopoType type);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFConnect Connect([In] ansTopoType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFFinalize Finalize();

    /// <summary>
    /// This member has no return MarshalAs, so the native integer comes back unchanged as an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual int HasFinalize();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFProjection Projection();

    /// <summary>
    /// itemId is an out parameter, so the caller must supply a variable, and the native call
    /// assigns it along with the returned interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsAttribute FeatAttribute(out uint itemId);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFRepair Repair([In] ansRepairToolsType type);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFEdgeDelete DeleteEdges();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFConversion Conversion([In] ansConversionType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFFaceSplit FaceSplit();

    /// <summary>
    /// convFailedFeat and featInsertPoint are both plain object marshaled as IDispatch, so passing
    /// them in the wrong order compiles without complaint.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFConversion InsertConversion([In] ansConversionType type, [In, MarshalAs(UnmanagedType.IDispatch)] object convFailedFeat, [In, MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

    /// <summary>
    /// Returns the same IAnsFFeatureGroup type as FeatureGroup, but the native side also receives
    /// featInsertPoint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFFeatureGroup InsertFeatureGroup([In, MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IMelvirenFSample Sample();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFIceSimplify IceSimplify();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFIceFan IceFan();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFIceOpening IceOpening();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFSurfFromFaces SurfFromFaces();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFIceGrille IceGrille();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsShaft Shaft();

    /// <summary>
    /// ICManager, ICPostMgr and ICPreManager take no arguments and differ only in the interface
    /// member they call and the type they return.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFICManager ICManager();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFICPostMgr ICPostMgr();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFICPreManager ICPreManager();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFIceEnclosure IceEnclosure();

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFFeatureGroup FeatureGroup();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IAnsFWeld Weld();

    /// <summary>
    /// Any member added to this class must also exist with the same signature on
    /// IAnsFeatureCreation, or the class no longer implements that interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern public virtual IAnsFDetach Detach();
  }
}
