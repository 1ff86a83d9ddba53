/*
 * Wraps a registered COM alert object so managed code can create it with new and call its members,
 * each of which is an extern InternalCall that the runtime forwards to the COM object through the
 * IDSAlertAuto interface. The members fall into groups: identity and hierarchy (Name, ID, Class,
 * Parent, Children), alert evaluation (Criteria, AlertValue, CurrentValue, Status, UnitString),
 * attached collections (Comments, Images, Parameters, ParameterSet) and string tags. The class
 * holds no managed state, so every read and write is a call into the COM server.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, and ComImport
    /// with this Guid makes new create the object from that CLSID, which fails unless the COM
    /// server is registered.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6426FD32-B68F-480A-B594-F64C81CA0D30")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _DSAlertAutoClass : IDSAlertAuto
    {
        /// <summary>
        /// The string crosses as a BSTR in both directions; the DispId lets late-bound IDispatch
        /// callers reach the same member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object, so callers must
        /// cast them to a known interface or use late binding.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Criteria and AlertValue can be written, while CurrentValue and Status, declared below,
        /// have only getters and are read back from the COM object.
        /// </summary>
        [DispId(10)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSMinMax Criteria
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        public virtual extern double AlertValue
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        public virtual extern double CurrentValue
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(13)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSPassFailResult Status
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(14)]
        public virtual extern string UnitString
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Returns the newly created comment as an IDispatch object; Comments below exposes the
        /// collection it is added to.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispId(16)]
        public virtual extern object Comments
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// DispIds 6 to 8 are declared after 16; a late-bound caller finds a member by its DispId,
        /// not by its position in this class.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(8)]
        public virtual extern object ParameterSet
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(17)]
        public virtual extern object Images
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the read and write halves of one
        /// indexed Tag property, declared as methods since C# cannot declare a named property with
        /// a parameter; the uint index cannot be negative, and any upper bound is checked by the
        /// COM server.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// The bool result uses the default COM marshalling as a VARIANT_BOOL.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Tag members use DispIds 10002 to 10006, the same numbers as the tag members of the
        /// analysis ply class.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
