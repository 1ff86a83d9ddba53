/*
 * Describes a native file dialog as a COM dual interface: callers set write-only defaults, filter
 * and mode, show the dialog with Popup over an owner window handle, and read SelectedFile and
 * FilterIndex back.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.WBControls
{
	[ComImport()]
	[Guid("73615783-A4E0-46FA-806C-1169FBB256A7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBFileDialog
	{
		[DispId(1)]
		string SelectedFile { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(2)]
		string DefaultFile { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(2)]set; }
		[DispId(3)]
		string DefaultDirectory { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(3)]set; }
		[DispId(4)]
		string Filter { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(4)]set; }
		[DispId(5)]
		int ForOpen { [param: In][DispId(5)]set; }
		[DispId(6)]
		int ForSave { [param: In][DispId(6)]set; }
		/// <summary>
		/// VariantBool maps the result to a 16-bit VARIANT_BOOL, where true is -1, instead of the
		/// default 4-byte Win32 BOOL.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Popup( [In] IntPtr hWnd );
		[DispId(8)]
		void CloseUp();
		[DispId(9)]
		int FilterIndex { [DispId(9)]get; [param: In][DispId(9)]set; }
		[DispId(10)]
		void ForSelect();
		[DispId(11)]
		IntPtr Mode { [DispId(11)]set; }
	}
}
