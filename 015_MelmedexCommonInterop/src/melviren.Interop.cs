/*
 * Declares two COM interfaces through which managed code drives an add-in object and its pane
 * manager via runtime callable wrappers; no implementation lives here. Both are dual, so a call
 * can go through the vtable, where slot order follows declaration order, or through IDispatch,
 * where the DispId picks the member. Several getters return further IDispatch objects typed as
 * object. The methods pass file names, commands, titles and flags as BSTRs, VARIANTs, ints and
 * bools. Casting a COM object to either interface succeeds only if that object answers
 * QueryInterface for the interface's GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop
{
	namespace melvirenBMAddIn
	{
#pragma warning disable CA1040

		/// <summary>
		/// The Guid is the IID the runtime queries on a cast, so it must match the object's
		/// interface exactly. Because the interface is dual, members must keep this order and these
		/// DispIds, or early-bound and late-bound callers reach the wrong member.
		/// </summary>
		[ComImport]
		[Guid("13FB0CFF-720E-4646-B7A6-C05E77FF47C2")]
		[InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IMelvirenBMAddIn
		{

			// Properties 


			[DispId(1)]
			object BMScript { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			/// <summary>
			/// The result is an object wrapping an IDispatch pointer. Callers cast it to a matching
			/// imported interface or use late binding; a cast to an interface the object lacks
			/// throws InvalidCastException.
			/// </summary>
			[DispId(2)]
			object BMPaneMgr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			/// <summary>
			/// DispIds jump from 2 to 104. They need not be contiguous, only unique within the
			/// interface, and methods below use 101 to 103.
			/// </summary>
			[DispId(104)]
			object BMModeler { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(105)]
			object ThkGraph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(105)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(106)]
			object AngGraph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(106)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(107)]
			object AuxGraph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(107)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(108)]
			object SectionShapeGraph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(108)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(109)]
			object SectionDataTab { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(109)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(110)]
			object StackingGraph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(110)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(111)]
			object AGApplet { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(111)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			[DispId(112)]
			object WBAddinManager { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(112)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

			/// <summary>
			/// With no MarshalAs, a bool in a COM interface marshals as VARIANT_BOOL, where true is
			/// -1 and false is 0.
			/// </summary>
			[DispId(131)]
			bool ReadMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(131)] get; }

			[DispId(132)]
			bool BetaMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(132)] get; }

			/// <summary>
			/// Late-bound callers address this getter by the number 1003, so it cannot be
			/// renumbered to sit beside the other properties.
			/// </summary>
			[DispId(1003)]
			bool LicenseAvailable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1003)] get; }

			// Properties

			[DispId(203)]
			string PagePath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(203)] [return: MarshalAs(UnmanagedType.BStr)] get; }

			/// <summary>
			/// The int crosses unchanged, with no conversion or range check on the managed side.
			/// </summary>
			[DispId(204)]
			int BladeCompSelLVLayerID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(204)] get; }

			[DispId(205)]
			int GraphMenuID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(205)] get; }

			/// <summary>
			/// This is the only read-write property here. Setter and getter share DispId 206, and
			/// the setter is declared first, which places its vtable slot ahead of the getter's;
			/// swapping the accessors would shift both slots.
			/// </summary>
			[DispId(206)]
			string WBTempDirectory { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(206)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(206)] [return: MarshalAs(UnmanagedType.BStr)] get; }

			[DispId(207)]
			bool ComparisonOnOff { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(207)] get; }

			[DispId(208)]
			int VisEnabledClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(208)] get; }
			// METHODS


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(101)]
			void FireImport([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			/// <summary>
			/// The file name goes in as a BSTR, and the result comes back as an IDispatch-backed
			/// object. A null interface pointer arrives as null.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(102)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			object CreateImportBGD([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(103)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			object CreateComponentByBGD([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			/// <summary>
			/// The pane ID is a plain int; nothing in this declaration restricts which values are
			/// accepted.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(120)]
			bool IsPaneVisiable([In] int nPaneID);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(150)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			object CreateComponentByNDF([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			/// <summary>
			/// Despite the get prefix, the file name only travels in and nothing is returned.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(201)]
			void getBGDFileName([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(202)]
			void EnableBGDIcon([In] bool Enable);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(209)]
			void SetBGDIconSatus([In] bool Enabled);

			/// <summary>
			/// As with getBGDFileName, the string is input only and the call returns nothing.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(210)]
			void getNDFFileName([In, MarshalAs(UnmanagedType.BStr)] string fileName);

			/// <summary>
			/// All three reference parameters go by ref: the command name as a BSTR, pVarPara as a
			/// VARIANT holding whatever the caller boxed, and pVarRst as an in/out VARIANT that
			/// holds the result after the call. Because pVarRst is [In, Out], its value before the
			/// call is also sent. nVarParaCount crosses as a plain int, and nothing here ties it to
			/// the contents of pVarPara, so the caller must supply a count that fits what it
			/// packed.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(300)]
			void CallCommand(
				[In, MarshalAs(UnmanagedType.BStr)] ref string pCommandName,
				[In] int nVarParaCount,
				[In, MarshalAs(UnmanagedType.Struct)] ref object pVarPara,
				[In, Out, MarshalAs(UnmanagedType.Struct)] ref object pVarRst);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(301)]
			void HandleTreeRightClick([In] int nEventID);

			/// <summary>
			/// Both the ID and the result are BSTRs. The marshaler builds a managed string from the
			/// returned BSTR and then frees the native one.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(400)]
			[return: MarshalAs(UnmanagedType.BStr)]
			string GetBMString([In, MarshalAs(UnmanagedType.BStr)] string StringID);

			/// <summary>
			/// The object allocates the out BSTR; the marshaler converts it to a managed string and
			/// frees the native copy, so the caller has nothing to release.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(501)]
			void DataImport([MarshalAs(UnmanagedType.BStr)] out string fileName);

			/// <summary>
			/// The out IUnknown comes back wrapped as object. Cast it to the interface needed; use
			/// Marshal.ReleaseComObject if the reference must be dropped before garbage collection.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(502)]
			void DataSaveStream([MarshalAs(UnmanagedType.IUnknown)] out object pSaveStream);

			/// <summary>
			/// Same out-IUnknown pattern as DataSaveStream.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(503)]
			void DataLoadStream([MarshalAs(UnmanagedType.IUnknown)] out object pLoadStream);

			/// <summary>
			/// Same out-IUnknown pattern: the pointer returns wrapped as object and must be cast
			/// before use.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(504)]
			void TrackedEdgePlane([MarshalAs(UnmanagedType.IUnknown)] out object pPlane);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(505)]
			void NDFLoad([MarshalAs(UnmanagedType.BStr)] out string fileName);

			/// <summary>
			/// Setting and getting are separate methods rather than a property, each with its own
			/// DispId (506 and 507), and the value is a plain int.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(506)]
			void SetNDFLiveLink([In] int v);

			/// <summary>
			/// [Out] restates what the out keyword already implies.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(507)]
			void GetNDFLiveLink([Out] out int v);

			/// <summary>
			/// Pairs with GetNDFImport under DispIds 508 and 509, in the same shape as the
			/// live-link pair above.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(508)]
			void SetNDFImport([In] int v);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(509)]
			void GetNDFImport([Out] out int v);

			// GRAPH SET TITLE
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(600)]
			void SetAngTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			/// <summary>
			/// Each title setter takes one BSTR. No member here uses DispId 602, so the IDs do not
			/// follow slot order one for one.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(601)]
			void SetThkTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(603)]
			void SetAuxTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(604)]
			void SetSectionDefGraphTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(605)]
			void SetSectionDefTextTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(606)]
			void SetStackingTitle([In, MarshalAs(UnmanagedType.BStr)] string TitleName);

			/// <summary>
			/// This call passes and returns nothing. Any failure HRESULT from the object surfaces
			/// in managed code as a COMException, as it does for every method here.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(610)]
			void ResetLayout();

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(611)]
			void EnableCreateSnapshotButton([In] bool vb);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(612)]
			void SnapshotCurrentDesign();

			/// <summary>
			/// The bool travels as VARIANT_BOOL, like the other bool parameters in this interface.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(613)]
			void SetSnapshotButton([In] bool vbData);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(614)]
			void CADImportCreationClick();
		}

		/// <summary>
		/// This interface has a separate IID from IMelvirenBMAddIn, and its DispIds are
		/// independent, so 110 and 101 here name different members than the same numbers on the
		/// add-in interface.
		/// </summary>
		[ComImport]
		[Guid("AAA5E2A6-48CD-444E-94D4-2BE22DD9D10D")]
		[InterfaceType(ComInterfaceType.InterfaceIsDual)]
		public interface IMelvirenPaneMgr
		{
			// Props
			[DispId(110)]
			IntPtr GraphMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(110)] get; }
			// Methods
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(101)]
			void SetInitState();

			/// <summary>
			/// Like the other Set...State calls, this passes no arguments and returns nothing; an
			/// error HRESULT becomes a COMException.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(102)]
			void SetCamDefState();

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(103)]
			void SetSectionDefState();

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(104)]
			void SetCADImportState();

			// Properties
			[DispId(201)]
			bool AngPaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(201)] get; }

			/// <summary>
			/// Read-only bool getters numbered 201 to 206, each returned as VARIANT_BOOL.
			/// </summary>
			[DispId(202)]
			bool ThkPaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(202)] get; }

			[DispId(203)]
			bool SectionShapePaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(203)] get; }

			[DispId(204)]
			bool SectionTextPaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(204)] get; }

			[DispId(205)]
			bool AuxPaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(205)] get; }

			[DispId(206)]
			bool StackingPaneState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(206)] get; }

			/// <summary>
			/// This property is write-only, with no getter, so its current value cannot be read
			/// back through this interface. [param: In] applies to the setter's value parameter.
			/// </summary>
			[DispId(207)]
			bool EnableCamDefState { [param: In] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(207)] set; }

		}
#pragma warning restore CA1040
	}
}
