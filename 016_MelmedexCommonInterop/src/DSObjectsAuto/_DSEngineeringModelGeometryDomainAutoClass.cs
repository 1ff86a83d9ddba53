/*
 * Exposes a COM coclass as a managed type, with the GUID on the class serving as its CLSID. Every
 * member is extern with no managed body, so each call is routed by the runtime to the COM object
 * held behind the runtime callable wrapper. Calling new on the class asks COM to create the
 * coclass, as the FCanCreate flag permits, and if it is not registered on the machine,
 * construction throws. Because ClassInterfaceType.None is set, no class interface is generated and
 * callers reach the members through the implemented interface. The members fall into three groups:
 * shared identity and hierarchy properties, tag members, and this domain's scoping and selection
 * settings.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{

	/// <summary>
	/// Class _DSEngineeringModelGeometryDomainAutoClass wrapping the COM component 
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport, 
		global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None), 
		global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), 
		global::System.Runtime.InteropServices.GuidAttribute("1177ac0d-9cb7-4f82-85f6-f238f2552138")]
	public class _DSEngineeringModelGeometryDomainAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelGeometryDomainAuto
	{
		/// <summary>
		/// Name is read and written under the same dispatch ID 1. The getter turns the returned
		/// BSTR into a managed string, and the setter builds a BSTR from the managed string before
		/// the call.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The In attribute makes the value flow only into the component, and a null string is
			// sent as a null BSTR. Each member's signature must stay identical to the interface
			// member it implements, or the class no longer implements that interface member.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ID has only a getter, so managed code cannot assign it through this class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(2)]
		public virtual extern int ID {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(2)]
			get;
		}
		
		/// <summary>
		/// Class is returned as a raw int under ID 3, and the wrapper maps it to no enum, so
		/// callers compare plain numbers.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(3)]
		public virtual extern int Class {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(3)]
			get;
		}
		
		/// <summary>
		/// Parent comes back as an IDispatch pointer wrapped in a managed object. Casting it to an
		/// imported interface makes the runtime query the COM object for that interface, and an
		/// InvalidCastException is thrown if the object does not support it.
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
		/// Children is likewise returned as a bare IDispatch-backed object. How it is enumerated
		/// depends entirely on the interface the caller casts it to.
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
		/// State crosses as the underlying integer of eObjectState, so a value the enum does not
		/// name still arrives, as an unnamed enum value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// C# has no named indexed properties, so the indexed Tag is split into get_Tag and set_Tag
		/// methods that share dispatch ID 10006. The index is a uint, so a negative position cannot
		/// be expressed.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// set_Tag writes a string at an index under the same ID as get_Tag, and both of its
		/// arguments are input only.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index, 
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// AddTag, RemoveTag and get_IsTagInUse each take one tag string under IDs 10003, 10004 and
		/// 10005, while TagCount uses 10002. The same tag IDs appear in every wrapper class in this
		/// namespace.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToRemove);
		
		/// <summary>
		/// The component's answer comes back as a managed bool. As with every extern member here, a
		/// failing HRESULT from the call surfaces as an exception rather than as a return value.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToCheck);
		
		/// <summary>
		/// TagCount is unsigned and read-only, which matches the uint index taken by get_Tag and
		/// set_Tag.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// ScopingMethod reads and writes a DSGeometryDefineByType as its underlying integer under
		/// ID 11. In the other classes of this namespace, ID 11 names different members, so a
		/// dispatch ID only has meaning within its own class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			get;
			
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
		
		/// <summary>
		/// GeometrySelection declares only a setter, so a selection can be handed to the component
		/// but cannot be read back through this class. A runtime callable wrapper passes its
		/// underlying IDispatch pointer, while a plain managed object is exposed to the component
		/// through a COM callable wrapper.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern object GeometrySelection {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			set;
		}
		
		/// <summary>
		/// ComponentSelection is a plain int read and written under ID 13. The managed side checks
		/// no range, so any int value reaches the component unchanged.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual extern int ComponentSelection {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(13)]
			get;
			
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(13)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
	}

}
