/*
 * Declares a file dialog COM interface that, besides the setters and Popup, can add named places
 * and report a selected custom file. It also declares the custom-file interface, which holds a
 * read-write Name and Tag.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.WBControls
{
	/// <summary>
	/// DispIds here differ from IWBFileDialog, with Popup at 1 and SelectedFile at 2, so the two
	/// interfaces are not interchangeable for late-bound calls.
	/// </summary>
	[ComImport()]
	[Guid("f02deb8f-f1b1-4a8c-921d-1dcee62f23fd")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBFileDialog2
	{
		// Methods:
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Popup([In] IntPtr hWnd);

		// Properties:
		[DispId(2)]
		string SelectedFile { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(3)]
		string DefaultFile { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(3)]set; }
		[DispId(4)]
		string DefaultDirectory { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(4)]set; }
		[DispId(5)]
		string Filter { [param: In, MarshalAs(UnmanagedType.BStr)][DispId(5)]set; }
		[DispId(6)]
		int ForOpen { [param: In][DispId(6)]set; }
		[DispId(7)]
		int ForSave { [param: In][DispId(7)]set; }

		// Methods:
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBFileDialog2Place AddPlace([In, MarshalAs(UnmanagedType.BStr)] string bsName);
		
		// Properties:
		[DispId(9)]
		IWBFileDialog2CustomFile SelectedCustomFile { [DispId(9)][return: MarshalAs(UnmanagedType.Interface)]get; }
	}

	[ComImport()]
	[Guid("b3758069-0f69-4c58-a7c1-eb56b4d21517")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBFileDialog2CustomFile
	{
		[DispId(1)]
		string Name { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [param: In, MarshalAs(UnmanagedType.BStr)][DispId(1)]set; }
		/// <summary>
		/// Tag is marshalled as IDispatch, so only COM objects can be stored, unlike the VARIANT
		/// Tag of IWBEditBox.
		/// </summary>
		[DispId(2)]
		object Tag  { [DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)]get; [param: In, MarshalAs(UnmanagedType.IDispatch)][DispId(2)]set; } 
	}
}
