/*
 * Declares a managed view of a COM automation object that represents a joint condition, so .NET
 * code can read and set its settings. It also reaches the object's related parent, child,
 * parameter, comment, figure and image objects. The interface has no managed implementation. A
 * caller gets it by casting a COM object that implements the interface with this GUID, and every
 * member call is then forwarded through COM. Scalar settings cross as plain values, strings as
 * BSTRs and loosely typed values as VARIANTs. Related objects come back as IDispatch pointers
 * wrapped in runtime-callable wrappers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComImport with InterfaceIsDual makes early-bound calls go through the vtable, and the
    /// declaration order of members sets the slot order. Reordering, inserting or removing members
    /// here would send calls to the wrong native function, even though the DispIds stay the same.
    /// That is why the DispIds are not in numeric order, for example 21 and 22 appear before 15. A
    /// failing HRESULT from any member is raised as an exception, because no member uses
    /// PreserveSig.
    /// </summary>
    [ComImport()]
    [Guid("ab0cfa7b-ab92-48fe-9198-48c9652cf8c6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSJointConditionAuto
    {
        
        /// <summary>
        /// The getter returns a BSTR that the marshaler converts to a managed string. The setter
        /// converts the managed string to a temporary BSTR for the duration of the call.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// ID and Class have getters only, so the COM object alone decides their values.
        /// </summary>
        [DispId(2)]
        int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The returned object is a wrapper around an IDispatch pointer with no static type here.
        /// Callers need late binding (dynamic or reflection) or a cast to another imported
        /// interface to use it. The same holds for every IDispatch-returning member below.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        object Children
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        object Parameters
        {
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as a managed enum, so the native integer must match that enum's underlying
        /// values.
        /// </summary>
        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(10)]
        int JointSelection
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(11)]
        DSObjectTypes.DSKinematicDOF DOF
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12)]
        int JointConditionType
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT, so any VARIANT-compatible value can
        /// be read or assigned, including arrays of values. The managed type gives no check of what
        /// the native side accepts.
        /// </summary>
        [DispId(13)]
        object JointConditionData
        {
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(14)]
        object LoadVariation
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// FunctionUnitSystem, FunctionAngleMeasure and FunctionAngularVelocityMeasure are also
        /// VARIANT-typed, so the value's actual type is decided at run time.
        /// </summary>
        [DispId(16)]
        object FunctionUnitSystem
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(21)]
        object FunctionAngleMeasure
        {
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(22)]
        object FunctionAngularVelocityMeasure
        {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(22)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// DispId 15 is read-only and sits after DispId 22 because its vtable slot follows those
        /// properties.
        /// </summary>
        [DispId(15)]
        int AnsBCType
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declares no DispId. In a dual interface, early-bound callers still reach it through its
        /// vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayString([In()] int dispid);
        
        /// <summary>
        /// A property that takes an argument cannot be declared as a named C# property. It
        /// therefore appears as an explicit get_ method paired with the set_ method that follows.
        /// Both take an unsigned step number, so negative steps cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_ActiveAtLoadStep([In()] uint stepNumber);
        
        /// <summary>
        /// With no MarshalAs, bool crosses as the COM interop default, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ActiveAtLoadStep([In()] uint stepNumber, [In()] bool bActive);
        
        [DispId(17)]
        bool Suppressed
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(17)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Another parameterized getter with no setter, keyed by an integer argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_DataViewType([In()] int iAnsBCLVType);
        
        /// <summary>
        /// These lookups take a DispId from this interface as their argument. For example, passing
        /// 13 queries information about JointConditionData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        int get_UnitTypeByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In()] int dispid);
        
        [DispId(18)]
        object Comments
        {
            [DispId(18)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(19)]
        object Figures
        {
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(20)]
        object Images
        {
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Each Add method returns the newly created object as an IDispatch wrapper. A caller who
        /// needs to configure it must use late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int dispid);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();
        
        /// <summary>
        /// Plain integer property. The value is passed straight through with no managed range
        /// check.
        /// </summary>
        [DispId(54)]
        int FunctionNumberOfSegments
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(54)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Unsigned, so only zero or positive step numbers can be represented on the managed side.
        /// </summary>
        [DispId(55)]
        uint LockAtLoadStep
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(55)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(56)]
        DSObjectTypes.DSTableFittingMethod TableFittingMethod
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(56)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Double setting passed as an 8-byte floating value with no conversion.
        /// </summary>
        [DispId(57)]
        double TableFFTCutoff
        {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(57)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, the usual COM pattern for the get and put halves
        /// of one indexed property. Here they are split into two methods for the reason given
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value rather than by
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Read-only count of tags, as an unsigned integer.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes the step as a signed int, unlike the uint step arguments above. The property is
        /// named by a BSTR string, and the new value is passed as a VARIANT, so the name and value
        /// are matched only on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void SetPropertyByStep([In()] int step, [In()] [MarshalAs(UnmanagedType.BStr)] string propertyName, [In()] [MarshalAs(UnmanagedType.Struct)] object newVal);
        
        /// <summary>
        /// Read and write integer property. Its DispId of 105 follows the method DispIds in the
        /// 100s.
        /// </summary>
        [DispId(105)]
        int TabularDataIndependentVariable
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(105)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
