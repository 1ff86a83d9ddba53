/*
 * Gives managed code early-bound access to a COM beam-section object. The class has no managed
 * bodies: every member is an extern InternalCall stub that the runtime forwards to the COM object
 * created from the CLSID in the Guid attribute. Whatever the calls build up, such as nodes, cells,
 * dimensions, visibility flags and the offset, is held by that COM object, since this class
 * declares no fields. The two extent properties only read values back from it. A failing HRESULT
 * from any call is raised by the runtime as a .NET exception.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    /// <summary>
    /// ComImport with FCanCreate lets `new _WBGBeamSectionClass()` create the COM object from this
    /// CLSID. ClassInterfaceType.None stops an extra class interface from being generated, so the
    /// members are reached as the IWBGBeamSection implementation or through these declarations.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [Guid("5D6699A8-2CBE-4797-9189-241C1D93D70E")]
    public class _WBGBeamSectionClass : IWBGBeamSection
    {


        /// <summary>
        /// Each DispId ties a member to a dispatch ID of the COM type, and IDispatch-based calls
        /// are routed by that number, so the values must stay in step with the type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Reset();


        /// <summary>
        /// The marshaler turns the string into a BSTR for the length of the call, and [In] means
        /// nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Title([MarshalAs(UnmanagedType.BStr), In] string title);


        /// <summary>
        /// EditorBrowsable(Never) only hides the member from IntelliSense; it can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void Color();


        /// <summary>
        /// A bool in a COM method signature is marshaled as a VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void DrawInterior([In] bool val);


        /// <summary>
        /// The getter and setter share DispId 5 because they are the get and put halves of one COM
        /// property.
        /// </summary>
        [DispId(5)]
        public virtual extern double Offset
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void AddNode([In] int idNode, [In] double x, [In] double y);


        /// <summary>
        /// Both node lists are passed as IDispatch pointers, so each argument must be an object the
        /// marshaler can expose through IDispatch. Nothing is checked in managed code before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AddCell([In] int shapeType, [MarshalAs(UnmanagedType.IDispatch), In] object pNodeList, [MarshalAs(UnmanagedType.IDispatch), In] object pInnerNodeList);


        /// <summary>
        /// The node ids and the distance pass through unchecked, so any check against ids given to
        /// AddNode happens inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void AddDimension([In] WBBSDimType dimType, [In] int node1Id, [In] int node2Id, [In] double distance, [In] WBBSPositionLabelHint posLabelHint, [MarshalAs(UnmanagedType.BStr)] string label);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(9), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void AddAnnotation([In] WBBSSymbolType type, [In] bool bFilled, [In] double x, [In] double y, [In] double size, [MarshalAs(UnmanagedType.BStr), In] string txtAnnotation);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void DrawRect([In] double B, [In] double H);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void DrawRectTube([In] double W1, [In] double W2, [In] double t1, [In] double t2, [In] double t3, [In] double t4);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void DrawCBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void DrawIBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void DrawZBeam([In] double W1, [In] double W2, [In] double W3, [In] double t1, [In] double t2, [In] double t3);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void DrawLBeam([In] double W1, [In] double W2, [In] double t1, [In] double t2);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void DrawTBeam([In] double W1, [In] double W2, [In] double t1, [In] double t2);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        public virtual extern void DrawHatBeam([In] double W1, [In] double W2, [In] double W3, [In] double W4, [In] double t1, [In] double t2, [In] double t3, [In] double t4, [In] double t5);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void DrawCirc([In] double Radius);


        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void DrawCircTube([In] double RadiusOuter, [In] double RadiusInner);


        /// <summary>
        /// get_ShowEntity and set_ShowEntity share DispId 20. They are the two halves of one COM
        /// property that takes a WBBSEntityType parameter, written as methods because C# cannot
        /// declare a named property with a parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern bool get_ShowEntity([In] WBBSEntityType type);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void set_ShowEntity([In] WBBSEntityType type, [In] bool val);


        /// <summary>
        /// CellsExtentX and CellsExtentY have getters only, so assigning to them does not compile;
        /// their values come from the COM object.
        /// </summary>
        [DispId(21)]
        public virtual extern double CellsExtentX
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
            get;
        }


        [DispId(22)]
        public virtual extern double CellsExtentY
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
            get;
        }
    }
}
