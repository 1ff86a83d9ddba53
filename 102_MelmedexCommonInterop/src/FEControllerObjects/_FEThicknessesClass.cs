using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.FEControllerObjects
{

  /// <summary>
  /// Represents a collection of thickness definition objects (FEThickness).
  /// </summary>
  [ComImport]
  [Guid("96f7fc39-9ea1-4705-ba0a-a1250c043a96")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _FEThicknessesClass : IFEThicknesses,
    IAnsMultiplatformPersistence
  {
    /// <summary>
    /// Represents the FEThicknesses objects which are equal to the supplied parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFEThicknesses get_AllEqualTo([MarshalAs(UnmanagedType.Interface), In] IFEThickness pIFEThickness);

    /// <summary>
    /// Represents the total number of items in the collection.
    /// </summary>
    [DispId(2)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] get; }

    /// <summary>
    /// Represents the ordinal nonnegative index in the collection for the specified FEThickness object. Returns -1 if the FEThickness object is not found.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    public virtual extern int get_IndexOf([MarshalAs(UnmanagedType.Interface), In] IFEThickness pIFEThickness);

    /// <summary>
    /// Represents the FEThickness object at the indexed position in the collection. Returns Nothing or 0 if the index is -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(4)]
    public virtual extern IFEThickness get_Item([In] int lIndex);

    /// <summary>
    /// Represents the FEThickness with a Id matching the one provided in the parameter. Null or Nothing (0) if there is no match.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(5)]
    public virtual extern IFEThickness get_ItemById([In] int lId);

    /// <summary>
    /// Represents a clone of the collection where each FEThickness object with similar Thickness property value is reduced to one representative object in the collection.
    /// </summary>
    [DispId(6)]
    public virtual extern IFEThicknesses Grouped { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Adds the specified FEThickness object to the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(7)]
    public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IFEThickness pIFEThickness);

    /// <summary>
    /// Clears the contents of the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(8)]
    public virtual extern void Clear();

    /// <summary>
    /// Represents the FEThickness object with a Id matching the input.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFEThickness GetThicknessObj([In] int lId);

    /// <summary>
    /// Removes the item at the specified index from the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(10)]
    public virtual extern void Remove([In] int lIndex);

    /// <summary>
    /// Removes the FEThickness object with the matching Id from the collection, if found.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(11)]
    public virtual extern void RemoveById([In] int lId);

    /// <summary>
    /// Copies another collection of thicknesses to this one with thickness value conversion from one unit to another, if specified. This function also retains the source ID from the passed-in collection in the copied objects in the destination collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(12)]
    public virtual extern void CopyContentsFrom([MarshalAs(UnmanagedType.Interface), In] IFEThicknesses pIFEThicknesses, [In] int lMasterUnitSystem, [In] int lUnitSystem, [In] ref int thickIn, out int thickOut);
    
    /// <summary>
    /// Persists the collection into the supplied stream; LoadData must read back what this writes,
    /// so any change to one side needs the matching change on the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream);

    /// <summary>
    /// The version argument tells the loader which stream layout was written, so streams saved by
    /// an older layout can still be read; pass the version that the stream was saved with, not the
    /// current Version.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream, [In] uint version);

    /// <summary>
    /// These three read-only values identify the persisted object and its layout; Version is the
    /// number a later LoadData call expects to receive back.
    /// </summary>
    public virtual extern uint PID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Class names the persisted type, so a stream reader can tell which object to construct before
    /// it calls LoadData.
    /// </summary>
    public virtual extern uint Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Raising this value implies that LoadData accepts both the new layout and every layout saved
    /// before it.
    /// </summary>
    public virtual extern uint Version { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }
}
