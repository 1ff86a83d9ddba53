/*
 * Wraps a COM coclass for a label object, with the GUID on the class acting as its CLSID and each
 * extern member forwarded by the runtime to the underlying COM object. Constructing the class with
 * new creates the coclass through COM, as FCanCreate allows, and construction fails with an
 * exception if the coclass is not registered. The members are split into two sets. The first is
 * the identity, hierarchy and tag members, whose dispatch IDs match the other wrappers in this
 * namespace. The second is two label-specific properties with their own IDs. Strings cross as
 * BSTRs, objects cross as IDispatch pointers, and an HRESULT failure turns into a managed
 * exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{

	/// <summary>
	/// Class _DSEngineeringModelLabelAutoClass wrapping the COM component 
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport, 
		global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None), 
		global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), 
		global::System.Runtime.InteropServices.GuidAttribute("b3f745cc-0504-4850-ad67-a70af1efeb3d")]
	public class _DSEngineeringModelLabelAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelLabelAuto
	{
		/// <summary>
		/// Name uses dispatch ID 1 for both accessors, and its BSTR is converted to and from a
		/// managed string on each call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The setter's value is marked In, so nothing is copied back to the caller after the
			// call.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ID and Class are getter-only ints under IDs 2 and 3, so neither can be changed through
		/// this wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int ID {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// Parent returns an IDispatch-backed object. Its concrete interface is not fixed by this
		/// signature and has to be obtained by casting, which queries the COM object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual extern object Parent {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// Children is an IDispatch-backed object of unspecified shape. The cast the caller chooses
		/// decides how its contents are reached.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual extern object Children {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
		
		/// <summary>
		/// State marshals as the underlying integer of eObjectState, so it can hold numbers the
		/// enum does not name.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// get_Tag and set_Tag form one indexed property under dispatch ID 10006, split into two
		/// methods because C# cannot declare a named indexed property. The index is unsigned.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// The index and the new string are both input only, and the string is sent as a BSTR.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index, 
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// AddTag passes its string to the component under ID 10003. Any check for an existing
		/// equal tag happens in the component, not here.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// RemoveTag sends the tag string under ID 10004. Whatever happens when that tag is absent
		/// is decided by the component, and a failing HRESULT arrives as an exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToRemove);
		
		/// <summary>
		/// get_IsTagInUse takes the tag under ID 10005 and returns the component's answer as a
		/// managed bool.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToCheck);
		
		/// <summary>
		/// TagCount is a read-only uint under ID 10002, matching the unsigned index used by the Tag
		/// methods.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// LabelString is a second string property under ID 10, separate from Name. Reading or
		/// writing one of them makes no call for the other through this wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10)]
		public virtual extern string LabelString {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[return: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The setter takes the new text as an input-only BSTR.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Suppressed is a read-write bool under ID 11, while the label group class uses ID 13 for
		/// a property of the same name. A dispatch ID must therefore be looked up per class and not
		/// shared between them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern bool Suppressed {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			get;
			
			// Setting this property sends the bool to the component as input only.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
	}

}
