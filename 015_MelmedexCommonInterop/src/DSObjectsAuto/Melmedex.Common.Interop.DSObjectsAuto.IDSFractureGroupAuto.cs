/*
 * Declares a COM interface that lets managed code call a native fracture-group object, which holds
 * cracks, delaminations, debondings and crack growth along with tags, images, comments and
 * figures. Members return new or related objects as untyped IDispatch references, so callers must
 * cast them to the matching interop interface or use late binding. Tags are read and written by
 * unsigned index through a getter and setter pair, with a separate count property.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid identifies the native interface. Because it is dual, early-bound calls use vtable
    /// slots in declaration order, so reordering, inserting or removing members here would make
    /// calls reach the wrong native method.
    /// </summary>
    [ComImport, Guid("8793b36a-0d95-45ec-9676-9b17887442b3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSFractureGroupAuto
    {
        /// <summary>
        /// Name crosses the boundary as a BSTR in both directions: the getter returns one and the
        /// setter passes one in.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// The selection manager is passed as an untyped IDispatch object, and the native side
        /// receives the native flag and the crack shape enum unchanged; the created crack is
        /// returned as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCrack([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] bool vbIsNative, [In] Melmedex.Common.Interop.DSObjectTypes.DSCrackShapeType eDSCrackShapeType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddDelamination([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint crackId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddDebonding([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint contactId);
        /// <summary>
        /// Unlike the other object arguments, the progress object is marshaled as a typed interface
        /// pointer rather than IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void GenerateCrackMesh([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCrackGrowth([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint crackId);
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so late-bound callers see them as the getter and
        /// setter of one indexed Tag property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag, IsTagInUse and TagCount use DispIds in the 10002–10006 range, apart
        /// from the group-specific members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(12)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(16)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(17)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
        [DispId(18)]
        object Cracks { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        bool hasNativeCracks();
        /// <summary>
        /// The getter and setter share DispId 24, so late-bound callers see a single read-write
        /// property.
        /// </summary>
        [DispId(24)]
        bool RemeshHexToTet { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [param: In] set; }
    }
}
