/*
 * Declares a creatable COM class wrapper. Every member is an extern InternalCall, and the runtime
 * supplies its body by forwarding the call to the underlying COM object through IBMObjects.
 * Arguments cross as BSTR strings, IUnknown or IDispatch pointers, VARIANTs, 32-bit integers and
 * VARIANT_BOOL booleans. Results come back as the native [out, retval] value. No member has
 * PreserveSig, so a failing HRESULT from any of them is thrown as an exception rather than
 * returned. The DispIds, grouped in numeric ranges, let late-bound callers reach each member by
 * number, so they must match the COM object's type information.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
  /// <summary>
  /// The Guid is the CLSID. With ComImport and FCanCreate, new _BMObjectsClass() asks COM to create
  /// the object. ClassInterfaceType.None generates no class interface, which leaves IBMObjects as
  /// the interface that callers reach.
  /// </summary>
  [Guid("3B9CD143-ADE1-4E2B-9B0E-435780797651")]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _BMObjectsClass : IBMObjects
  {
    /// <summary>
    /// All three arguments go as bare IUnknown pointers, so the callee gets no IDispatch and must
    /// query for any other interface itself. A managed object passed here is exposed through a COM
    /// callable wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    public virtual extern void loadInterfaces([In] [MarshalAs(UnmanagedType.IUnknown)] object pAddIn, [In] [MarshalAs(UnmanagedType.IUnknown)] object pGUIModeler, [In] [MarshalAs(UnmanagedType.IUnknown)] object pAGObject);

    /// <summary>
    /// Like ClearInsideData, PreUnload and SetDMShutDownRunning below, this takes and returns
    /// nothing, so its only visible outcome is success or a thrown exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    public virtual extern void FinishInitial();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    public virtual extern void ClearInsideData();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    public virtual extern void PreUnload();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    public virtual extern void SetDMShutDownRunning();

    /// <summary>
    /// The label goes as a BSTR. The IDispatch result arrives as an object wrapping the COM
    /// pointer, or as null when the native side returns a null pointer; members are reached through
    /// dynamic or IDispatch calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(200)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetFeaClientFromLabel([In] [MarshalAs(UnmanagedType.BStr)] string label);

    /// <summary>
    /// Returns the same IDispatch-as-object form as GetFeaClientFromLabel, here keyed by a host
    /// object instead of a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(201)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetFeaClientFromHost([In] [MarshalAs(UnmanagedType.IDispatch)] object piFeaHost);

    /// <summary>
    /// Read-only: there is only a getter, and it carries the same DispId as the property, as a
    /// propget does.
    /// </summary>
    [DispId(202)]
    public virtual extern object Preference { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(202)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(300)]
    public virtual extern object StringTable { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(300)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// StringID goes in and the text comes back as BSTRs converted to and from managed strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(301)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetBMString([In] [MarshalAs(UnmanagedType.BStr)] string StringID);

    /// <summary>
    /// Returns the native LONG retval for key; which keys are valid is decided by the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(302)]
    public virtual extern int constant([In] [MarshalAs(UnmanagedType.BStr)] string key);

    /// <summary>
    /// The bool result crosses as a VARIANT_BOOL, in which true is -1 and false is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(303)]
    public virtual extern bool IsBMFeaClient([In] [MarshalAs(UnmanagedType.IDispatch)] object pClientFea);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(304)]
    public virtual extern void HighlightSelectedLayer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(305)]
    public virtual extern void HighlightLayerAtSk([In] int nSelLayerID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(306)]
    public virtual extern void RemoveAll2DSelection();

    /// <summary>
    /// SelectTGExportLayerAtDetails and SelectCADImportLayerAtDetails take fClient and a layer ID,
    /// while their UnSelect counterparts take only fClient.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(307)]
    public virtual extern void SelectTGExportLayerAtDetails([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient, [In] int nSelLayerID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(308)]
    public virtual extern void UnSelectTGExportLayerAtDetails([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    /// <summary>
    /// The surface select and unselect calls take only fClient, an IDispatch pointer, with no layer
    /// ID.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(309)]
    public virtual extern void SelectTGExportSurfaces([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(310)]
    public virtual extern void UnSelectTGExportSurfaces([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(311)]
    public virtual extern void SelectCADImportSurfaces([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(312)]
    public virtual extern void UnSelectCADImportSurfaces([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(313)]
    public virtual extern void SelectCADImportLayerAtDetails([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient, [In] int nSelLayerID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(314)]
    public virtual extern void UnSelectCADImportLayerAtDetails([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient);

    /// <summary>
    /// WriteScriptFrmCADImport, WriteNDFFrmCADImport and WriteNDFFrmFlowpath return nothing, so a
    /// failure shows up only as an exception raised from the HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(315)]
    public virtual extern void WriteScriptFrmCADImport([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(316)]
    public virtual extern void WriteNDFFrmCADImport([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(317)]
    public virtual extern void BladeRulingLineDisplay();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(318)]
    public virtual extern void WriteNDFFrmFlowpath([In] [MarshalAs(UnmanagedType.BStr)] string strFilePath);

    /// <summary>
    /// GetKernelNum returns an int. FlowPath, NumFeaManaged and GetDMFeature each take an
    /// nKernelID, and GetDMFeature also takes an nFeaPos; the COM object sets the valid ranges of
    /// both.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(400)]
    public virtual extern int GetKernelNum();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(401)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object FlowPath([In] int nKernelID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(402)]
    public virtual extern int NumFeaManaged([In] int nKernelID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(403)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object GetDMFeature([In] int nKernelID, [In] int nFeaPos);

    /// <summary>
    /// ActiveSectionDef and ActiveCmbThkDef are getter-only IDispatch properties.
    /// </summary>
    [DispId(404)]
    public virtual extern object ActiveSectionDef { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(404)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(405)]
    public virtual extern object ActiveCmbThkDef { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(405)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// The result is a VARIANT converted to object, so its managed type follows the VARIANT type at
    /// run time, such as int for VT_I4 or a COM wrapper for VT_DISPATCH. EventType crosses as its
    /// integer value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(500)]
    [return: MarshalAs(UnmanagedType.Struct)]
    public virtual extern object EventHandler([In] melvirenBMTypes.melvirenBMEventHandlerType EventType);

    /// <summary>
    /// Both selection calls pass an IDispatch client and a BSTR name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(501)]
    public virtual extern void FeatureSelected([In] [MarshalAs(UnmanagedType.IDispatch)] object fClient, [In] [MarshalAs(UnmanagedType.BStr)] string strParentName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(502)]
    public virtual extern void SubFeatureSelected([In] [MarshalAs(UnmanagedType.IDispatch)] object fClientParent, [In] [MarshalAs(UnmanagedType.BStr)] string strDefName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(503)]
    public virtual extern void PresetTButton();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(504)]
    public virtual extern void SetFeaSelFilter([In] [MarshalAs(UnmanagedType.BStr)] string strKey);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(505)]
    public virtual extern void SetFeaTButtonCheck([In] [MarshalAs(UnmanagedType.BStr)] string strKey);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(506)]
    public virtual extern void ResetLayout();

    /// <summary>
    /// In FeatureSuppress and FeatureUnSuppress, bIsAll crosses as a VARIANT_BOOL alongside the
    /// IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(507)]
    public virtual extern void FeatureSuppress([In] [MarshalAs(UnmanagedType.IDispatch)] object IDisp, [In] bool bIsAll);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(508)]
    public virtual extern void FeatureUnSuppress([In] [MarshalAs(UnmanagedType.IDispatch)] object IDisp, [In] bool bIsAll);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(509)]
    public virtual extern void FeatureEditSelection([In] [MarshalAs(UnmanagedType.IDispatch)] object IDisp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(510)]
    public virtual extern void CleanSelectedFeaDisplay();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(511)]
    public virtual extern void DoSuppression([In] int nCode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(512)]
    public virtual extern void AddFeatureToSelection([In] [MarshalAs(UnmanagedType.IDispatch)] object IDisp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(513)]
    public virtual extern void deleteFeatures();

    /// <summary>
    /// ComponentSize is a getter-only int. get_Component is an ordinary method under DispId 602,
    /// not its accessor, and takes an int nPos whose valid values come from the COM object.
    /// </summary>
    [DispId(601)]
    public virtual extern int ComponentSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(601)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(602)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object get_Component([In] int nPos);

    /// <summary>
    /// v has no In attribute, but a by-value bool is input-only anyway and crosses as a
    /// VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(603)]
    public virtual extern void SuppressAllFluidBodies(bool v);

    /// <summary>
    /// Both arguments are 32-bit integers passed by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(604)]
    public virtual extern void SetDMAutoCon([In] int nAutoCon, [In] int nDynamicCon);

    /// <summary>
    /// Returns an IDispatch as an object; the wrapper holds a COM reference until it is released or
    /// collected.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(610)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object CreateNDFWriter();

    /// <summary>
    /// A getter-only property whose BSTR value becomes a managed string.
    /// </summary>
    [DispId(620)]
    public virtual extern string TgCadInit { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(620)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// Returns the native int retval; its meaning is decided by the COM object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(621)]
    public virtual extern int WritePSTransferFile([In] [MarshalAs(UnmanagedType.BStr)] string pFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(622)]
    public virtual extern void RecreateTGInitByFlush();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(631)]
    public virtual extern void LoadTGProfileData();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(700)]
    public virtual extern void UpdateBEFeatureVersion();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(701)]
    public virtual extern void SetBEFeatureVersion([In] int nVersionAsked);

    /// <summary>
    /// Each argument is boxed into a VARIANT, so a COM wrapper goes as VT_UNKNOWN or VT_DISPATCH,
    /// and the comparison is made on the COM side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10001)]
    public virtual extern bool IsSameCOMObj([In] [MarshalAs(UnmanagedType.Struct)] object Var1, [In] [MarshalAs(UnmanagedType.Struct)] object Var2);

    /// <summary>
    /// The getter and setter share DispId 2106, as a propget and propput pair does; the value
    /// crosses as a VARIANT_BOOL.
    /// </summary>
    [DispId(2106)]
    public virtual extern bool StandaloneInterop { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2106)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2106)] [param: In] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2319)]
    public virtual extern void UpdateUnitConInfoFrmDM();

    /// <summary>
    /// bEnabled crosses as a VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2320)]
    public virtual extern void EnableProfilePointMode([In] bool bEnabled);

    /// <summary>
    /// Takes nothing and returns a BSTR, converted to a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2321)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string FeatureStateInfo();
  }
}
