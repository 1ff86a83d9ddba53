/*
 * Wraps a COM coclass for a mesh domain, using the GUID on the class as the CLSID that new asks
 * COM to create. Creation is allowed by FCanCreate and throws if the coclass is not registered.
 * Each extern member is forwarded by the runtime to the COM object, and a failing HRESULT surfaces
 * as a managed exception. Besides the identity, hierarchy and tag members shared with the other
 * wrappers in this namespace, the class adds two enum-typed settings under IDs 11 and 12, each
 * marshalled as its underlying integer. Those two IDs mean different members in the geometry
 * domain wrapper.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{

	/// <summary>
	/// Class _DSEngineeringModelMeshDomainAutoClass wrapping the COM component 
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport, 
		global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None), 
		global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), 
		global::System.Runtime.InteropServices.GuidAttribute("7fb4fe8a-db03-452a-9998-2a3cdd587098")]
	public class _DSEngineeringModelMeshDomainAutoClass : global::Melmedex.Common.Interop.DSObjectsAuto.IDSEngineeringModelMeshDomainAuto
	{
		/// <summary>
		/// Name shares dispatch ID 1 with the other wrappers here, and its value is carried as a
		/// BSTR.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(1)]
		public virtual extern string Name {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			
			// The input-only setter converts the managed string to a BSTR, with null sent as a
			// null BSTR.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			[param: 
				global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// ID and Class are read-only ints under IDs 2 and 3, so no managed code can change them
		/// through this class.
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
		/// Parent is an IDispatch-backed object whose interface is found by casting, which queries
		/// the COM object.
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
		/// Children is likewise untyped here, and the caller's cast decides how it is used.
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
		/// State carries the integer underlying eObjectState, so values outside the named members
		/// still come through.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(7)]
			get;
		}
		
		/// <summary>
		/// get_Tag is half of an indexed property under ID 10006, split into methods because C#
		/// lacks named indexed properties. Because the index is a uint, negative positions are
		/// impossible.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// set_Tag uses the same ID as get_Tag and sends the index and string as input only.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10006)]
		public virtual extern void set_Tag(
			[global::System.Runtime.InteropServices.InAttribute()] uint index, 
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// AddTag sends a tag string under ID 10003.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10003)]
		public virtual extern void AddTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string newVal);
		
		/// <summary>
		/// RemoveTag sends a tag string under ID 10004.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10004)]
		public virtual extern void RemoveTag(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToRemove);
		
		/// <summary>
		/// get_IsTagInUse returns a bool for the given tag under ID 10005.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
			global::System.Runtime.InteropServices.DispIdAttribute(10005)]
		public virtual extern bool get_IsTagInUse(
			[global::System.Runtime.InteropServices.InAttribute()] 
			[global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string tagToCheck);
		
		/// <summary>
		/// TagCount is read-only and unsigned, under ID 10002.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(10002)]
		public virtual extern uint TagCount {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(10002)]
			get;
		}
		
		/// <summary>
		/// TransferDataByType reads and writes an EngineeringModelDataTransferType as its
		/// underlying integer under ID 11. The geometry domain wrapper uses ID 11 for ScopingMethod
		/// instead, so the ID cannot be reused across classes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.EngineeringModelDataTransferType TransferDataByType {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			get;
			
			// The setter passes the enum value in only, and an integer that is not one of the
			// named members is sent unchanged.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
		
		/// <summary>
		/// TransferDataDimension holds an EngineeringModelProcessEntityDim under ID 12. It is read
		/// and written the same way as TransferDataByType and has no managed-side validation.
		/// </summary>
		[global::System.Runtime.InteropServices.DispIdAttribute(12)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.EngineeringModelProcessEntityDim TransferDataDimension {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(12)]
			get;
			
			// The new dimension value travels only into the component, as the enum's underlying
			// integer.
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall), 
				global::System.Runtime.InteropServices.DispIdAttribute(12)]
			[param: 
				global::System.Runtime.InteropServices.InAttribute()] 
			set;
		}
	}

}
