/*
 * Gives managed code a typed view of a COM object that exposes a mesh wrap's name, IDs, parent and
 * children, wrap settings, suppression flag and string tags. Because the interface is dual, a call
 * goes either through the native vtable or through IDispatch by DispId. The runtime builds the
 * vtable proxy from declaration order, so each member must stay in the position the native side
 * uses, and each DispId must match its native dispatch entry. Strings travel as BSTRs and
 * object-valued members as IDispatch pointers.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{    
	/// <summary>
	/// The Guid is the interface ID the runtime queries for when a COM object is cast to this type,
	/// so a cast fails with InvalidCastException if the object does not expose it.
	/// </summary>
	[ComImport]
	[Guid("489cc17c-7a47-491b-8e95-da508076c236")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSMeshWrapAuto
	{
		/// <summary>Name property.</summary>
		[DispId(1)]
		string Name
		{
			// The native BSTR result is copied into a managed string, and the marshaller frees the
			// native copy.
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// With [In], the string goes to the native side as a BSTR, and nothing the callee does
			// to it is copied back.
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>ID property.</summary>
		[DispId(2)]
		int ID
		{
			// Only a getter is declared, so managed callers cannot assign the ID through this
			// interface.
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Class property.</summary>
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Parent property.</summary>
		[DispId(4)]
		object Parent
		{
			// The parent arrives as an untyped IDispatch reference, so callers must cast it to a
			// more specific interface or use late binding.
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Children property.</summary>
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>State property.</summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			// The enum crosses the boundary as its underlying integer value.
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>MeshWrapFeatureAngle property.</summary>
		[DispId(10)]
		double MeshWrapFeatureAngle
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapBodiesToWrap property.</summary>
		[DispId(11)]
		object MeshWrapBodiesToWrap
		{
			// This property has a setter only, so reading it from C# is a compile error and the
			// assigned bodies cannot be read back through this interface.
			[DispId(11)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapMasterBody property.</summary>
		[DispId(12)]
		object MeshWrapMasterBody
		{
			// The master body is also write-only here and is passed to the native side as an
			// IDispatch pointer.
			[DispId(12)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapTurnOnWrap property.</summary>
		[DispId(13)]
		int MeshWrapTurnOnWrap
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(13)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapSize property.</summary>
		[DispId(14)]
		double MeshWrapSize
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(14)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapPriority property.</summary>
		[DispId(15)]
		int MeshWrapPriority
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(15)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>Suppressed property.</summary>
		[DispId(16)]
		bool Suppressed
		{
			// On COM interfaces a bool is marshalled as VARIANT_BOOL by default, so native true
			// arrives as -1 and is mapped to managed true.
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(16)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>isSuppressed method.</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		sbyte isSuppressed();

		/// <summary>MeshWrapFacesToWrap property.</summary>
		[DispId(19)]
		object MeshWrapFacesToWrap
		{
			// The faces are write-only, just like the bodies above, and are passed as an IDispatch
			// pointer.
			[DispId(19)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapMasterVirtualBody property.</summary>
		[DispId(20)]
		uint MeshWrapMasterVirtualBody
		{
			// Unlike the IDispatch-typed body properties above, the virtual body is exchanged as
			// an unsigned integer that can be both read and written.
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(20)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>OnActive property.</summary>
		[DispId(21)]
		int OnActive
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(21)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapOnVirtualBody property.</summary>
		[DispId(22)]
		int MeshWrapOnVirtualBody
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(22)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>Tag property.</summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		
		/// <summary>
		/// C# cannot declare a named property that takes an index, so the indexed Tag is split into
		/// get_Tag and set_Tag, which share DispId 10006; get_Tag must stay directly before set_Tag
		/// to keep the vtable order.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

		/// <summary>AddTag method.</summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

		/// <summary>RemoveTag method.</summary>
		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
		
		/// <summary>IsTagInUse property.</summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
		
		/// <summary>TagCount property.</summary>
		[DispId(10002)]
		uint TagCount
		{
			// The count is unsigned, so when no tags exist it reads 0 rather than a negative
			// value.
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
