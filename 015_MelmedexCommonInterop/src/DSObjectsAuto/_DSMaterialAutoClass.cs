/*
 * Declares a managed class that COM interop binds to the coclass with the GUID below, so every
 * member runs inside the COM object and not in .NET. Constructing the class makes the runtime
 * create the COM instance, and each extern accessor or method is forwarded to it, with strings
 * marshaled as BSTRs and object-typed values as IDispatch pointers. The class has no fields, so
 * nothing is cached and every read goes back to the COM object. The tag members share DispIds
 * 10002 to 10006 with the group class, while other same-named members use different ids.
 */
#pragma warning disable CS1591
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees
	/// only the interface in the base list. ComImport plus the GUID make `new` call
	/// CoCreateInstance with that CLSID, which FCanCreate in the type library allows.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("9e68b648-3289-4363-841b-ec47708dabf9")]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public class _DSMaterialAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSMaterialAuto
	{
		
		/// <summary>
		/// DispId 1 is the number IDispatch callers use to reach this member; it is repeated on
		/// each accessor so that late-bound calls and calls through the interface land on the same
		/// COM property.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name
		{
			// InternalCall with extern means there is no managed body; the runtime routes the call
			// to the COM object and converts the returned BSTR to a string.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			// The In attribute marshals the new name one way only, so nothing the COM side does to
			// the BSTR is copied back.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Has no setter, so any assignment to ID fails to compile and the value can only be read
		/// from the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int ID
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// The parent arrives as an IDispatch pointer typed object, so callers must cast it to the
		/// interface they expect or call it late-bound; a null pointer comes back as null.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern object Parent
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern object Children
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// DispIds 6 to 8 are not used in this class; each id has to match the COM server's entry
		/// and does not have to be contiguous.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		public virtual extern string Description
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(9)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(120)]
		public virtual extern string FileName
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(120)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// DispId 150 differs from the group class's AddComment (11), so an id looked up on one
		/// class cannot be reused on the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(150)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddComment();
		
		[System.Runtime.InteropServices.DispIdAttribute(152)]
		public virtual extern object Comments
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(152)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// An enum type with no MarshalAs crosses as its underlying integer, so values the enum
		/// does not name still come through unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(404)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSEmagMaterialType EmagMaterialType
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(404)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(202)]
		public virtual extern object Images
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(202)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(203)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddImage();
		
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006, which makes them the get and put halves of one
		/// COM property that takes an index; C# cannot declare such a named property, so the halves
		/// appear as two methods.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// Takes the same uint index as get_Tag, followed by the string to store at that index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// Despite the get_ prefix, this has its own DispId (10005) and takes a string, not an
		/// index. With no MarshalAs, the bool uses the runtime's default for COM signatures, a
		/// VARIANT_BOOL.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// Unsigned, so it is never negative; casting it to int for a loop bound overflows for
		/// values above int.MaxValue.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(204)]
		public virtual extern object Figures
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(204)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Like the other Add methods, this returns only object, so the caller must know the
		/// interface of the returned IDispatch to use it early-bound.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(205)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
		
		/// <summary>
		/// Also a uint, so the same int-cast limit as TagCount applies.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(206)]
		public virtual extern uint NumAssignedBodies
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(206)]
			get;
		}
		
		[System.Runtime.InteropServices.DispIdAttribute(163)]
		public virtual extern object EDAMaterial
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(163)]
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Read-only bool, marshaled the same way as the result of get_IsTagInUse.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(207)]
		public virtual extern bool IsMaterialCombination
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[System.Runtime.InteropServices.DispIdAttribute(207)]
			get;
		}
	}
}
#pragma warning restore CS1591
