using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.FEControllerObjects
{

  /// <summary>
  /// Represents the time history data of a quantity.
  /// </summary>
  [ComImport]
  [Guid("6f2f402e-86ee-4ebd-b35b-ea1afa0b6405")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _FETimeHistoryClass : IFETimeHistory,
    IAnsMultiplatformPersistence
  {
    /// <summary>
    /// Represents the unique identifier for a time history object.
    /// </summary>
    [DispId(1)]
    public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] [param: In] set; }

    /// <summary>
    /// Verifies whether the provided time history object has identical properties with the object on which this method is being called.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(2)]
    public virtual extern bool get_IsEqualTo([MarshalAs(UnmanagedType.Interface), In] IFETimeHistory pIFETimeHistory);

    /// <summary>
    /// Returns the number of time and value pairs in this FETimeHistory object.
    /// </summary>
    [DispId(3)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] get; }

    /// <summary>
    /// Returns the time value corresponding to a particular index value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(4)]
    public virtual extern double get_Time([In] int lIndex);

    /// <summary>
    /// Returns the value corresponding to a particular index value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(5)]
    public virtual extern double get_Value([In] int lIndex);

    /// <summary>
    /// Adds a time and corresponding value pair to this FETimeHistory object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(6)]
    public virtual extern void Add([In] double dTime, [In] double dValue);

    /// <summary>
    /// Removes all time and corresponding value pairs from this FETimeHistory object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(7)]
    public virtual extern void Clear();

    /// <summary>
    /// Represents the node id of the quantity for which the time history is being read. This is used only during postprocessing of transient results.
    /// </summary>
    [DispId(8)]
    public virtual extern int NodeId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(8)] get; [param: In] [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// Represents the result type for which time history object to be created(nstrXCOMP, nstrYCOMP, nstrZCOMP, nstrSXX, nstrSYY, nstrSZZ, nstrSXY, nstrSYZ, nstrSXZ, nstrEPELXX, nstrEPELYY, nstrEPELZZ, nstrEPELXY, nstrEPELYZ, nstrEPELXZ, nstrUX, nstrUY, nstrUZ, nstrVOFF).
    /// </summary>
    [DispId(9)]
    public virtual extern string ResultType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] [param: In] [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// Represents the component of a result type for which time history object to be created. For instance for ComponentResult === nstrYCOMP, ResultType === nstrSXY And for ComponentResult === nstrPONLYCOMP, ResultType === nstrSPRIN both should be there.
    /// </summary>
    [DispId(10)]
    public virtual extern string ResultComponent { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }
    
    /// <summary>
    /// Constructs a binary stream which can be sent to subroutines being executed in-process or can be transmitted out-of-process.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream);
    
    /// <summary>
    /// Reconstructs an in-process object, parsing in binary stream data.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface), In] IAnsMultiplatformStream pStream, [In] uint version);
    
    /// <summary>
    /// PID, Class and Version mirror those on the collection classes, so a time history can be
    /// persisted on its own or inside an FETimeHistories stream.
    /// </summary>
    public virtual extern uint PID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    
    /// <summary>
    /// Class lets a stream reader recognise a single time history record.
    /// </summary>
    public virtual extern uint Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    
    /// <summary>
    /// Version is the layout number that pairs SaveData output with the version argument of
    /// LoadData.
    /// </summary>
    public virtual extern uint Version { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
  }
}
