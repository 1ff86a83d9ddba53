/*
 * Wraps a COM class so managed code can create it and call it as a runtime callable wrapper.
 * Constructing the class creates the COM object registered under the GUID below, and every member
 * is an extern stub with no managed body, so the runtime forwards each call to that object. The
 * public members cover identity, naming, tree display state, child access, table editing
 * callbacks, table setup and teardown, and CSV import settings. A second set of explicit
 * IAQWAObjectCommonHelper members repeats the shared subset with the same dispatch identifiers. No
 * managed state exists here and no call order is enforced on this side; any such rules belong to
 * the COM object itself.
 */
using System;

namespace Melmedex.Common.Interop.AQWAObjects {
  /// <summary>
  /// ComImport tells the runtime that this class has no managed implementation and that each
  /// instance stands for a COM object, so `new` turns into COM activation rather than ordinary
  /// object construction.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImport]
  [global::System.Runtime.InteropServices.Guid("40982b15-7f1b-4c6e-b0f0-3cc27bcadeb9")]
  [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class _AQWADirectionCoefficientClass : global::Melmedex.Common.Interop.AQWAObjects.IAQWADirectionCoefficient, global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper {
    /// <summary>
    /// DispId 11 is the dispatch identifier for ID. The explicit IAQWAObjectCommonHelper.ID further
    /// down uses the same number, so late-bound and helper-interface callers reach the same COM
    /// member.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(11)]
    public virtual extern uint ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(11)]get; }
    /// <summary>
    /// Class is read-only and typed as the KAQWAClassID enumeration. An enumeration crosses the COM
    /// boundary as its underlying integer, so a value the COM side returns outside the declared
    /// members still arrives unchanged as a numeric enum value.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(12)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(12)]get; }
    /// <summary>
    /// Name is marshaled as a BSTR in both directions. The getter converts the returned BSTR into a
    /// managed string, and the setter allocates a BSTR copy of the assigned string for the call.
    /// Assigning null passes a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    public virtual extern string Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(1)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(1)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    /// <summary>
    /// IsPropagated, IsLinked, IsAnalysisSpecific and IsHiddenFromTree are read-only booleans. In
    /// COM interop a bool is marshaled by default as a VARIANT_BOOL, where zero means false and any
    /// nonzero value becomes true on the managed side.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(24)]
    public virtual extern bool IsPropagated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(24)]get; }
    [global::System.Runtime.InteropServices.DispId(25)]
    public virtual extern bool IsLinked { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(25)]get; }
    /// <summary>
    /// LinkedItemName has only a getter and returns a BSTR converted to a managed string. It
    /// carries DispId 23, which also appears on the helper-interface copy.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(23)]
    public virtual extern string LinkedItemName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(23)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    /// <summary>
    /// NameSuffix, Hash and Image each have a getter and a setter, both marshaled as BSTR. Every
    /// read allocates a fresh managed string from the returned BSTR, so repeated reads in a loop
    /// each cross the COM boundary again.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(5)]
    public virtual extern string NameSuffix { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(5)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(5)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    [global::System.Runtime.InteropServices.DispId(6)]
    public virtual extern string Hash { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(6)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(6)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    /// <summary>
    /// Here Image has both get and set, but the IAQWAObjectCommonHelper.Image declaration further
    /// down has only a getter. Code that holds the object as the helper interface can therefore
    /// read Image but cannot assign it.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(13)]
    public virtual extern string Image { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(13)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(13)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    /// <summary>
    /// SelectedImage is read-only through both the public member and the helper interface.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(14)]
    public virtual extern string SelectedImage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(14)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    /// <summary>
    /// ChildrenCount returns a signed 32-bit count taken from the COM object on each read. It is
    /// the only count member shown alongside the indexed get_Children accessor.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(15)]
    public virtual extern int ChildrenCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(15)]get; }
    /// <summary>
    /// The Visibility getter marks its return as BStr, while the setter parameter carries only In
    /// and no MarshalAs attribute, so the setter falls back to the runtime's default string
    /// marshaling for COM calls.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(2)]
    public virtual extern string Visibility { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(2)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(2)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// ButtonPress takes an integer dispatch identifier and an object marshaled as IDispatch.
    /// Whatever is passed as pDisp must be exposable to COM through IDispatch. If the runtime
    /// cannot supply that interface for the object, the call fails before it reaches the COM
    /// method.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(19)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void ButtonPress([global::System.Runtime.InteropServices.In()] int dispid, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
    /// <summary>
    /// UpdateType is read and written as the KAQWAUpdateType enumeration, which is passed as its
    /// underlying integer. The setter's In attribute means the value only travels into the COM
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(4)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(4)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(4)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// UptoDateState is read-only and typed as KAQWAIconState. It appears with the same DispId 20
    /// on the helper interface.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(20)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(20)]get; }
    [global::System.Runtime.InteropServices.DispId(21)]
    public virtual extern bool IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(21)]get; }
    [global::System.Runtime.InteropServices.DispId(22)]
    public virtual extern bool IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(22)]get; }
    /// <summary>
    /// get_Children is a method rather than an indexed property. Its return is marked
    /// UnmanagedType.Struct, which means a VARIANT, and the runtime turns that VARIANT into the
    /// matching managed object: a COM interface pointer becomes a wrapper, and a numeric or string
    /// VARIANT becomes a boxed value or a string. Callers must cast the result themselves. Any
    /// check on the range of i happens inside the COM object, and a failure comes back as an
    /// exception.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(17)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern object get_Children([global::System.Runtime.InteropServices.In()] int i);
    /// <summary>
    /// The table callbacks from DispId 101 to 112 all take a sender and an argument object, each
    /// marshaled as a raw IUnknown pointer rather than IDispatch. Managed code receives or passes
    /// them as plain objects, and any typed access needs a cast to a COM interface.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(101)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnAfterTableEdit([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    /// <summary>
    /// OnBeforeTablePaste (110) and OnAfterTablePaste (107) are separate calls. This wrapper does
    /// not check whether the before call happened prior to the after call, so any pairing depends
    /// on whoever invokes them.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(110)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnBeforeTablePaste([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    [global::System.Runtime.InteropServices.DispId(107)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnAfterTablePaste([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    /// <summary>
    /// OnTableGotFocus (108) and OnTableLostFocus (109) share the same two IUnknown parameters as
    /// the edit and paste callbacks and return nothing, so any result must come back through side
    /// effects on the COM object or its arguments.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(108)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnTableGotFocus([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    [global::System.Runtime.InteropServices.DispId(109)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnTableLostFocus([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    /// <summary>
    /// OnBeforeTableDelete (111) and OnAfterTableDelete (112) follow the same before and after
    /// pattern as paste. No return value is declared, so the before call cannot report a veto
    /// through its signature.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(111)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnBeforeTableDelete([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    [global::System.Runtime.InteropServices.DispId(112)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void OnAfterTableDelete([global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSender, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pArgs);
    /// <summary>
    /// SetupTable and CloseTable take no arguments and return nothing, so any table they act on is
    /// state held inside the COM object. Nothing on the managed side tracks whether the table is
    /// open, and calling them out of order reaches the COM object unchecked.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(102)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void SetupTable();
    [global::System.Runtime.InteropServices.DispId(103)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void CloseTable();
    /// <summary>
    /// InitType is read-only and typed as the KAQWAInit enumeration, carried as its underlying
    /// integer.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(105)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAInit InitType { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(105)]get; }
    /// <summary>
    /// ImportCSVFileName is a read-write BSTR string. Setting it only stores the value on the COM
    /// object through this call, and nothing in this wrapper opens or checks the file.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(113)]
    public virtual extern string ImportCSVFileName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(113)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(113)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    /// <summary>
    /// ImportCSVLengthUnit, ImportCSVRotationUnit and ImportCSVForceUnit are read-write
    /// enumerations, each with its own dispatch identifier: 114, 117 and 115. The identifiers are
    /// not in declaration order, so when adding members, take the numbers from the COM type rather
    /// than from their position here.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(114)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWALengthUnit ImportCSVLengthUnit { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(114)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(114)][param: global::System.Runtime.InteropServices.In()]set; }
    [global::System.Runtime.InteropServices.DispId(117)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWARotationUnit ImportCSVRotationUnit { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(117)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(117)][param: global::System.Runtime.InteropServices.In()]set; }
    [global::System.Runtime.InteropServices.DispId(115)]
    public virtual extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAForceUnit ImportCSVForceUnit { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(115)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(115)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// IsImported is a read-write boolean, marshaled as a VARIANT_BOOL like the other booleans in
    /// this class.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(116)]
    public virtual extern bool IsImported { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(116)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(116)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// StateCheck takes no arguments and returns nothing, so its outcome can only be seen through
    /// later reads of state members such as UptoDateState. That link is a matter for the COM
    /// object, not for this wrapper.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(106)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void StateCheck();
    /// <summary>
    /// From here on, the members implement IAQWAObjectCommonHelper explicitly. A call made through
    /// a helper-interface reference binds to these declarations rather than to the public members
    /// above. Each one repeats the DispId of its public counterpart, so ID keeps 11 and Class keeps
    /// 12, which keeps the two views consistent for late-bound callers.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(11)]
    extern uint global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(11)]get; }
    [global::System.Runtime.InteropServices.DispId(12)]
    extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAClassID global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Class { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(12)]get; }
    /// <summary>
    /// The helper-interface Name has both a getter and a setter with the same BSTR marshaling and
    /// DispId 1 as the public Name.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(1)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(1)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    [global::System.Runtime.InteropServices.DispId(24)]
    extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsPropagated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(24)]get; }
    [global::System.Runtime.InteropServices.DispId(25)]
    extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsLinked { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(25)]get; }
    [global::System.Runtime.InteropServices.DispId(23)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.LinkedItemName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(23)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    [global::System.Runtime.InteropServices.DispId(5)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.NameSuffix { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(5)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(5)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    [global::System.Runtime.InteropServices.DispId(6)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Hash { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(6)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(6)][param: global::System.Runtime.InteropServices.In()][param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]set; }
    /// <summary>
    /// Only a getter is declared for Image on the helper interface, unlike the public Image, which
    /// also has a setter.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(13)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Image { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(13)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    [global::System.Runtime.InteropServices.DispId(14)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.SelectedImage { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(14)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; }
    [global::System.Runtime.InteropServices.DispId(15)]
    extern int global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ChildrenCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(15)]get; }
    /// <summary>
    /// The helper-interface Visibility repeats the public declaration, including the setter
    /// parameter that has In but no explicit BStr marshaling.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(2)]
    extern string global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.Visibility { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(2)][return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(2)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// The explicit ButtonPress keeps DispId 19 and the IDispatch marshaling of pDisp, so it
    /// behaves the same whether it is reached through the class or through the helper interface.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(19)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    extern void global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.ButtonPress([global::System.Runtime.InteropServices.In()] int dispid, [global::System.Runtime.InteropServices.In()][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp);
    /// <summary>
    /// The explicit UpdateType keeps DispId 4 with both get and set, matching the public
    /// declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(4)]
    extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UpdateType { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(4)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(4)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// ShowIfBetaOnly is a public read-write boolean with no DispId attribute and no explicit
    /// helper-interface counterpart, so it is reached only through the class or through whichever
    /// interface declares it.
    /// </summary>
    public virtual extern bool ShowIfBetaOnly { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: global::System.Runtime.InteropServices.In()]set; }
    /// <summary>
    /// The explicit UptoDateState, IsAnalysisSpecific and IsHiddenFromTree keep DispIds 20, 21 and
    /// 22 and are read-only, as their public versions are.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(20)]
    extern global::Melmedex.Common.Interop.AQWAObjects.KAQWAIconState global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.UptoDateState { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(20)]get; }
    [global::System.Runtime.InteropServices.DispId(21)]
    extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsAnalysisSpecific { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(21)]get; }
    [global::System.Runtime.InteropServices.DispId(22)]
    extern bool global::Melmedex.Common.Interop.AQWAObjects.IAQWAObjectCommonHelper.IsHiddenFromTree { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][global::System.Runtime.InteropServices.DispId(22)]get; }
    /// <summary>
    /// ParentID is a public read-only unsigned value with no DispId attribute and no explicit
    /// helper-interface copy. Like ID, it is fetched from the COM object on every read and is never
    /// cached here.
    /// </summary>
    public virtual extern uint ParentID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
  }
}
