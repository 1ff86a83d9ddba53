/*
 * Declares the early-bound .NET view of a COM dual interface for a group that holds composite
 * failure criteria objects. It has the same common object members as the criteria interface (name,
 * id, class, parent, children, state, tags, comments, figures, images), but several of them use
 * different DispIds. New criteria are added through AddCompositeFailureCriteria, and the held
 * criteria are read through CompositeFailureCriteria, both as IDispatch objects.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Declaration order fixes the vtable slots of this dual interface, so members must stay in
    /// this order to match the COM server. The GUID must match the server's interface ID, or
    /// casting a wrapper to this interface fails.
    /// </summary>
    [Guid("03df4115-25ae-468b-9f14-8512794da30d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IDSCompositeFailureCriteriaGroupAuto
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)] get; [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)] set; }

        [DispId(2)]
        int ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)] get; }

        [DispId(3)]
        int Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)] get; }

        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)] get; }

        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)] get; }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(7)] get; }

        /// <summary>
        /// As in the criteria interface, the tag getter and setter share DispId 10006 and form one
        /// indexed property for late binding.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);

        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10002)] get; }

        /// <summary>
        /// Comments uses DispId 12 and AddComment uses 13 here, whereas the criteria interface uses
        /// 13 and 16. Late-bound code must therefore look up ids per interface instead of reusing
        /// numbers across them.
        /// </summary>
        [DispId(12)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)] get; }

        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(17)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(17)] get; }

        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(19)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(19)] get; }

        [DispId(18)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Returned as IDispatch, so callers cast it to the collection interface they expect or
        /// bind late.
        /// </summary>
        [DispId(14)]
        object CompositeFailureCriteria { [return: MarshalAs(UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(14)] get; }

        /// <summary>
        /// The argument is marshaled in as an IDispatch pointer, and the added criteria object
        /// comes back as IDispatch; a failing HRESULT surfaces as an exception.
        /// </summary>
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCompositeFailureCriteria([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
    }
}
