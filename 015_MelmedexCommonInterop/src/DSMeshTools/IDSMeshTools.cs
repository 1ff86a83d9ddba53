/*
 * Describes a mesh tool reached through its COM vtable. The host gives it a result and a graphics
 * stream through SetResult, SetGfxStream and AttachToResult. It then calls the on-prefixed
 * callbacks for mesh add, update and cleanup, for deformation, preference changes and drawing, and
 * reads data back through the get methods and HitDetectPoint. Because the interface is
 * InterfaceIsIUnknown, each call is bound to a vtable slot by declaration order. Inserting,
 * removing or reordering members therefore sends calls to the wrong native method.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMeshTools
{
    /// <summary>
    /// The Guid must equal the native interface ID, or the cast from a COM object to this interface
    /// fails.
    /// </summary>
    [ComImport()]
    [Guid("d6ffeb9d-61f8-4d0f-9ce7-9e6c02fe274c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSMeshTools
    {
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so it has to expose IDispatch.
        /// AttachToResult takes its same-named parameter as a plain IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetResult([In, MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetGfxStream([In, MarshalAs(UnmanagedType.IUnknown)] object gfxStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AttachToResult([In, MarshalAs(UnmanagedType.IUnknown)] object pPostAssyResult);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Detach();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetToolType(out MESHTOOLTYPE type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onCreate([In, MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

        /// <summary>
        /// A ref int hands the native side only a pointer. To pass a list, the caller gives the
        /// first element of an array holding at least as many values as the native code reads for
        /// size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void onAfterAttachTool([In] int size, [In] ref int pProtoIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onCaeModelsDestroyed([In, MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCaeModels([MarshalAs(UnmanagedType.IUnknown)] out object pCaeModels);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onDelete();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onAddMesh([In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onUpdateMesh([In] uint protoID, [In] int flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onCleanUp([In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onPlugIn_NodalResults([In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onPlugIn_NodalDeformations([In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onSetDeformRatio([In] double scale_1to1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onPrefsChanged([In] PREFSCHANGEDTYPE type);

        /// <summary>
        /// Flags here are plain 32-bit ints with no bool marshaling, so the value is passed exactly
        /// as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void onBeforeRegenNormalsInDraw([In] int bNeedsRegenNormals, [In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onAfterRegenNormalsInDraw([In] int activeModel, [In] uint protoID, [In] int useVertexNormals, [In, MarshalAs(UnmanagedType.IUnknown)] object pVertexNormal);

        /// <summary>
        /// drawMode is a C# optional parameter, so callers that omit it compile in the value 2.
        /// Changing the default affects only code compiled afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void onPvDrawModel([In] uint protoID, [In, MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In, MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawMode = 2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void onDrawDynamic([In] uint protoID, [In, MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In, MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawType, [In] double val);

        /// <summary>
        /// Both results come back through out parameters: an interface pointer and a count the
        /// native side sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_plugInResults([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object protoResults, out int numResults);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_protoMesh([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object ppMeshPart);

        /// <summary>
        /// coordList is a raw address passed by value. The native code can only write into memory
        /// already at that address and cannot hand back a new pointer through it. numNodes returns
        /// as an out value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_nodalCoordinates([In] uint protoID, [Out] IntPtr coordList, out int numNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIDrawObjectsContainer([MarshalAs(UnmanagedType.IUnknown)] out object pDrawContainer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getIDataProbe([MarshalAs(UnmanagedType.IUnknown)] out object pIDataProbe);

        /// <summary>
        /// pnt is a single out double, not an array. pArr follows the same first-element pointer
        /// rule as onAfterAttachTool, with size alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectPoint([In] int ix, [In] int iy, out int part, out int inum, out int bHit, out double pnt, [In] int dirty, [In] int size, [In] ref int pArr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMeshDirty([In] uint protoID);

        /// <summary>
        /// On return the marshaler builds the struct's arrays at their SizeConst lengths from the
        /// native data. drawMode again defaults to 2 at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void onGetVisibleMinMaxInfo([In] uint protoID, [In, MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, out MSVisibleMinMaxInfo_ pInfo, [In] int drawMode = 2);
    }
}
