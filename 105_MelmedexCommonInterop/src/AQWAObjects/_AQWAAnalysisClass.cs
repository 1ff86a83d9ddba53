/*
 * Wraps a COM analysis object so managed code can create it with new and call it like an ordinary
 * class. Every member is extern with InternalCall, so none has a managed body: the runtime
 * forwards each call to the COM object, marshalling strings as BSTRs and object handles as
 * IDispatch pointers. The class implements IAQWAAnalysis through its public virtual members and
 * IAQWAObjectCommonHelper through explicit implementations that reuse the same DispIds. The
 * analysis-specific members cover results management, the analysis directory and hydrodynamic
 * identifiers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

/// <summary>
/// The Guid serves as the CLSID used when this class is instantiated, FCanCreate marks it
/// creatable, and ClassInterfaceType.None stops the runtime from generating a class interface, so
/// only the two listed interfaces are exposed.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[Guid("9ae53807-b423-4cf2-8546-ba1d4a1c5517")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport]
public class _AQWAAnalysisClass : 
  IAQWAAnalysis,
  IAQWAObjectCommonHelper
{
  /// <summary>
  /// DispId values identify each member for late-bound IDispatch calls; changing one would send
  /// such calls to a different member of the COM object.
  /// </summary>
  [DispId(51)]
  public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

  [DispId(52)]
  public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

  /// <summary>
  /// The getter receives a BSTR that the marshaller converts to a string and frees; the setter
  /// allocates a BSTR from the managed string for the duration of the call.
  /// </summary>
  [DispId(1)]
  public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  /// <summary>
  /// A bool on a COM interface marshals by default as a VARIANT_BOOL, so the native side uses -1
  /// for true and 0 for false.
  /// </summary>
  [DispId(64)]
  public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

  [DispId(65)]
  public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

  [DispId(63)]
  public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

  [DispId(5)]
  public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(6)]
  public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(53)]
  public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(54)]
  public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

  [DispId(55)]
  public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

  [DispId(56)]
  public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

  /// <summary>
  /// pDisp crosses as an IDispatch pointer, so a managed object passed here is exposed to the COM
  /// object through its IDispatch interface; dispid is forwarded unchanged.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(59)]
  public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

  /// <summary>
  /// Enum-typed properties such as this one cross as their underlying integer values in both
  /// directions.
  /// </summary>
  [DispId(4)]
  public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

  [DispId(7)]
  public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

  [DispId(60)]
  public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

  [DispId(61)]
  public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

  [DispId(62)]
  public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

  [DispId(114)]
  public virtual extern string AnalysisDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(114)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  /// <summary>
  /// The result is marshalled as a VARIANT and unwrapped into whatever managed type it holds, so
  /// callers must cast or test the returned object.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(57)]
  [return: MarshalAs(UnmanagedType.Struct)]
  public virtual extern object get_Children([In] int i);

  [DispId(101)]
  public virtual extern KAQWAProgramName ProgramName { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [param: In] set; }

  /// <summary>
  /// Read and written as an IDispatch pointer; reading yields a runtime callable wrapper, so it is
  /// used through a cast or late binding.
  /// </summary>
  [DispId(102)]
  public virtual extern object ResultsMgr { [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(102)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

  [DispId(103)]
  public virtual extern uint ResultID { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [param: In] set; }

  [DispId(104)]
  public virtual extern object Result { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

  /// <summary>
  /// Takes a class identifier enum, passed as its integer value, and returns a uint.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(106)]
  public virtual extern uint get_ResultOfClass([In] KAQWAClassID Class);

  /// <summary>
  /// The signature is not marked PreserveSig, so a failure HRESULT from the COM object surfaces as
  /// a managed exception here and in every other member.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(105)]
  public virtual extern void CreateResultsManager();

  [DispId(107)]
  public virtual extern object AssociatedMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(107)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

  [DispId(108)]
  public virtual extern object AssociatedApp { [MethodImpl(MethodImplOptions.InternalCall), DispId(108)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

  /// <summary>
  /// forceMake is passed as a plain int flag, and the returned path arrives as a BSTR that is freed
  /// after conversion to a string.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(110)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetUserPath([In] int forceMake);

  [DispId(109)]
  public virtual extern KAQWAResultsStatus ResultsStatus { [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(109)] [param: In] set; }

  [DispId(111)]
  public virtual extern uint CurrentHydroID { [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(111)] [param: In] set; }

  [DispId(112)]
  public virtual extern KAQWAAnalysisType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(112)] [param: In] set; }

  [DispId(113)]
  public virtual extern string UpstreamHash { [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(113)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  /// <summary>
  /// Returns an IDispatch wrapper chosen by the given class identifier; a null pointer from the COM
  /// object comes back as null.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(115)]
  [return: MarshalAs(UnmanagedType.IDispatch)]
  public virtual extern object get_CurrentHydroObject([In] KAQWAClassID Class);

  /// <summary>
  /// Explicit IAQWAObjectCommonHelper implementations start here; they are reached only through a
  /// reference typed as that interface and carry the same DispIds as the matching public members.
  /// </summary>
  [DispId(51)]
  extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

  [DispId(52)]
  extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

  [DispId(1)]
  extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(64)]
  extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; }

  [DispId(65)]
  extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

  [DispId(63)]
  extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] [return: MarshalAs(UnmanagedType.BStr)] get; }

  [DispId(5)]
  extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  [DispId(6)]
  extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

  /// <summary>
  /// Through the helper interface Image is read-only, although the public Image property also has a
  /// setter.
  /// </summary>
  [DispId(53)]
  extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] [return: MarshalAs(UnmanagedType.BStr)] get; }

  [DispId(54)]
  extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.BStr)] get; }

  [DispId(55)]
  extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; }

  [DispId(56)]
  extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; }

  /// <summary>
  /// Carries no DispId attribute; the setter has no MarshalAs, so its string uses default COM
  /// string marshalling.
  /// </summary>
  public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

  /// <summary>
  /// Same dispid and IDispatch marshalling as the public ButtonPress; only the interface the call
  /// is made through differs.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(59)]
  extern void IAQWAObjectCommonHelper.ButtonPress(
    [In] int dispid,
    [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

  [DispId(4)]
  extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

  [DispId(7)]
  extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

  [DispId(60)]
  extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

  [DispId(61)]
  extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; }

  [DispId(62)]
  extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; }

  /// <summary>
  /// Read-only uint with no DispId attribute, declared public virtual rather than as an explicit
  /// helper implementation.
  /// </summary>
  public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
