/*
 * Declares the managed view of a COM object's dual interface, so .NET code can read and set the
 * properties of a catenary data item and call its two methods. It has no managed body: the runtime
 * forwards each call to the COM object behind it. Callers bind early through the vtable, in the
 * order the members are declared, or late through IDispatch, using the DispId on each member.
 * Strings cross the boundary as BSTRs, and the child accessor returns a VARIANT.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// This GUID must equal the interface IID the COM server registers. If it differs, a cast of a
    /// COM object to this interface fails with InvalidCastException, because the QueryInterface
    /// call is refused.
    /// </summary>
    [Guid("e6904ed8-b335-4226-b566-9ba01942228d")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWACatenaryData
    {
        /// <summary>
        /// This property is read-only because it declares no setter, so any write has to go through
        /// the COM object's own methods.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            [DispId(11)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class
        {
            [DispId(12)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter and setter share DispId 1. IDispatch tells a property get from a put by its
        /// invoke flags, not by separate IDs, so both accessors must keep the same number.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(24)]
        bool IsPropagated
        {
            [DispId(24)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(25)]
        bool IsLinked
        {
            [DispId(25)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(23)]
        string LinkedItemName
        {
            [DispId(23)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(13)]
        string Image
        {
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(13)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(14)]
        string SelectedImage
        {
            [DispId(14)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ChildrenCount is read separately from get_Children. Nothing here ties the index range to
        /// this count; the COM object applies whatever bounds it enforces.
        /// </summary>
        [DispId(15)]
        int ChildrenCount
        {
            [DispId(15)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Forwards an int and an object that is marshalled as an IDispatch pointer. The object
        /// passed must therefore be exposable through IDispatch. A failing HRESULT from the server
        /// comes back as a .NET exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// The enum travels as its underlying integer value. Changing the numbering of
        /// KAQWAUpdateType on the managed side would silently send different values to the server.
        /// </summary>
        [DispId(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is read-only and typed by the KAQWAIconState enum. As with UpdateType, its
        /// meaning rests on the enum's integer values matching the server's.
        /// </summary>
        [DispId(20)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState
        {
            [DispId(20)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(21)]
        bool IsAnalysisSpecific
        {
            [DispId(21)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(22)]
        bool IsHiddenFromTree
        {
            [DispId(22)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is declared as a method, not an indexed property, so C# callers write
        /// get_Children(i). UnmanagedType.Struct marks the return as a VARIANT, which the
        /// marshaller converts to a boxed value or a COM object wrapper, so callers must cast the
        /// result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
    }
}
