/*
 * Declares a managed view of a COM dual interface for one surface object in a native component. It
 * covers identity, hierarchy, parameters, suppression, coordinate-system settings, attached
 * comments, figures and images, per-dispid unit and name lookups, and string tags. The runtime
 * builds the COM wrapper: early-bound calls use vtable slots in declaration order, and late-bound
 * calls use the DispIds. BSTR strings and IDispatch objects become managed strings and plain
 * object references at the boundary.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Guid is the interface ID requested through QueryInterface. Both it and the member order
    /// must match the native definition, or the cast fails or calls reach the wrong slot.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("b0ffe412-80f7-4423-98f0-124260b1e322")]
    public interface IDSSurfaceAuto
    {
        /// <summary>
        /// The setter is declared first, so the put entry takes the earlier vtable slot. The same
        /// order holds for every read-write property below.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In] [DispId(1)] set;
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)] get;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)] get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)] get;
        }

        [DispId(4)]
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)] get;
        }

        [DispId(5)]
        object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)] get;
        }

        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)] get;
        }

        [DispId(6)]
        object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)] get;
        }

        /// <summary>
        /// Parameters and ParameterSet are separate members with their own DispIds, 6 and 8. Both
        /// come back as IDispatch and are typed only as object here.
        /// </summary>
        [DispId(8)]
        object ParameterSet
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)] get;
        }

        [DispId(11)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(11)] set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)] get;
        }

        /// <summary>
        /// No range is enforced in this declaration; whatever int is set is handed to the native
        /// setter unchanged.
        /// </summary>
        [DispId(12)]
        int CoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(12)] set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)] get;
        }

        [DispId(22)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)] get;
        }

        [DispId(23)]
        object Figures
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)] get;
        }

        [DispId(24)]
        object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)] get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return an IDispatch object.
        /// Their DispIds, 60 to 62, do not affect their vtable slots, which follow declaration
        /// order after Images.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        object AddComment();

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        object AddFigure();

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        object AddImage();

        /// <summary>
        /// Both the argument and the result cross as BSTRs. A failing HRESULT from the native call
        /// surfaces in .NET as an exception rather than a return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        string CreateTabbedFile([In] [MarshalAs(UnmanagedType.BStr)] string fileSurface);

        [DispId(13)]
        double CylindricalCSysRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(13)] set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)] get;
        }

        /// <summary>
        /// Each of the three lookups takes an int named dispid by value. This one returns a bare
        /// int that is not mapped to an enum here, while the next two return BSTRs converted to
        /// managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(26)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(27)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// As in IDSSupportAuto, get_Tag and set_Tag share DispId 10006 and form one indexed
        /// property with a uint index. AddTag, RemoveTag and get_IsTagInUse take the tag text
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)] get;
        }

        /// <summary>
        /// The property is unsigned and read-write, and its values are not mapped to an enum in
        /// this declaration, so callers pass raw numbers.
        /// </summary>
        [DispId(28)]
        uint Environment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(28)] set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)] get;
        }
    }
}
