/*
 * Declares a managed wrapper for the COM coclass whose GUID is on the class, so creating an
 * instance asks COM for the object registered under that GUID. Each member is extern with
 * InternalCall and has no managed body; the runtime routes every call into the COM object through
 * the IDSEngineeringModelOperationAuto interface the class implements. Members cover the
 * operation's name, identity, tree links, tags, type, text and status, and collections of controls
 * and outcomes that can be read with a suppression flag and extended. Strings cross as BSTRs,
 * object references as IDispatch pointers wrapped in runtime callable wrappers, and a failing
 * HRESULT reaches the caller as an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    /// <summary>DSEngineeringModelOperationAuto Coclass wrapper class</summary>
    [System.Runtime.InteropServices.GuidAttribute("B88CB65F-F433-44D5-AEDA-CFD59401F476")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _DSEngineeringModelOperationAutoClass : IDSEngineeringModelOperationAuto {
        /// <summary>Name - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            // The getter and setter carry the property's DispId 1, so a late-bound caller using
            // IDispatch finds both accessors under one identifier. The BStr return means the
            // runtime turns the BSTR into a managed string and frees the native copy.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter copies the managed string into a BSTR that lives only for the call, as
            // [In] marks it input-only. A null string goes across as a null BSTR, and the COM
            // object decides what that means.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>ID - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            // ID has no setter, so it cannot be assigned through this wrapper. A failing read
            // throws rather than returning a default such as 0.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>Class - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            // Class is a plain 32-bit integer with no enum type attached. Nothing here checks its
            // values, so compare it only against values the COM side defines.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>Parent - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            // Parent comes back as an IDispatch reference typed as object. Cast it to the
            // interface you expect; a wrong type fails at the cast, when QueryInterface runs, not
            // at this getter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>Children - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            // Children is likewise an untyped IDispatch reference that must be cast before use.
            // The wrapper holds a COM reference until it is released or collected.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>State - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // State uses DispId 7. No member of this class uses 6, 8 or 9, so DispIds are not
            // contiguous and cannot be worked out by counting members. The enum arrives as its
            // underlying integer.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>Tag - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);

        /// <summary>Tag - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>AddTag - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>RemoveTag - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>IsTagInUse - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>TagCount - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            // TagCount is unsigned, so converting it to int for loops needs a check when it
            // exceeds int.MaxValue. It pairs with the uint index taken by get_Tag and set_Tag,
            // which share DispId 10006.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>OperationType - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.EngineeringModelOperationType OperationType {
            // OperationType is read and written as the EngineeringModelOperationType enum with no
            // MarshalAs, so default enum marshalling as the underlying integer applies.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // The setter uses the same DispId 10 as the getter. Nothing in this wrapper ties it to
            // OperationString, GetApplicableControlTypes or GetApplicableOutcomeTypes, so any link
            // between them lives in the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: In()]
            set;
        }
        
        /// <summary>OperationString - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern string OperationString {
            // OperationString uses DispId 12 while get_Controls uses 11, so DispId order differs
            // from declaration order. Look identifiers up; do not infer them from position.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // As with Name, the value is copied into a temporary BSTR for the call and passed in
            // only.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>Suppressed - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool Suppressed {
            // This bool has no MarshalAs, so COM interop's default mapping to VARIANT_BOOL
            // applies. The native side uses -1 for true, and the runtime converts it to a managed
            // true or false.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            // The setter passes the new flag in only. get_Controls and get_Outcomes take their own
            // bIgnoreSuppressed argument, and the wrapper itself does no filtering by this value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: In()]
            set;
        }
        
        /// <summary>Status - Property</summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.EngineeringModelObjectStatusType Status {
            // Status is an EngineeringModelObjectStatusType and is separate from the eObjectState
            // returned by State. The two use different DispIds, 14 and 7.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            // Status is writable while State has only a getter, so only Status can be changed from
            // managed code through this wrapper.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: In()]
            set;
        }
        
        /// <summary>Controls - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Controls([In()] bool bIgnoreSuppressed);
        
        /// <summary>GetApplicableControlTypes - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetApplicableControlTypes();
        
        /// <summary>AddControl - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddControl();
        
        /// <summary>AddMaestroControl - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void AddMaestroControl([In()] Melmedex.Common.Interop.DSObjectTypes.EngineeringModelControlType controlType);

        /// <summary>Outcomes - Property</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Outcomes([In()] bool bIgnoreSuppressed);
        
        /// <summary>GetApplicableOutcomeTypes - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl GetApplicableOutcomeTypes();
        
        /// <summary>AddOutcome - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddOutcome();
        
        /// <summary>AddMaestroOutcome - Method</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void AddMaestroOutcome([In()] Melmedex.Common.Interop.DSObjectTypes.EngineeringModelOutcomeType outcomeType);
    }
}
