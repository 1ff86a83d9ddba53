/*
 * Declares a managed proxy for a creatable COM object that represents a joint condition. Every
 * member is extern with InternalCall and has no managed body, so the runtime's COM interop layer
 * sends each call to the matching member of the IDSJointConditionAuto interface that the class
 * implements. Strings cross the boundary as BSTRs, child objects as IDispatch pointers typed as
 * object, and object values marked Struct as VARIANTs. The class keeps no managed state: every
 * value is read from or written to the underlying COM object, and the DispId on each member ties
 * it to its dispatch identifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID is the class identifier used to create the COM object. ComImport requires the body
    /// to contain only extern members. ClassInterfaceType.None means no class interface is
    /// generated, so clients reach the members through IDSJointConditionAuto. FCanCreate marks the
    /// class as creatable, so new _DSJointConditionAutoClass() creates the object through COM.
    /// </summary>
    [Guid("080f186b-86ee-467b-862a-e7395ef2d1f4")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _DSJointConditionAutoClass : IDSJointConditionAuto
    {
        
        /// <summary>
        /// The property and both of its accessors carry the same DispId 1 so that early-bound and
        /// late-bound calls resolve to one member. Changing one of the ids without the others would
        /// split them.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent, Children and Parameters return raw IDispatch pointers typed as object, so
        /// callers must cast them or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        public virtual extern object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        public virtual extern eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// JointSelection, DOF and JointConditionType are plain read-write values; DOF uses the
        /// DSKinematicDOF enumeration instead of an int.
        /// </summary>
        [DispId(10)]
        public virtual extern int JointSelection { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        public virtual extern DSKinematicDOF DOF { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        public virtual extern int JointConditionType { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// JointConditionData is marshalled as a VARIANT in both directions. The compiler therefore
        /// accepts any value, and a failing HRESULT from the COM setter is raised as an exception
        /// at run time.
        /// </summary>
        [DispId(13)]
        public virtual extern object JointConditionData { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(14)]
        public virtual extern object LoadVariation { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// FunctionUnitSystem, FunctionAngleMeasure and FunctionAngularVelocityMeasure also travel
        /// as VARIANTs. Their ids 16, 21 and 22 are out of declaration order. The dispatch id and
        /// the interface decide which member is called, not the position of a member in this class.
        /// </summary>
        [DispId(16)]
        public virtual extern object FunctionUnitSystem { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(21)]
        public virtual extern object FunctionAngleMeasure { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(22)]
        public virtual extern object FunctionAngularVelocityMeasure { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(15)]
        public virtual extern int AnsBCType { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        
        /// <summary>
        /// Returns its result as a BSTR for an int argument named dispid. Unlike most members here,
        /// it carries no DispId attribute of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDisplayString([In] int dispid);

        
        /// <summary>
        /// ActiveAtLoadStep is an indexed property. C# cannot declare named indexed properties, so
        /// its accessors appear as separate get_ and set_ methods keyed by an unsigned step number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ActiveAtLoadStep([In] uint stepNumber);

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ActiveAtLoadStep([In] uint stepNumber, [In] bool bActive);

        [DispId(17)]
        public virtual extern bool Suppressed { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_DataViewType([In] int iAnsBCLVType);

        
        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid use DispIds 50,
        /// 51 and 52. Each takes an int named dispid and differs only in its return type: an int
        /// here, and a BSTR for the other two.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        [DispId(18)]
        public virtual extern object Comments { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(19)]
        public virtual extern object Figures { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(20)]
        public virtual extern object Images { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        
        /// <summary>
        /// AddComment, AddFigure, AddImage and AddCommandEditor take no arguments and return an
        /// IDispatch pointer as object. Callers must cast the result before using it early-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(100)]
        public virtual extern object AddComment();

        
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(102)]
        public virtual extern object AddImage();

        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        [DispId(54)]
        public virtual extern int FunctionNumberOfSegments { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// LockAtLoadStep is unsigned, so negative step values cannot be passed from C# without an
        /// explicit cast.
        /// </summary>
        [DispId(55)]
        public virtual extern uint LockAtLoadStep { [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(56)]
        public virtual extern DSTableFittingMethod TableFittingMethod { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(57)]
        public virtual extern double TableFFTCutoff { [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed Tag property keyed by a uint index.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use the neighbouring ids 10002 to 10005
        /// and all work on the same tag list as Tag. Each passes tag text as a BSTR.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        
        /// <summary>
        /// SetPropertyByStep names the target property with a string and passes its value as a
        /// VARIANT. The compiler cannot check either one, so a wrong name or value type shows up
        /// only when the COM call runs.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPropertyByStep([In] int step, [In] [MarshalAs(UnmanagedType.BStr)] string propertyName, [In] [MarshalAs(UnmanagedType.Struct)] object newVal);

        /// <summary>
        /// TabularDataIndependentVariable is exchanged as a plain int in both directions.
        /// </summary>
        [DispId(105)]
        public virtual extern int TabularDataIndependentVariable { [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
