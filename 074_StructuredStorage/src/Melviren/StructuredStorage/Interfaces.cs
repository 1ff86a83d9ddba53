/*
 * Declares the managed side of a COM binding to a native storage component. Interfaces fix vtable
 * layouts under their IIDs, and coclass shells carry CLSIDs so that `new` creates native objects.
 * A file object opens a path and returns group and dataset objects by path. Groups create and list
 * subgroups and datasets, and list objects expose a Length and a GetItem by index. Every method is
 * extern and dispatched by the runtime to the native object: strings cross as BSTRs, object
 * results as interface pointers wrapped in runtime callable wrappers, and dimension and data
 * buffers as raw pointers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melviren.StructuredStorage
{
    /// <summary>
    /// Only the first member has an explicit value, so the rest count up from it: HDF5 is 0,
    /// StructuredStorage is 1 and Unknown is 2. Inserting a member before Unknown renumbers every
    /// member after it, which matters to any stored or compared value.
    /// </summary>
    public enum StorageFileType
    {
        StorageFileType_HDF5 = 0,
        StorageFileType_StructuredStorage,
        StorageFileType_Unknown,
    }

    /// <summary>
    /// The runtime calls an IUnknown-based interface by vtable slot, in declaration order after the
    /// three IUnknown slots. Members must therefore keep exactly this order, and the Guid must
    /// equal the native IID, or calls reach the wrong function or QueryInterface fails.
    /// </summary>
    [ComImport, Guid("d81acb78-36dc-4946-a678-0cc1374b5a23"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStgFileCpp
    {
        /// <summary>
        /// filePath is copied into a BSTR for the call, and mode goes by value as its underlying
        /// integer. No method here sets PreserveSig, so a failing HRESULT from the native side
        /// surfaces as a COMException instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In]_ANSSTGAP mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        /// <summary>
        /// The native interface pointer comes back wrapped in a runtime callable wrapper. The
        /// native object stays referenced until that wrapper is released or collected, whatever
        /// Close does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgGroupCpp GetGroup([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgDatasetCpp GetDataset([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Flush();
        /// <summary>
        /// A bool without MarshalAs follows the COM default of a two-byte VARIANT_BOOL, delivered
        /// as the method's retval. It is an instance method, so a file object is needed even to
        /// test another path.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsStorageFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);

    }

    /// <summary>
    /// Declaration order defines the vtable, as on the file interface. Methods with no useful
    /// managed signature still hold their place.
    /// </summary>
    [ComImport, Guid("7105f894-e085-4dff-a5c9-b84c26453671"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStgGroupCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgGroupCpp CreateSubgroup([In, MarshalAs(UnmanagedType.BStr)] string groupName);
        /// <summary>
        /// dims passes unchanged as a pointer, so the memory it refers to must stay valid and
        /// unmoved (pinned or unmanaged) until the call returns. rank travels beside it as a 16-bit
        /// value, and extendible as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgDatasetCpp CreateDataset([In, MarshalAs(UnmanagedType.BStr)] string datasetName, [In, MarshalAs(UnmanagedType.Interface)] IStgDatatypeCpp dt, [In] ushort rank, IntPtr dims, [In] bool extendible);
        /// <summary>
        /// Hidden from IntelliSense and returning nothing, yet it fills a vtable slot. Removing it
        /// would shift GetSubgroupList and every later method onto the wrong native function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetSubgroups();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgGroupListCpp GetSubgroupList();
        /// <summary>
        /// Kept only as a slot placeholder, like GetSubgroups. Removing it shifts GetDatasetList
        /// and everything below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetDatasets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgDatasetListCpp GetDatasetList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgGroupCpp GetGroup([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgDatasetCpp GetDataset([In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// The destination is passed as its COM interface pointer, so it must be a wrapper around a
        /// native group object, not a managed implementation of the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveTo([In, MarshalAs(UnmanagedType.Interface)] IStgGroupCpp desGroup);
        /// <summary>
        /// Returned as an unsigned 64-bit integer from the native retval, with no conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong GetAddress();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }

    /// <summary>
    /// The Length getter occupies the first slot and GetItem the second. Turning the property into
    /// a method, or swapping the two, changes that layout.
    /// </summary>
    [ComImport, Guid("6c33da33-50fa-4ce2-afaf-155e74d5bad3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStgGroupListCpp
    {
        uint Length { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The index is unsigned, so a negative value cannot be passed; any bounds check happens
        /// natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IStgGroupCpp GetItem([In] uint index);
    }

    /// <summary>
    /// With ComImport, ClassInterfaceType.None and this Guid as CLSID, `new _StgAttrCppImplClass()`
    /// asks COM to create the native object. Each extern member is reached through the interface it
    /// implements, so that interface's order, not this class's, decides the slots.
    /// </summary>
    [ComImport, Guid("314fe38d-1637-462f-acb4-08bdee08b5aa"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StgAttrCppImplClass : IStgAttrCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatatypeCpp GetDatatype();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ushort GetRank();
        /// <summary>
        /// The returned pointer is neither copied nor freed by the marshaller, so reading through
        /// it and any release are left to the calling code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IntPtr GetDimensions();
        /// <summary>
        /// No size travels with the buffer pointer. The memory must stay valid and fixed for the
        /// call, and how many bytes are touched is decided natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read([In] IntPtr buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In] IntPtr buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
    }

    /// <summary>
    /// Coclass for the attribute list; members forward through the list interface it implements.
    /// </summary>
    [ComImport, Guid("d954efbd-42c4-416d-832f-72924f811656"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StgAttributeListCppImplClass : IStgAttributeListCpp
    {
        public virtual extern uint Length { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttrCpp GetItem([In] uint index);
    }

    /// <summary>
    /// It implements two interfaces, so one native object serves both dataset operations and
    /// attribute operations. Casting the wrapper to either interface performs a QueryInterface on
    /// the same object.
    /// </summary>
    [ComImport, Guid("39de3a22-f710-4b70-9a4f-d365f6e97ba8"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StgDatasetCppImplClass : IStgDatasetCpp, IStgAttributesCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatatypeCpp GetDatatype();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ushort GetRank();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IntPtr GetDimensions();
        /// <summary>
        /// Like the dims argument of CreateDataset, this pointer passes unchanged and must stay
        /// valid during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Extend(IntPtr dims);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong GetSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectNone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectAll();
        /// <summary>
        /// op goes by value as its enum integer, and the four pointers pass unchanged. Each
        /// non-zero pointer must therefore reference memory that stays valid until the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Select([In] _ANSSTGSL op, IntPtr start, IntPtr block, IntPtr stride, IntPtr count);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong GetSelectionSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Read([In] IntPtr buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Write([In] IntPtr buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveTo([In, MarshalAs(UnmanagedType.Interface)] IStgGroupCpp des);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong GetAddress();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        /// <summary>
        /// Takes a raw pointer like Read and Write; nothing is marshalled or freed on the managed
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reclaim([In] IntPtr buffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttrCpp AddAttribute([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IStgDatatypeCpp type, [In] ushort rank, IntPtr dims);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttrCpp GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// A hidden slot placeholder; GetAttributeList depends on it staying in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void EnumAttributes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttributeListCpp GetAttributeList();
    }

    /// <summary>
    /// Coclass for the dataset list, with the same Length-then-GetItem layout as the interface it
    /// implements.
    /// </summary>
    [ComImport, Guid("2daba21c-3461-465e-93dd-c24ab19d9057"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StgDatasetListCppImplClass : IStgDatasetListCpp
    {
        public virtual extern uint Length { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatasetCpp GetItem([In] uint index);
    }

    /// <summary>
    /// Coclass for the datatype object; its members forward through the datatype interface.
    /// </summary>
    [ComImport, Guid("4f006f95-9def-42b9-b58b-ce5102906e2b"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StgDatatypeCppImplClass : IStgDatatypeCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTypeClass([In] _ANSSTGDT dt);
        /// <summary>
        /// Unlike the other getters, it declares both an int result and an out parameter. Without
        /// PreserveSig the int is the native retval, so the native method receives two output
        /// pointers, dt first and the int last.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetTypeClass(out _ANSSTGDT dt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetArrayTypeClass([In] _ANSSTGDT dt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern _ANSSTGDT GetArrayTypeClass();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetArrayTypeDim([In] ushort rank, IntPtr dims);
        /// <summary>
        /// The dimensions pointer is the retval and rank arrives through the out parameter. Both
        /// come from one call, so they describe the same state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IntPtr GetArrayTypeDim(out ushort rank);
        /// <summary>
        /// Both ref arguments pass as addresses. cStr yields the address of a single sbyte with no
        /// length beside it, and the W variant does the same with a ushort.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStringToStorageA([In] ref _ANSSTGST sStr, [In] ref sbyte cStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStringToStorageW([In] ref _ANSSTGST sStr, [In] ref ushort wStr);
        /// <summary>
        /// The destination is a raw pointer, so the caller supplies memory valid for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetStringFromStorageA([In] ref _ANSSTGST sStr, IntPtr cStr);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetStringFromStorageW([In] ref _ANSSTGST sStr, IntPtr wStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBaseTypeClass([In] _ANSSTGDT dt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern _ANSSTGDT GetBaseTypeClass();
        /// <summary>
        /// size is passed by value as an unsigned 64-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSize(ulong size);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong GetSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
    }

    /// <summary>
    /// `new` on this class creates the native file object through its CLSID. Open, GetGroup and the
    /// other members then forward through the file interface's vtable.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short)2), Guid("dfb2bc85-c6c8-46a1-9977-0a31159449d0")]
    public class _StgFileCppImplClass : IStgFileCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string filePath, [In] _ANSSTGAP mode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgGroupCpp GetGroup([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatasetCpp GetDataset([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Flush();
        /// <summary>
        /// Like the interface member, this returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsStorageFile([In, MarshalAs(UnmanagedType.BStr)] string filePath);
    }

    /// <summary>
    /// Like the dataset coclass, it exposes group and attribute operations on one native object
    /// through two interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short)2), Guid("da6b15e6-cf20-4386-ae99-3e81075c8b7c")]
    public class _StgGroupCppImplClass : IStgGroupCpp, IStgAttributesCpp
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgGroupCpp CreateSubgroup([In, MarshalAs(UnmanagedType.BStr)] string groupName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatasetCpp CreateDataset([In, MarshalAs(UnmanagedType.BStr)] string datasetName, [In, MarshalAs(UnmanagedType.Interface)] IStgDatatypeCpp dt, [In] ushort rank, IntPtr dims, [In] bool extendible);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetSubgroups();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgGroupListCpp GetSubgroupList();
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetDatasets();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatasetListCpp GetDatasetList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgGroupCpp GetGroup([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgDatasetCpp GetDataset([In, MarshalAs(UnmanagedType.BStr)] string path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveTo([In, MarshalAs(UnmanagedType.Interface)] IStgGroupCpp desGroup);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ulong GetAddress();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        /// <summary>
        /// The name becomes a BSTR, type is passed as its interface pointer, and dims passes
        /// unchanged as a raw pointer beside the 16-bit rank.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttrCpp AddAttribute([In, MarshalAs(UnmanagedType.BStr)] string name, [In, MarshalAs(UnmanagedType.Interface)] IStgDatatypeCpp type, [In] ushort rank, IntPtr dims);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttrCpp GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void EnumAttributes();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgAttributeListCpp GetAttributeList();
    }

    /// <summary>
    /// Coclass for the group list. The list interface fixes its slot layout of the Length getter
    /// followed by GetItem.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short)2), Guid("abd73f08-7454-48c2-a0f8-6ad884fe9c20")]
    public class _StgGroupListCppImplClass : IStgGroupListCpp
    {
        public virtual extern uint Length { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IStgGroupCpp GetItem([In] uint index);
    }
}
