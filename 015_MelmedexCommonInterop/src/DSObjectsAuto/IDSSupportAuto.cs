/*
 * Declares a managed view of a COM dual interface so .NET code can read and edit one support
 * object held by a native component: its name, identity, parent and children, node lists, reaction
 * values, comments, figures, suppression flag and string tags. Calls go through a
 * runtime-generated COM wrapper, either early-bound through the vtable or late-bound through
 * IDispatch using the DispIds. Strings cross as BSTRs, and object-valued members come back as
 * IDispatch pointers typed as plain object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes the runtime request this interface ID through QueryInterface
    /// when a COM object is cast to it. Early-bound calls use vtable slots taken from declaration
    /// order, so reordering, inserting or removing members misroutes calls.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("824bca1b-29c8-4662-a43b-38d8611971ad")]
    public interface IDSSupportAuto
    {
        /// <summary>
        /// The setter is declared before the getter, so its vtable slot comes first; swapping them
        /// would send early-bound calls to the wrong native entry.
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

        /// <summary>
        /// The IDispatch result is wrapped as a plain object, so callers reach its members by late
        /// binding or by casting to a known interface.
        /// </summary>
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

        [DispId(10)]
        int GeometryNum
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)] get;
        }

        /// <summary>
        /// This property is write-only: with no getter, the value set here cannot be read back
        /// through this interface.
        /// </summary>
        [DispId(11)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [param: In] [DispId(11)] set;
        }

        [DispId(12)]
        int NodeCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)] get;
        }

        /// <summary>
        /// Indexed reads are plain methods because C# interfaces cannot declare named parameterized
        /// properties; the index goes straight to the native side with no range check in this
        /// declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        int get_Node(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        int get_NodeCountForPart(int partIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        int get_NodeForPart(int partIndex, int index);

        [DispId(16)]
        object Prototypes
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)] get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(17)]
        string get_ReactionComponent(int index);

        [DispId(18)]
        uint SupportType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)] get;
        }

        [DispId(19)]
        double ReactionMagnitude
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)] get;
        }

        [DispId(20)]
        string ReactionComponentX
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)] get;
        }

        [DispId(21)]
        string ReactionComponentY
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)] get;
        }

        [DispId(22)]
        string ReactionComponentZ
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)] get;
        }

        /// <summary>
        /// DispId 28 is declared before DispId 23: the DispId matters only for late-bound calls,
        /// while the vtable slot comes from this position in the declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        object AddComment();

        [DispId(23)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)] get;
        }

        [DispId(24)]
        object Figures
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)] get;
        }

        [DispId(6)]
        object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)] get;
        }

        [DispId(7)]
        eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)] get;
        }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        object AddFigure();

        /// <summary>
        /// With no MarshalAs, the bool is marshaled as a COM VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(25)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(25)] set;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)] get;
        }

        [DispId(26)]
        object Reaction
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)] get;
        }

        [DispId(27)]
        object AttachedNodes
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)] get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, the usual C# form of one indexed COM property
        /// with a getter and a setter. The index is unsigned, so negative positions cannot be
        /// passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text itself as a BSTR, whereas get_Tag
        /// and set_Tag address a tag by its uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// The count is unsigned, matching the uint index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)] get;
        }
    }
}
