using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.FEControllerObjects
{

  /// <summary>
  /// Represents a collection of FETimeHistory objects. The collection can be used for creating time-dependent loads in structural analysis and for postprocessing timehistory results.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("f6dc9487-1480-4152-8685-074c56197804")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _FETimeHistoriesClass : IFETimeHistories,
    IAnsMultiplatformPersistence
  {
    /// <summary>
    /// Returns the number of items in the collection.
    /// </summary>
    [DispId(1)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

    /// <summary>
    /// Represents the FETimeHistory object at the indexed position in the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFETimeHistory get_Item([In] int lIndex);

    /// <summary>
    /// Represents the FETimeHistory object with the input Id. Null or Nothing (0) if no object is found with the input Id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFETimeHistory get_ItemById([In] int lId);

    /// <summary>
    /// Represents the FETimeHistories objects which have an equal object with the supplied parameter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFETimeHistories get_AllEqualTo([MarshalAs(UnmanagedType.Interface), In] IFETimeHistory pIFETimeHistory);

    /// <summary>
    /// Adds a supplied time history object to the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(5)]
    public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] IFETimeHistory pIFETimeHistory);

    /// <summary>
    /// Clears all time history objects within the collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(6)]
    public virtual extern void Clear();

    /// <summary>
    /// Represents the FETimeHistory object with the input Id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IFETimeHistory GetTimeHistoryObj([In] int lId);

    /// <summary>
    /// A unique identifier is returned which can be used as the FETimeHistory Id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(8)]
    public virtual extern int GenerateUniqueId();

    /// <summary>
    /// Removes the FETimeHistory with the provided lId value from the collection. Returns silently if the Id is not found.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(9)]
    public virtual extern void RemoveById([In] int lId);

    /// <summary>
    /// Writes the whole collection to the stream; LoadData has to consume exactly the same sequence
    /// of fields, in the same order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream);

    /// <summary>
    /// The version parameter carries the layout that the stream was saved with; a mismatch with
    /// what SaveData wrote leaves the stream misread.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream, [In] uint version);

    /// <summary>
    /// PID, Class and Version together describe the persisted object to stream readers; they are
    /// read-only because they are fixed by the implementation.
    /// </summary>
    public virtual extern uint PID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Class identifies the type stored in the stream, independent of the collection's contents.
    /// </summary>
    public virtual extern uint Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// The value passed to LoadData is expected to be one this property has reported at save time.
    /// </summary>
    public virtual extern uint Version { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }
}
