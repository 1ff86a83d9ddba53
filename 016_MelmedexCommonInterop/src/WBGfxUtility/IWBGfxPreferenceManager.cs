/*
 * Declares a COM interface that receives its collaborators through write-only properties and one
 * SetStream call, then loads or reloads preferences and returns single preference values as
 * integers keyed by WBGfxPreferencesType.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
	[ComImport]
	[Guid("ad12b4c9-cc3f-4859-913a-a3c7e9bb903b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBGfxPreferenceManager
	{
		/// <summary>
		/// Setter only: the MarshalAs attribute makes the marshaler pass the object as an IDispatch
		/// pointer, so the object supplied must be exposable that way.
		/// </summary>
		object PreferenceMgr
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		IWBGfxContainer Container
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		object Scene
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetStream([In][MarshalAs(UnmanagedType.IUnknown)] object pGStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pGStream3d);

		object Legend
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		object Triad
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		int LicenseType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadPreferences();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReloadAllPreferences();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReloadStreamPreferences();

		/// <summary>
		/// Returns a bare int for every key, so a color, a flag or a mode all arrive in the same
		/// form and the caller has to interpret the number per key.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_Preference([In] WBGfxPreferencesType type);
	}
}
