/*
 * Declares the managed view of a COM dual interface that reports an external model's node and
 * element totals, bodies, processed and unprocessed commands, and model types. It also carries
 * name, tags, comments, figures and images. Per-item values are read through get_ methods taking
 * an index, alongside count properties such as NumberBodies. Calls bind through vtable slots in
 * declaration order or by DispId, and a failing HRESULT is thrown as an exception.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Declaration order fixes the vtable layout, so any reordering or insertion misroutes every
	/// later call.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("bef9a18c-ad8a-4c7f-aa3f-db85b193d2ee")]
	public interface IDSExternalModelInfoToolAuto
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(2)]
		int ID
		{
			[DispId(2)]
			get;
		}
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			get;
		}
		[DispId(4)]
		object Parent
		{
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(7)]
		eObjectState State
		{
			[DispId(7)]
			get;
		}
		[DispId(11)]
		object Comments
		{
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		/// <summary>
		/// The get and put halves of one indexed tag property share DispId 10006.
		/// </summary>
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		[DispId(10006)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10003)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10004)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		[DispId(10005)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		[DispId(10002)]
		uint TagCount
		{
			[DispId(10002)]
			get;
		}
		[DispId(12)]
		int TotalNumNodes
		{
			[DispId(12)]
			get;
		}
		[DispId(13)]
		int TotalNumElements
		{
			[DispId(13)]
			get;
		}
		[DispId(14)]
		int NumberBodies
		{
			[DispId(14)]
			get;
		}
		/// <summary>
		/// Each per-body value is a separate get_ method keyed by indx, because C# cannot declare
		/// indexed properties; nothing here checks indx before the call.
		/// </summary>
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_BodyName([In] int indx);
		[DispId(16)]
		int get_BodyNodes([In] int indx);
		[DispId(17)]
		int get_BodyElements([In] int indx);
		[DispId(18)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_BodyType([In] int indx);
		[DispId(19)]
		int NumberProcessedCommands
		{
			[DispId(19)]
			get;
		}
		[DispId(20)]
		int NumberUnprocessedCommands
		{
			[DispId(20)]
			get;
		}
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ProcessedCommands([In] int indx);
		[DispId(22)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_UnprocessedCommands([In] int indx);
		/// <summary>
		/// These two take an index, unlike NumberProcessedCommands and NumberUnprocessedCommands,
		/// which take none.
		/// </summary>
		[DispId(23)]
		int get_ProcessedCommandCount([In] int indx);
		[DispId(24)]
		int get_UnprocessedCommandCount([In] int indx);
		[DispId(25)]
		object Figures
		{
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		[DispId(27)]
		object Images
		{
			[DispId(27)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		/// <summary>
		/// The returned string arrives as a BSTR and is indexed by indx like the body accessors.
		/// </summary>
		[DispId(29)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ModelType([In] int indx);
	}
}
