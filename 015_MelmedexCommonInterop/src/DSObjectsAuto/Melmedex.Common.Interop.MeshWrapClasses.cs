/*
 * Declares two COM-imported classes whose members have no managed body: each member is extern with
 * InternalCall, so the runtime forwards every call through the implemented interface to the native
 * COM object. Constructing either class with new activates the coclass named by its Guid
 * attribute. Both expose the same header members (name, ID, class, parent, children, state) and
 * the same tag members. The first adds wrap settings, and the second adds size and angle settings
 * plus two methods that create child objects from a selection-manager dispatch object. Strings
 * cross as BSTR, object references as IDispatch, and the rest as plain numeric or boolean values.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the CLS ID that COM activation uses when this class is constructed; changing it
    /// binds the wrapper to a different native class or makes creation fail.
    /// </summary>
    [Guid("a6a13095-f4bb-4e95-a5c6-908afa8d53c0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSMeshWrapAutoClass : IDSMeshWrapAuto
    {
        
        /// <summary>
        /// DispId values identify members to late-bound IDispatch callers; they are numbered within
        /// each interface, so the same number on the group class names a different member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // The getter returns a BSTR that the marshaller converts to a managed string and then
            // frees.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter passes a BSTR in only; the native side does not hand a changed string
            // back through this parameter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Parent and Children are typed as object and marshalled as IDispatch, so callers must
        /// cast them or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only; the enum comes from the DSObjectTypes namespace, so its values must stay in
        /// step with the native definition.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        
        /// <summary>
        /// A double passed by value in both directions; the code sets no range and leaves any check
        /// to the native object.
        /// </summary>
        [DispId(10)]
        public virtual extern double MeshWrapFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Write-only: there is no getter, so the assigned collection cannot be read back through
        /// this wrapper. The value is marshalled as IDispatch, so it must be a COM-visible object.
        /// </summary>
        [DispId(11)]
        public virtual extern object MeshWrapBodiesToWrap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Also write-only and marshalled as IDispatch, like MeshWrapBodiesToWrap.
        /// </summary>
        [DispId(12)]
        public virtual extern object MeshWrapMasterBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Typed as int rather than bool, so the native side receives the raw integer given.
        /// </summary>
        [DispId(13)]
        public virtual extern int MeshWrapTurnOnWrap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            set;
        }
        [DispId(14)]
        public virtual extern double MeshWrapSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            set;
        }
        [DispId(15)]
        public virtual extern int MeshWrapPriority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Suppressed crosses as a boolean, while isSuppressed below returns the state as an sbyte.
        /// </summary>
        [DispId(16)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Declared as a method with no DispId attribute, unlike the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte isSuppressed();
        /// <summary>
        /// Write-only IDispatch property, like the bodies and master-body setters.
        /// </summary>
        [DispId(19)]
        public virtual extern object MeshWrapFacesToWrap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Unsigned 32-bit value, unlike the signed int used by the other integer properties.
        /// </summary>
        [DispId(20)]
        public virtual extern uint MeshWrapMasterVirtualBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In()]
            set;
        }
        [DispId(21)]
        public virtual extern int OnActive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        [DispId(22)]
        public virtual extern int MeshWrapOnVirtualBody
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Paired with set_Tag under DispId 10006, these accessors form an indexed tag property
        /// addressed by an unsigned position; valid indices are bounded by TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        /// <summary>
        /// Writes the tag at the given index and passes the new value in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// Adds a tag by value; AddTag, RemoveTag and get_IsTagInUse address tags by their text,
        /// while get_Tag and set_Tag address them by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// Returns whether the given tag text is already on this object and does not change it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// Unsigned count of tags; with a count of zero, no index is valid for get_Tag or set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
    
    
    /// <summary>
    /// A separate coclass with its own CLS ID; it shares DispIds 1–7 and 10002–10006 with the class
    /// above but gives 10 and 11 other meanings.
    /// </summary>
    [Guid("2c1554d5-8a24-4595-9019-98f31e47b2eb")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSMeshWrapperGroupAutoClass : IDSMeshWrapperGroupAuto
    {
        
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        /// <summary>
        /// Passes the selection-manager object in as IDispatch, along with an int argument, and
        /// returns the created object as IDispatch, which the caller must cast to the matching
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshWrap([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In()] int iFrom);
        /// <summary>
        /// Same calling shape as AddMeshWrap, but dispatched under DispId 13 with an int type
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddMeshControl([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In()] int iType);
        
        /// <summary>
        /// DispId 10 here is the group size, not the feature angle that DispId 10 holds on the
        /// single-wrap class.
        /// </summary>
        [DispId(10)]
        public virtual extern double MeshWrapperSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Readable and writable double under DispId 11; on the single-wrap class, DispId 11 is the
        /// write-only bodies setter.
        /// </summary>
        [DispId(11)]
        public virtual extern double MeshWrapperFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The tag members repeat the single-wrap class exactly, so code using tags can treat both
        /// classes the same way through late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
