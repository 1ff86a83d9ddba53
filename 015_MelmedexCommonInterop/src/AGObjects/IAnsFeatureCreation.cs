/*
 * Declares a COM interface that lets managed code ask a native geometry component for
 * feature-builder objects such as extrusions, sweeps, booleans and repairs. Each method goes
 * straight to the unmanaged implementation and returns a typed wrapper for the new operation
 * object. No managed state is kept, and the order in which members are declared is the binding
 * contract with the native side. Arguments cross as integers, enum values, BSTR strings, IDispatch
 * pointers or interface pointers. A failing HRESULT from the native call is raised as a managed
 * exception rather than returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The interface is IUnknown-based, so the runtime reaches each member through the vtable slot
    /// given by its position in this declaration, after the three IUnknown slots; the DispId values
    /// do not pick the slot. Inserting, removing or reordering members shifts every later slot, and
    /// calls then land on the wrong native function. The Guid is the IID used for QueryInterface
    /// when a COM object is cast to this type.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1a9ef212-fdfb-474b-bbd2-a6674622262a")]
    public interface IAnsFeatureCreation
    {
        /// <summary>
        /// matType is passed through as a raw 32-bit integer with no range check on the managed
        /// side. baseObject is sent as an IDispatch pointer, and the returned native pointer is
        /// wrapped as an IAnsExtrusion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsExtrusion Extrude([In] int matType, [In] [MarshalAs(UnmanagedType.IDispatch)] object baseObject);

        /// <summary>
        /// Takes the same leading pair as Extrude, a type integer and an IDispatch base object. It
        /// adds axis, which is marshaled as an IAnsEdge interface pointer; a null axis goes across
        /// as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        IAnsRevolution Revolve([In] int matType, [In] [MarshalAs(UnmanagedType.IDispatch)] object baseObject, [In] [MarshalAs(UnmanagedType.Interface)] IAnsEdge axis);

        /// <summary>
        /// Both integers go to the native side by value, and their meaning is defined there;
        /// nothing here validates them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsBlend Blend([In] int type, [In] int transType);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsChamfer Chamfer3D();

        /// <summary>
        /// fileName is copied into a BSTR allocated for the call and freed when the call returns. A
        /// null string is passed as a null BSTR.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsImport Import([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Attach and Attach2 have identical managed signatures but occupy separate vtable slots,
        /// the 6th and 17th declared methods. Each therefore reaches a different native entry
        /// point, and swapping their declarations would swap their behaviour.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsAttach Attach([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFFaceDelete DeleteFaces();

        /// <summary>
        /// The type integer comes last here, unlike Extrude and Revolve where it comes first.
        /// piProfile and piPath are both object, so the compiler cannot catch them being passed in
        /// the wrong order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        IAnsSweep Sweep([In] [MarshalAs(UnmanagedType.IDispatch)] object piProfile, [In] [MarshalAs(UnmanagedType.IDispatch)] object piPath, [In] int matType);

        /// <summary>
        /// f1 and f2 share the type object, just like Sweep's profile and path, so their order is
        /// checked only by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsSkin Skin([In] [MarshalAs(UnmanagedType.IDispatch)] object f1, [In] [MarshalAs(UnmanagedType.IDispatch)] object f2, [In] int matType);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSpot Spot();

        /// <summary>
        /// DispId 51 sits between 10 and 12 in the numbering, but the vtable slot is fixed by
        /// position. This is the 11th declared method, which is slot 14 when counting the three
        /// IUnknown slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IMelvirenFShell Shell([In] ansShellSelectType type);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFUnfreeze Unfreeze();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFWire Wire();

        /// <summary>
        /// The enum argument is marshaled as its underlying integer value. BodyOp, Primitive,
        /// ShellPrimitive, Merge, Connect, Repair and Conversion take their enum arguments the same
        /// way.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFWireTool WireTool([In] melvirenWireToolType type);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFSlice SliceByPlaneOrFace();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFBodyOp BodyOp([In] ansBodyOpType type);

        /// <summary>
        /// The DispId jumps from 16 to 18 here, yet this member still takes the next slot after
        /// BodyOp, as the 17th method.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsAttach Attach2([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFLinePt LinePt();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFLineSk LineSk();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFLineEd LineEd();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsSelectionSet SelectionSet();

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFJoint Joint();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFSurfExt SurfaceExt();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsSketch Sketch();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFEnclosure Enclosure();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(27)]
        IAnsFSurfSk SurfSk();

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFMidSurf MidSurf();

        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFCap Cap();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFCurve Curve();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(31)]
        IAnsFPattern Pattern();

        /// <summary>
        /// Returns the same IAnsFSpot type as Spot, but from its own slot and with two enum
        /// arguments sent as integers. Objects from the two calls cannot be told apart by their
        /// managed type.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSpot FPoint([In] ansFPointType FPointType, [In] ansFPointDefType FPointDefType);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFWinding Winding();

        /// <summary>
        /// piThirdPartyClient must be something the marshaler can hand over as an IDispatch
        /// pointer. The native host receives that pointer together with the returned
        /// IAnsFThirdPartyHost wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFThirdPartyHost ThirdParty([In] [MarshalAs(UnmanagedType.IDispatch)] object piThirdPartyClient);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFPrimitive Primitive([In] ansPrimitiveType type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSymmetry Symmetry();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFSolidExt SolidExt();

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFShellPrimitive ShellPrimitive([In] ansShellPrimitiveType type);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFBoolean Boolean();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFVertexBlend VertexBlend();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(42)]
        IMelvirenFSPatch SurfacePatch();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFUniverse Universe();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFLattice Lattice();

        /// <summary>
        /// Returns IAnsSketch, the same type as Sketch, through a separate slot, so callers have to
        /// pick the method and not the return type to get the wanted native behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(45)]
        IAnsSketch SketchProject();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFFlip Flip();

        /// <summary>
        /// _base is marshaled as an IAnsPlane interface pointer, and null goes across as a null
        /// pointer. The result comes back wrapped as IAnsPlane again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsPlane Plane([In] [MarshalAs(UnmanagedType.Interface)] IAnsPlane _base);

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(48)]
        IAnsFCyclicSymmetry CyclicSymmetry();

        /// <summary>
        /// Merge and Connect share the parameter type ansTopoType and differ only in their vtable
        /// slot and returned wrapper type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(49)]
        IAnsFMerge Merge([In] ansTopoType type);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(50)]
        IAnsFConnect Connect([In] ansTopoType type);

        /// <summary>
        /// This is an ordinary native call reached through the interface, the 49th declared method.
        /// It has no link to garbage-collector finalization of the wrapper object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(52)]
        IAnsFFinalize Finalize();
        
        /// <summary>
        /// The integer result is returned as-is, with no conversion to bool, so callers interpret
        /// the native value themselves.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int HasFinalize();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFProjection Projection();

        /// <summary>
        /// The native signature carries itemId as an out pointer ahead of the hidden return
        /// pointer. The callee fills itemId, and the interface pointer becomes the method's result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsAttribute FeatAttribute(out uint itemId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(56)]
        IAnsFRepair Repair([In] ansRepairToolsType type);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFEdgeDelete DeleteEdges();

        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFConversion Conversion([In] ansConversionType type);

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFFaceSplit FaceSplit();

        /// <summary>
        /// Returns the same IAnsFConversion type as Conversion, but through a different slot, and
        /// it takes two extra IDispatch objects. convFailedFeat and featInsertPoint are both
        /// object, so their order is unchecked by the compiler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFConversion InsertConversion([In] ansConversionType type, [In] [MarshalAs(UnmanagedType.IDispatch)] object convFailedFeat, [In] [MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

        /// <summary>
        /// featInsertPoint is passed as IDispatch, as in InsertConversion. The result type matches
        /// FeatureGroup, yet the two are separate native entry points.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFFeatureGroup InsertFeatureGroup([In] [MarshalAs(UnmanagedType.IDispatch)] object featInsertPoint);

        /// <summary>
        /// The DispIds jump to 100 here, but the vtable position is just the 59th declared method,
        /// right after InsertFeatureGroup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IMelvirenFSample Sample();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFIceSimplify IceSimplify();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFIceFan IceFan();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFIceOpening IceOpening();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSurfFromFaces SurfFromFaces();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFIceGrille IceGrille();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsShaft Shaft();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFICManager ICManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsFICPostMgr ICPostMgr();

        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(110)]
        IAnsFICPreManager ICPreManager();

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFIceEnclosure IceEnclosure();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFFeatureGroup FeatureGroup();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(113)]
        IAnsFWeld Weld();

        /// <summary>
        /// Detach is the 72nd and last declared method. A member added anywhere except after it
        /// would move the slots of the members that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(114)]
        IAnsFDetach Detach();
    }
}
