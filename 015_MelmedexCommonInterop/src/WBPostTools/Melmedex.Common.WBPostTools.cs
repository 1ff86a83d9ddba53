/*
 * Declares managed views of native types for a COM animation component: a struct laid out for
 * marshalling hit data, and a dual interface that the runtime binds by its GUID. ComImport means
 * the interface has no managed implementation, so calls go to a COM object that is cast to it.
 * Because the interface is dual, early-bound calls follow member declaration order, while
 * late-bound IDispatch callers use the DispId values, so both must stay as declared.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The struct gets the default sequential layout, so field order fixes the native layout. The
	/// pnt field is marshalled inline as exactly three doubles, not as a pointer.
	/// </summary>
	public struct HitSegmentInfo_ 
	{
		public Melmedex.Common.Interop.WBPostTools.MS_MOVEDRAWFLAG moveDrawFlag;
		
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
		public double[] pnt;
		
		public int elCombinedID;
		
		public int elType;
		
		public int partID;
		
		public int elID;
	}
	
	/// <summary>
	/// Interface IAnimateToolItf 
	/// </summary>
	[Guid("eb80e494-128e-4501-bbd4-f5d4d15ab56d")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnimateToolItf 
	{
		/// <summary>
		/// pPostAssyResult is marshalled as an IDispatch pointer, so the argument must be an object
		/// that exposes IDispatch.
		/// </summary>
		[DispId(1)]
		void SetResult([MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);
		
		[DispId(2)]
		double Delay
		{
			// Each accessor repeats its property's DispId so that get and set map to the same
			// dispatch id, and [param: In] marks the setter's value as input only.
			[DispId(2)]
			get;
			[param: In]
			[DispId(2)]
			set;
		}
		
		[DispId(3)]
		int NumberOfFrames
		{
			[DispId(3)]
			get;
			[param: In]
			[DispId(3)]
			set;
		}
		
		[DispId(4)]
		void Start();
		
		[DispId(5)]
		void Stop();
		
		[DispId(6)]
		void Next();
		
		[DispId(7)]
		void Previous();
		
		[DispId(8)]
		int FrameNumber
		{
			[DispId(8)]
			get;
			[param: In]
			[DispId(8)]
			set;
		}
		
		[DispId(9)]
		int ForwardBackwardMode
		{
			[DispId(9)]
			get;
			[param: In]
			[DispId(9)]
			set;
		}
		
		/// <summary>
		/// hwn is passed as a raw IntPtr, so the interop layer neither marshals it nor manages its
		/// lifetime.
		/// </summary>
		[DispId(10)]
		void SetGfxStream([MarshalAs(UnmanagedType.IUnknown)] object gfxStream, IntPtr hwn);
		
		[DispId(11)]
		void SaveToFile([MarshalAs(UnmanagedType.BStr)] string filename, int format);
		
		[DispId(12)]
		void RestoreFromFile([MarshalAs(UnmanagedType.BStr)] string filename);
		
		[DispId(13)]
		short AnimationStyle
		{
			[DispId(13)]
			get;
			[param: In]
			[DispId(13)]
			set;
		}
		
		[DispId(14)]
		int Animating
		{
			// Animating declares only a getter, so managed callers can read it but not assign it.
			[DispId(14)]
			get;
		}
		
		[DispId(15)]
		void Reset();
		
		[DispId(16)]
		void SetPostData([MarshalAs(UnmanagedType.IUnknown)] object pIPostData);
		
		[DispId(17)]
		double PlayLength
		{
			[DispId(17)]
			get;
			[param: In]
			[DispId(17)]
			set;
		}
		
		[DispId(18)]
		double FramesPerSec
		{
			[DispId(18)]
			get;
			[param: In]
			[DispId(18)]
			set;
		}
		
		/// <summary>
		/// Property AnimationPause 
		/// </summary>
		[DispId(19)]
		int AnimationPause
		{
			[DispId(19)]
			get;
			[param: In]
			[DispId(19)]
			set;
		}
		
		[DispId(20)]
		void resetNumberOfFrames();
		
		/// <summary>
		/// Property KeepTemporaryAnimationFrameImages 
		/// </summary>
		[DispId(21)]
		int KeepTemporaryAnimationFrameImages
		{
			// KeepTemporaryAnimationFrameImages has only a setter, so its current value cannot be
			// read back through this interface.
			[param: In]
			[DispId(21)]
			set;
		}
		
		/// <summary>
		/// Method SetExportStreamWidthHeight 
		/// </summary>
		[DispId(22)]
		void SetExportStreamWidthHeight([In] int width, [In] int height);
		
		/// <summary>
		/// Property NumberOfBMPFrames 
		/// </summary>
		[DispId(23)]
		int NumberOfBMPFrames
		{
			[DispId(23)]
			get;
		}
		
		/// <summary>
		/// Method SetTempAnimBMPFilesPath 
		/// </summary>
		[DispId(24)]
		void SetTempAnimBMPFilesPath([In] [MarshalAs(UnmanagedType.BStr)] string path);
		
		/// <summary>
		/// Method SetFrameExportType 
		/// </summary>
		[DispId(25)]
		void SetFrameExportType([In] int newVal);

		/// <summary>
		/// Method OnTerm 
		/// </summary>
		[DispId(26)]
		void OnTerm();

		/// <summary>
		/// Property DrawDuringCreation 
		/// </summary>
		[DispId(27)]
		int DrawDuringCreation
		{
			// Like KeepTemporaryAnimationFrameImages, DrawDuringCreation has only a setter and
			// cannot be read back.
			[param: In]
			[DispId(27)]
			set;
		}
	}
}
