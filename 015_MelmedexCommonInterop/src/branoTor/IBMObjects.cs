/*
 * Declares the managed view of a COM dual interface so that .NET code can call an unmanaged object
 * that implements it. No member has a managed body; each call is forwarded through the runtime's
 * COM interop to the object behind the reference. A caller gets an instance by casting a COM
 * object reference to this interface, and the runtime then binds by the interface GUID and by the
 * slot order of the declarations. Strings cross the boundary as BSTRs. Object arguments and
 * results cross as IUnknown pointers, IDispatch pointers or VARIANTs, as each MarshalAs attribute
 * states.
 */
namespace Melmedex.Common.Interop.branoTor
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Interface IBMObjects
	/// </summary>
	[ComImport]
	[Guid("0fd9de89-80e5-4325-ba7c-ee09bfcc4cc1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IBMObjects
	{
		/// <summary>
		/// Because the interface is dual, each member can be reached two ways: through its vtable
		/// slot, which is fixed by declaration order, and through IDispatch by its DispId.
		/// Inserting, removing or reordering members shifts the slot of every later member and
		/// breaks early-bound calls, so the order and the DispIds must stay matched to the
		/// unmanaged definition. The three arguments here go across as IUnknown pointers, not
		/// IDispatch.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void loadInterfaces([In, MarshalAs(UnmanagedType.IUnknown)] object pAddIn, [In, MarshalAs(UnmanagedType.IUnknown)] object pGUIModeler, [In, MarshalAs(UnmanagedType.IUnknown)] object pAGObject);
		/// <summary>
		/// No member here sets PreserveSig, so a failing HRESULT from the unmanaged side surfaces
		/// as a managed exception and never as a return value.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FinishInitial();
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearInsideData();
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PreUnload();
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDMShutDownRunning();
		/// <summary>
		/// The label goes across as a BSTR. The result comes back as an IDispatch pointer that the
		/// runtime wraps in a runtime callable wrapper, so it is used by late binding or by a cast
		/// to a matching interface.
		/// </summary>
		[DispId(200)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetFeaClientFromLabel([In, MarshalAs(UnmanagedType.BStr)] string label);
		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetFeaClientFromHost([In, MarshalAs(UnmanagedType.IDispatch)] object piFeaHost);
		/// <summary>
		/// Only a getter is declared, so assigning this property does not compile. The accessor
		/// repeats the property's DispId so that both ways of binding resolve to the same member.
		/// </summary>
		[DispId(202)]
		object Preference
		{
			[DispId(202)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(300)]
		object StringTable
		{
			[DispId(300)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(301)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetBMString([In, MarshalAs(UnmanagedType.BStr)] string StringID);
		[DispId(302)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int constant([In, MarshalAs(UnmanagedType.BStr)] string key);
		/// <summary>
		/// The bool result has no MarshalAs, so in a COM interface method it is marshaled as a
		/// VARIANT_BOOL, where true is -1 and false is 0.
		/// </summary>
		[DispId(303)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsBMFeaClient([In, MarshalAs(UnmanagedType.IDispatch)] object pClientFea);
		[DispId(304)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HighlightSelectedLayer();
		[DispId(305)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HighlightLayerAtSk([In] int nSelLayerID);
		[DispId(306)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAll2DSelection();
		[DispId(307)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectTGExportLayerAtDetails([In, MarshalAs(UnmanagedType.IDispatch)] object fClient, [In] int nSelLayerID);
		[DispId(308)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnSelectTGExportLayerAtDetails([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(309)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectTGExportSurfaces([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(310)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnSelectTGExportSurfaces([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(311)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectCADImportSurfaces([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(312)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnSelectCADImportSurfaces([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(313)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectCADImportLayerAtDetails([In, MarshalAs(UnmanagedType.IDispatch)] object fClient, [In] int nSelLayerID);
		[DispId(314)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UnSelectCADImportLayerAtDetails([In, MarshalAs(UnmanagedType.IDispatch)] object fClient);
		[DispId(315)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteScriptFrmCADImport([In, MarshalAs(UnmanagedType.BStr)] string fileName);
		[DispId(316)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteNDFFrmCADImport([In, MarshalAs(UnmanagedType.BStr)] string fileName);
		[DispId(317)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BladeRulingLineDisplay();
		[DispId(318)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteNDFFrmFlowpath([In, MarshalAs(UnmanagedType.BStr)] string strFilePath);
		/// <summary>
		/// GetKernelNum, FlowPath, NumFeaManaged and GetDMFeature all deal in an int kernel
		/// identifier, and GetDMFeature also takes a feature position. Nothing here fixes a range
		/// for either number; which values are valid is decided by the implementing object.
		/// </summary>
		[DispId(400)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetKernelNum();
		[DispId(401)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object FlowPath([In] int nKernelID);
		[DispId(402)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int NumFeaManaged([In] int nKernelID);
		[DispId(403)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDMFeature([In] int nKernelID, [In] int nFeaPos);
		[DispId(404)]
		object ActiveSectionDef
		{
			[DispId(404)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(405)]
		object ActiveCmbThkDef
		{
			[DispId(405)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		/// <summary>
		/// The enum argument is marshaled as its underlying integer. The result is a VARIANT
		/// (UnmanagedType.Struct), which arrives either as a boxed managed value or as a wrapped
		/// COM object, depending on the type the VARIANT holds.
		/// </summary>
		[DispId(500)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object EventHandler([In] Melmedex.Common.Interop.melvirenBMTypes.melvirenBMEventHandlerType EventType);
		[DispId(501)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FeatureSelected([In, MarshalAs(UnmanagedType.IDispatch)] object fClient, [In, MarshalAs(UnmanagedType.BStr)] string strParentName);
		[DispId(502)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SubFeatureSelected([In, MarshalAs(UnmanagedType.IDispatch)] object fClientParent, [In, MarshalAs(UnmanagedType.BStr)] string strDefName);
		[DispId(503)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PresetTButton();
		[DispId(504)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFeaSelFilter([In, MarshalAs(UnmanagedType.BStr)] string strKey);
		[DispId(505)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFeaTButtonCheck([In, MarshalAs(UnmanagedType.BStr)] string strKey);
		[DispId(506)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResetLayout();
		/// <summary>
		/// Like the other bool members, bIsAll goes across as a VARIANT_BOOL.
		/// </summary>
		[DispId(507)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FeatureSuppress([In, MarshalAs(UnmanagedType.IDispatch)] object IDisp, [In] bool bIsAll);
		[DispId(508)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FeatureUnSuppress([In, MarshalAs(UnmanagedType.IDispatch)] object IDisp, [In] bool bIsAll);
		[DispId(509)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FeatureEditSelection([In, MarshalAs(UnmanagedType.IDispatch)] object IDisp);
		[DispId(510)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CleanSelectedFeaDisplay();
		[DispId(511)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoSuppression([In] int nCode);
		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFeatureToSelection([In, MarshalAs(UnmanagedType.IDispatch)] object IDisp);
		[DispId(513)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void deleteFeatures();
		/// <summary>
		/// Only a getter is declared. get_Component, below, is an ordinary method that takes an int
		/// position, not an indexer, so callers invoke it by name.
		/// </summary>
		[DispId(601)]
		int ComponentSize
		{
			[DispId(601)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(602)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get_Component([In] int nPos);
		[DispId(603)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuppressAllFluidBodies(bool v);
		[DispId(604)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDMAutoCon([In] int nAutoCon, [In] int nDynamicCon);
		[DispId(610)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateNDFWriter();
		/// <summary>
		/// The string comes back as a BSTR, which the runtime copies into a managed string before
		/// freeing it.
		/// </summary>
		[DispId(620)]
		string TgCadInit
		{
			[DispId(620)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(621)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WritePSTransferFile([In, MarshalAs(UnmanagedType.BStr)] string pFilePath);
		[DispId(622)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RecreateTGInitByFlush();
		[DispId(631)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadTGProfileData();
		[DispId(700)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateBEFeatureVersion();
		[DispId(701)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetBEFeatureVersion([In] int nVersionAsked);
		/// <summary>
		/// Both arguments go across as VARIANTs, so a caller may pass any value the runtime can
		/// convert to one, including COM object references, and the comparison itself runs on the
		/// unmanaged side. The DispId 10001 breaks the ascending run of earlier ids, which is
		/// harmless because vtable order comes from declaration position, not from DispId.
		/// </summary>
		[DispId(10001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsSameCOMObj([In, MarshalAs(UnmanagedType.Struct)] object Var1, [In, MarshalAs(UnmanagedType.Struct)] object Var2);
		/// <summary>
		/// The getter and setter share one DispId, as a COM propget and propput pair. In the vtable
		/// the getter slot comes before the setter slot, following the order they are declared in.
		/// </summary>
		[DispId(2106)]
		bool StandaloneInterop
		{
			[DispId(2106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		[DispId(2319)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateUnitConInfoFrmDM();
		[DispId(2320)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableProfilePointMode([In] bool bEnabled);
		/// <summary>
		/// If the unmanaged side returns a null BSTR, managed code receives null rather than an
		/// empty string.
		/// </summary>
		[DispId(2321)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FeatureStateInfo();
	}
}
