/*
 * Declares a creatable COM class for a collection of named selections. Every member is an extern
 * call that the runtime forwards to the COM object behind IMeshNamedSelectionColl, and the class
 * itself holds no state. Items are reached by position or by name and added as IMeshNamedSelection
 * interfaces. Whole collections can be copied, merged or passed through a stream.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    ///Managed interface definition for interop class MeshNamedSelectionColl.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("016FB238-E187-4DA0-92C4-06399CD72FBC"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class _MeshNamedSelectionCollClass : Melmedex.Common.Interop.HydraMesh.IMeshNamedSelectionColl
    {
        /// <summary>
        /// Count gives the size through an out uint rather than a return value. The node and part
        /// mesh collections use int Count properties instead, so code that mixes them must convert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Count(out uint iNumItems);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection pMeshNamedSel);
        /// <summary>
        /// Items can be removed either by BSTR name or by uint position. The uint index type
        /// matches the one used by ItemAtIndex and Count.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveByName([In, MarshalAs(UnmanagedType.BStr)] string iNSName);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAtIndex([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Clear();
        /// <summary>
        /// InitInstance and Find have the same signature: each takes a BSTR name and returns an
        /// IMeshNamedSelection. Only their DispIds, 6 and 7, and the COM object's behaviour tell
        /// them apart.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection InitInstance([In, MarshalAs(UnmanagedType.BStr)] string iNSName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection Find([In, MarshalAs(UnmanagedType.BStr)] string iNSName);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IMeshNamedSelection ItemAtIndex([In] uint index);
        /// <summary>
        /// Copy and Merge take another collection through a parameter named like a double pointer,
        /// but it is declared as a plain interface reference, so the argument is only passed in.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IMeshNamedSelectionColl ppNamedSelectionColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void Merge([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IMeshNamedSelectionColl ppNamedSelectionColl);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void SaveToStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void LoadFromStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
