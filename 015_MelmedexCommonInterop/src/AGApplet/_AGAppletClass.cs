namespace Melmedex.Common.Interop.AGApplet
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	
	/// <summary>
	///Wrapper class for the COM CoClass _AGAppletClass
	///Managed COM object wrapper class for the CoClass '_AGAppletClass' which is the implementation of the interfaces IWBApplet,IWBApplet2,IAGApplet
	///</summary>
	[ComImport()]
	[Guid("7b1888d0-ae39-4219-af82-48ec1e814cc8")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AGAppletClass :  IAGApplet, MelmedexWB.IWBApplet2, MelmedexWB.IWBApplet
	{
		/// <summary>
		///Managed wrapper for COM member OnInitialize
		///Method OnInitialize 
		///</summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern  void OnInitialize([In(), MarshalAs(UnmanagedType.IDispatch)]  object pWB, [In(), MarshalAs(UnmanagedType.BStr)]  string bsRegPath, [In(), MarshalAs(UnmanagedType.BStr)]  string bsLoadFile, [In()]  int bHideUI, [In(), MarshalAs(UnmanagedType.Interface)]  MelmedexWB.IWBAppletFrame pFrame);
		
		/// <summary>
		///Managed wrapper for COM member OnTerminate
		///Method OnTerminate 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern  void OnTerminate();
		
		/// <summary>
		///Managed wrapper for COM member OnActivate
		///Method OnActivate 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern  void OnActivate();
		
		/// <summary>
		///Managed wrapper for COM member OnDeactivate
		///Method OnDeactivate 
		///</summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern  void OnDeactivate();
		
		/// <summary>
		///Managed wrapper for COM property App
		///Property for applet to return the application
		///</summary>
		[DispId(5)]
		public virtual extern object App
		{
			// Returned as IDispatch, so callers get a late-bound object and need a cast or dynamic
			// dispatch to reach its members.
			[DispId(5)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM member CanTerminate
		///Methods for complete termination control
		///</summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern  void CanTerminate([In()] [Out()]  ref bool bCanShutdown);
		
		/// <summary>
		///Managed wrapper for COM property WBProjectSystemInterop
		///Property to provide the implementation of the Project system related interop
		///</summary>
		[DispId(7)]
		public virtual extern MelmedexWB.IWBProjectSystemInterop WBProjectSystemInterop
		{
			// The IDispatch return marshalling used elsewhere does not apply here; this getter
			// hands back the typed interface pointer, so the COM side must supply an object that
			// implements IWBProjectSystemInterop.
			[DispId(7)]
			[return : MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property AppletRegistrationId
		///Registration ID of the applet
		///</summary>
		[DispId(8)]
		public virtual extern string AppletRegistrationId
		{
			// The string is marshalled from a BSTR.
			[DispId(8)]
			[return : MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM member OnPreInitialize
		///Method OnPreInitialize 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern  void OnPreInitialize([In(), MarshalAs(UnmanagedType.IDispatch)]  object pWB, [In(), MarshalAs(UnmanagedType.BStr)]  string bsRegPath);
		
		/// <summary>
		///Managed wrapper for COM property GUIModeler
		///Property to return the GUI modeler object
		///</summary>
		[DispId(10)]
		public virtual extern object GUIModeler
		{
			// Same IDispatch late-bound return as App.
			[DispId(10)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property Modeler
		///Property to return the modeler object
		///</summary>
		[DispId(11)]
		public virtual extern object Modeler
		{
			[DispId(11)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property FeatureMgr
		///Property to return the feature manager
		///</summary>
		[DispId(12)]
		public virtual extern object FeatureMgr
		{
			[DispId(12)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property AgmService
		///Property to return the model manager service
		///</summary>
		[DispId(13)]
		public virtual extern object AgmService
		{
			[DispId(13)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property AgmEvents
		///Property to get the model manager event system
		///</summary>
		[DispId(14)]
		public virtual extern object AgmEvents
		{
			[DispId(14)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property AllowTermination
		///Property to switch on or off the ability to terminate
		///</summary>
		[DispId(15)]
		public virtual extern bool AllowTermination
		{
			// Write-only: no getter is declared, so the current setting cannot be read back
			// through this wrapper and callers must keep their own copy if they need it.
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		
		/// <summary>
		///Managed wrapper for COM property PreferenceManager
		///Preference manager
		///</summary>
		[DispId(16)]
		public virtual extern object PreferenceManager
		{
			[DispId(16)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property Script
		///Get or set the main script object
		///</summary>
		[DispId(17)]
		public virtual extern object Script
		{
			[DispId(17)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The setter takes any object but marshals it as IDispatch, so the value passed must
			// be a COM-visible object exposing IDispatch.
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		///Managed wrapper for COM property BatchMgr
		///Batch manager
		///</summary>
		[DispId(18)]
		public virtual extern object BatchMgr
		{
			[DispId(18)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		///Managed wrapper for COM property CanExit
		///Property to switch on or off the ability to abort
		///</summary>
		[DispId(19)]
		public virtual extern bool CanExit
		{
			// Write-only like AllowTermination; only a set accessor exists for this DispId.
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}

		/// <summary>
		/// The explicit implementations below reuse the same DispIds as the public members, so a
		/// call made through IWBApplet or IWBApplet2 dispatches to the same COM member as the
		/// public call; changing an id on one side only would send interface calls to a different
		/// member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		extern void MelmedexWB.IWBApplet.OnInitialize([In(), MarshalAs(UnmanagedType.IDispatch)]  object pWB, [In(), MarshalAs(UnmanagedType.BStr)]  string bsRegPath, [In(), MarshalAs(UnmanagedType.BStr)]  string bsLoadFile, [In()]  int bHideUI, [In(), MarshalAs(UnmanagedType.Interface)]  MelmedexWB.IWBAppletFrame pFrame);

		/// <summary>
		/// Same DispId as the public OnTerminate.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void MelmedexWB.IWBApplet.OnTerminate();

		/// <summary>
		/// Same DispId as the public OnActivate.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void MelmedexWB.IWBApplet.OnActivate();

		/// <summary>
		/// Same DispId as the public OnDeactivate.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void MelmedexWB.IWBApplet.OnDeactivate();

		/// <summary>
		/// Mirrors the public App getter with the same DispId and IDispatch marshalling so both
		/// paths reach the same COM property.
		/// </summary>
		[DispId(5)]
		extern object MelmedexWB.IWBApplet.App
		{
			[DispId(5)]
			[return : MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The flag is passed by reference in both directions, so the applet can read the caller's
		/// value and overwrite it to report whether shutdown may proceed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		extern void MelmedexWB.IWBApplet.CanTerminate([In()] [Out()]  ref bool bCanShutdown);

		/// <summary>
		/// WBProjectSystemInterop, AppletRegistrationId and OnPreInitialize belong to IWBApplet2;
		/// the members above this one belong to IWBApplet.
		/// </summary>
		[DispId(7)]
		extern MelmedexWB.IWBProjectSystemInterop MelmedexWB.IWBApplet2.WBProjectSystemInterop
		{
			[return : MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		extern string MelmedexWB.IWBApplet2.AppletRegistrationId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return : MarshalAs(UnmanagedType.BStr)]
			[DispId(8)]
			get;
		}

		/// <summary>
		/// Carries only the workbench and registry path; the load file, hidden UI flag and frame
		/// are supplied later through OnInitialize.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void MelmedexWB.IWBApplet2.OnPreInitialize([In(), MarshalAs(UnmanagedType.IDispatch)]  object pWB, [In(), MarshalAs(UnmanagedType.BStr)]  string bsRegPath);
	}
}
