/*
 * Declares managed handles for three COM classes, two enums of fixed integer codes and an
 * IUnknown-only proxy interface. Every class member is extern and implemented by the runtime, so
 * each call and each property read or write goes straight to the COM object. No managed logic or
 * state sits in between. Across the boundary, objects travel as IDispatch pointers, text as BSTR,
 * loose property values as VARIANT and id lists as bare int pointers.
 */
namespace Melmedex.Common.Interop.AAPWBAddin
{
    using Melmedex.Common.Interop.CAERepObjects;
    using Melmedex.Common.Interop.ComponentSystem;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating one with new asks COM to instantiate the class registered under this GUID.
    /// ClassInterface None means no extra class interface is generated, so callers reach the
    /// members only through the implemented interface or the class type itself.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("75e6df7e-4c12-4522-b5ef-249f52298c05"), ComImport]
    public class _AAPAnalysisSettingsClass : IAAPAnalysisSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Solve();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WriteInput([MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// The bool result and the activate flag cross as VARIANT_BOOL, the COM interop default,
        /// and the property is named by a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void NotifyChange();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckResults();
        /// <summary>
        /// The value is marshaled as a VARIANT, so any boxed value the marshaler can convert to one
        /// is accepted, and the target property is picked by the integer id rather than by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPropertyValueByPropId([In] int iPropId, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Setting AAPSolver, like the other object properties here, passes the object as an
        /// IDispatch pointer, so whatever is assigned must be usable as an IDispatch object.
        /// </summary>
        public virtual extern object AAPSolver { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// AnalysisSettings has only a getter, so managed code can read it but never replace it.
        /// </summary>
        public virtual extern object AnalysisSettings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        public virtual extern object ApplicationSolver { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }

    /// <summary>
    /// Exposes a load's commands in three groups, each returned as a BSTR converted to a managed
    /// string. GetPreCommands and GetPostCommands take no argument, while GetSolveCommands takes a
    /// step number.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("3953a47a-9750-4cc9-b127-180036bc0ad7"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class _AAPCustomLoadClass : IAAPCustomLoad
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPreCommands();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSolveCommands([In] int step);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPostCommands();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnShow();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnHide();
        /// <summary>
        /// Each int array crosses as a bare pointer to its first element with no length attached,
        /// so the only count the COM side receives alongside the two arrays is num. The same holds
        /// for SetDefaultMeshByNodeSelection below and for the result class's
        /// SetDefaultGeometryBySelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaultGeometryBySelection([In] int num, [In, MarshalAs(UnmanagedType.LPArray)] int[] refIds, [In, MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaultMeshByNodeSelection([In] int num, [In, MarshalAs(UnmanagedType.LPArray)] int[] nodeIds, [In, MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        /// <summary>
        /// These three are plain methods even though their names read like property getters. Each
        /// takes a dispid and returns either an int or a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPropertyValueByPropId([In] int iPropId, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Addin and AAPLoadVariationProvider have setters only, so managed code can hand these
        /// objects in but never read them back.
        /// </summary>
        public virtual extern object Addin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        public virtual extern object AAPLoad { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        public virtual extern object GeneralLoad { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        public virtual extern object ApplicationLoad { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        public virtual extern object AAPLoadVariationProvider { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// OrderPre, OrderSolve and OrderPost are read-only integers supplied by the COM object,
        /// and nothing on the managed side computes them.
        /// </summary>
        public virtual extern int OrderPre { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        public virtual extern int OrderSolve { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        public virtual extern int OrderPost { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Follows the same pattern as the load class, but for results. It adds OnButtonClick, which
    /// receives both a property name and a button name, and CopyExternalObject, which takes one
    /// IDispatch object and returns another.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("9089dde6-dfbf-49dc-8691-52d4fe7a67e4"), ComImport]
    public class _AAPCustomResultClass : IAAPCustomResult
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnShow();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnHide();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnButtonClick([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string btnName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CopyExternalObject([In, MarshalAs(UnmanagedType.IDispatch)] object pCRDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDefaultGeometryBySelection([In] int num, [In, MarshalAs(UnmanagedType.LPArray)] int[] refIds, [In, MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetPropertyValueByPropId([In] int iPropId, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// The explicit DispIds fix how late-bound IDispatch callers address AAPResult,
        /// DSCustomResult and ApplicationResult: as 1, 2 and 3. Changing a number changes which
        /// property such a caller reaches. Addin, below, carries no DispId.
        /// </summary>
        [DispId(1)]
        public virtual extern object AAPResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(2)]
        public virtual extern object DSCustomResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(3)]
        public virtual extern object ApplicationResult { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        public virtual extern object Addin { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }

    /// <summary>
    /// The 46 members take every value from 0 to 45 exactly once. Values are written in a mix of
    /// decimal and hex and listed by name rather than by value; for example, ForceSurface_Y is 20,
    /// which is 0x14, placed between 0x13 and 0x15. A new member needs an unused value, and
    /// default(SolveType) is SolveType_Unknown because it is 0.
    /// </summary>
    public enum SolveType
    {
        SolveType_Eigen = 4,
        SolveType_EMag = 5,
        SolveType_Electric = 6,
        SolveType_Harmonic = 7,
        SolveType_MPRS = 0x26,
        SolveType_MPRS_Acceleration = 40,
        SolveType_MPRS_Velocity = 0x27,
        SolveType_MSUP_Chart_Expansion = 10,
        SolveType_MSUP_Expansion = 9,
        SolveType_MSUP_Harmonic = 11,
        SolveType_MSUP_Harmonic_AccelerationX = 0x21,
        SolveType_MSUP_Harmonic_AccelerationY = 0x22,
        SolveType_MSUP_Harmonic_AccelerationZ = 0x23,
        SolveType_MSUP_Harmonic_BearingLoad = 0x24,
        SolveType_MSUP_Harmonic_ForceSurface_X = 0x13,
        SolveType_MSUP_Harmonic_ForceSurface_XImaginary = 0x15,
        SolveType_MSUP_Harmonic_ForceSurface_Y = 20,
        SolveType_MSUP_Harmonic_ForceSurface_YImaginary = 0x16,
        SolveType_MSUP_Harmonic_ForceSurface_Z = 0x17,
        SolveType_MSUP_Harmonic_ForceSurface_ZImaginary = 0x18,
        SolveType_MSUP_Harmonic_PreStressed = 0x2d,
        SolveType_MSUP_Harmonic_RemoteLoadX = 0x1b,
        SolveType_MSUP_Harmonic_RemoteLoadXImaginary = 0x1c,
        SolveType_MSUP_Harmonic_RemoteLoadY = 0x1d,
        SolveType_MSUP_Harmonic_RemoteLoadYImaginary = 30,
        SolveType_MSUP_Harmonic_RemoteLoadZ = 0x1f,
        SolveType_MSUP_Harmonic_RemoteLoadZImaginary = 0x20,
        SolveType_MSUP_Harmonic_SFBasedLoad = 0x10,
        SolveType_MSUP_Harmonic_SFBasedLoad_LinePressure = 13,
        SolveType_MSUP_Harmonic_SFBasedLoad_PathDependent = 12,
        SolveType_MSUP_Harmonic_SFBasedLoad_PipePressure = 14,
        SolveType_MSUP_Harmonic_SFBasedLoad_PipePressure_PathDependent = 15,
        SolveType_MSUP_Harmonic_SFBasedLoadImaginary = 0x12,
        SolveType_MSUP_Harmonic_SFBasedLoadReal = 0x11,
        SolveType_MSUP_Harmonic_VertexFollowElement = 0x19,
        SolveType_MSUP_Harmonic_VertexFollowElementImaginary = 0x1a,
        SolveType_MSUP_Transient = 0x25,
        SolveType_Unknown = 0,
        SolveType_Modal = 8,
        SolveType_Spectral = 0x2c,
        SolveType_SPRS = 0x29,
        SolveType_SPRS_Acceleration = 0x2b,
        SolveType_SPRS_Velocity = 0x2a,
        SolveType_Structural = 1,
        SolveType_Thermal = 2,
        SolveType_ThermoElectric = 3
    }

    /// <summary>
    /// Ten codes cover 0 through 9 once each. SolverDataType_SolveType is the highest at 9, while
    /// Mesh_MaxElementId is 0 and so is also the enum's default value.
    /// </summary>
    public enum SolverDataType
    {
        SolverDataType_Contact_DSId_ContactId = 7,
        SolverDataType_Contact_DSId_TargetId = 8,
        SolverDataType_CoordinateSystem_Id_SolverId = 4,
        SolverDataType_CurrentStep = 3,
        SolverDataType_Material_BodyId_SolverId = 5,
        SolverDataType_Mesh_MaxElementId = 0,
        SolverDataType_Mesh_MaxElementType = 2,
        SolverDataType_Mesh_MaxNodeId = 1,
        SolverDataType_RemotePoint_Id_NodeId = 6,
        SolverDataType_SolveType = 9
    }

    /// <summary>
    /// Unlike IMechanicalAAPLoadVariationProvider, this interface is IUnknown-only, so it is called
    /// only through its vtable and not by late-bound IDispatch. For a ComImport interface the slot
    /// order follows declaration order, so any added member must keep the existing one in place.
    /// </summary>
    [Guid("ca7c1009-79f6-49d7-90e9-1310914393b8"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolverProxy
    {
        /// <summary>
        /// SetAddin takes its argument as an IDispatch pointer, so the object passed must be usable
        /// as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAddin([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }
}
