/*
 * Wraps a COM coclass as a managed type: creating it with new asks COM, through the runtime, to
 * make an instance of the class registered under the Guid, and every member is an extern stub the
 * runtime forwards to that native object. Strings cross as BSTRs, and object-typed results arrive
 * as IDispatch references the caller must use late-bound or cast. The DispId on each member is
 * what ties it to the native method or property. An indexed tag property is split into explicit
 * get, set, add, remove and lookup methods.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// through IDSVirtualCellAuto. FCanCreate marks the coclass as creatable. If no class is
    /// registered under this Guid, construction fails with a COMException.
    /// </summary>
    [ComImport()]
    [Guid("6b212641-6277-4e84-8c72-04db687420d2")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSVirtualCellAutoClass : IDSVirtualCellAuto {
        
        /// <summary>
        /// The getter and setter share DispId 1, as a COM property's get and put do, so both reach
        /// the same native property.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// The IDispatch marshaling hands back a runtime wrapper around the native object. The
        /// caller needs dynamic, reflection or a cast to a matching COM interface to use it.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object Parameters {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        /// <summary>
        /// The native code supplies the enum value as an integer. The shown code does not limit it
        /// to the enum's declared members.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        [DispId(20)]
        public virtual extern int VTClass {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }
        
        /// <summary>
        /// A bool in a COM interop signature marshals by default as VARIANT_BOOL, a 2-byte value
        /// where true is -1. It is not the 4-byte BOOL used by platform invoke.
        /// </summary>
        [DispId(21)]
        public virtual extern bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        
        [DispId(22)]
        public virtual extern int GeometryNum {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }
        
        /// <summary>
        /// The property is write-only: a caller can assign it but has no getter to read it back.
        /// The assigned object is passed to COM as an IDispatch pointer.
        /// </summary>
        [DispId(23)]
        public virtual extern object GeometrySelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Each call creates a new comment on the native side and returns it as a late-bound
        /// object. The Comments collection at DispId 31 is where the added entries can be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30)]
        public virtual extern object AddComment();
        
        [DispId(31)]
        public virtual extern object Comments {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(32)]
        public virtual extern object AddFigure();
        
        [DispId(33)]
        public virtual extern object Figures {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
        }
        
        /// <summary>
        /// The number sits outside the 1 to 37 range used by the neighboring members. That is
        /// harmless, because dispatch matches members by ID rather than by the order they are
        /// declared.
        /// </summary>
        [DispId(101)]
        public virtual extern uint PartId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
        }
        
        [DispId(34)]
        public virtual extern object Prototypes {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
        }
        
        [DispId(102)]
        public virtual extern uint RefId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }
        
        [DispId(103)]
        public virtual extern bool IsAutomatic {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
        }
        
        [DispId(8)]
        public virtual extern object ParameterSet {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        [DispId(104)]
        public virtual extern bool IsDisabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
        }
        
        [DispId(105)]
        public virtual extern bool IsCompound {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
        }
        
        [DispId(106)]
        public virtual extern bool HasDependents {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
        }
        
        [DispId(107)]
        public virtual extern object Dependents {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            get;
        }
        
        [DispId(108)]
        public virtual extern bool IsADependent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
        }
        
        [DispId(35)]
        public virtual extern object Images {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(36)]
        public virtual extern object AddImage();
        
        [DispId(37)]
        public virtual extern int ProjectToGeometry {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// This member has no DispId attribute. Its dispatch identity therefore comes only from the
        /// interface member it implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteVCell();
        
        /// <summary>
        /// C# cannot declare a named indexed property, so the indexed COM property Tag appears as
        /// two methods, get_Tag and set_Tag, both on DispId 10006. The index is a uint, so a
        /// negative index cannot be passed.
        /// </summary>
        [
            return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// Writes the tag at the given index. It is the put half of the same DispId 10006 property
        /// that get_Tag reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Adds a tag by its string value and not by index. TagCount at DispId 10002 reports the
        /// count after the add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Kept as a get_ method because the native side exposes IsTagInUse as a property whose
        /// argument is the tag string. The property returns whether that tag is in use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is read-only. It gives the count of tags a caller can reach through get_Tag and
        /// set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
