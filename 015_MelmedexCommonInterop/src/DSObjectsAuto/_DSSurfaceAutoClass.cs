/*
 * Wraps a COM class that implements IDSSurfaceAuto, following the same pattern as
 * _DSSupportAutoClass. Construction activates the COM class named by the Guid attribute, and each
 * extern InternalCall member is forwarded to that object under its DispId. Beyond the shared
 * naming, state and tag members it adds read-write settings, object collections with matching Add
 * methods, per-DispId unit and name lookups, and a string-in, string-out CreateTabbedFile call. No
 * managed state is kept; a failing HRESULT from any call becomes a managed exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport lets these members be extern with no bodies, the implementation being supplied by
    /// the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)2)]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)0)]
    [System.Runtime.InteropServices.Guid("46fa6517-c610-4c85-9d37-f1abde6fa6e9")]
    public class _DSSurfaceAutoClass : IDSSurfaceAuto
    {
        /// <summary>
        /// DispId 1 on both accessors makes them one IDispatch property; the string crosses as a
        /// BSTR in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Comes back typed as object; a cast to the wanted interface runs QueryInterface and
        /// throws InvalidCastException if the object lacks it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Marshaled as the enum's underlying integer with no check, so unnamed values of
        /// eObjectState can reach callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId 8 has no counterpart in _DSSupportAutoClass; like Parameters it returns an
        /// IDispatch object that must be cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId 11 here but 25 in _DSSupportAutoClass, so late-bound code cannot reuse one number
        /// for Suppressed on both objects; the bool maps to VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// A read-write int; whatever is set is passed straight to the COM object, so any range
        /// check happens there and a rejected value surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int CoordinateSystemSelection
        {
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Comments and Figures use DispIds 22 and 23 here but 23 and 24 in _DSSupportAutoClass,
        /// another reason to bind by name rather than by number across the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern object Comments
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern object Figures
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Images, Comments and Figures each pair with an Add method at DispIds 60 to 62; every one
        /// returns an IDispatch object typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern object Images
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispId(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.InteropServices.DispId(60)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [System.Runtime.InteropServices.DispId(61)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [System.Runtime.InteropServices.DispId(62)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Takes one BSTR in and returns a BSTR; the input is in-only, and the returned string is
        /// copied into managed memory and the native BSTR freed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string CreateTabbedFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileSurface);

        /// <summary>
        /// A read-write double passed by value in both directions, with no conversion in the
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern double CylindricalCSysRadius
        {
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// The three ByDispid lookups take the same int argument; this one returns an int, and the
        /// other two return strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// The returned BSTR becomes a managed string and the native copy is freed by the
        /// marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// Takes the same dispid argument as the two lookups above; a value the COM object does not
        /// accept surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.In] int dispid);

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put of one indexed property; the
        /// uint index cannot be negative.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In] uint index);

        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take their string in-only as a BSTR and use the
        /// same DispIds as in _DSSupportAutoClass.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned like the tag index, so it can be compared with it without casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId 28 names Environment here but AddComment in _DSSupportAutoClass; dispatch ids are
        /// scoped to each interface, so the number alone does not identify a member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern uint Environment
        {
            [System.Runtime.InteropServices.DispId(28)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(28)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }
}
