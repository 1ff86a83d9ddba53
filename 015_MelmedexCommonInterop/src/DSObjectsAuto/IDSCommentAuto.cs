namespace Melmedex.Common.Interop.DSObjectsAuto
{
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Imported COM interface: the runtime forwards every member to the host object, so nothing
	/// here has a managed body, and the GUID must match the host's interface identifier or the cast
	/// from the COM object fails.
	/// </summary>
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("d67c1671-7c09-43ce-9e9e-006e73ad9fa7")]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	public interface IDSCommentAuto
	{
		
		/// <summary>
		/// DispIds are the late-bound contract; renumbering one makes script or IDispatch callers
		/// reach a different member.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		string Name
		{
			// Strings cross the boundary as BSTRs; the interop marshaller frees the returned BSTR
			// after copying it into a managed string.
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			// InAttribute marks the value as passed one way, so changes made by the host are not
			// copied back.
			[System.Runtime.InteropServices.DispIdAttribute(1)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Read-only: no setter is declared, so the identifier can only be read from .NET.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		int ID
		{
			[System.Runtime.InteropServices.DispIdAttribute(2)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[System.Runtime.InteropServices.DispIdAttribute(3)]
		int Class
		{
			[System.Runtime.InteropServices.DispIdAttribute(3)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returned as an IDispatch pointer wrapped in a runtime callable wrapper; callers must
		/// cast or use late binding to reach its members.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		object Parent
		{
			[System.Runtime.InteropServices.DispIdAttribute(4)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Typed as object rather than a concrete interface, so the collection's shape is fixed by
		/// the host, not by this declaration.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		object Children
		{
			[System.Runtime.InteropServices.DispIdAttribute(5)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// DispId 10 sits apart from the 1 to 8 range used by the other properties; keep each value
		/// unique within the interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		string CommentOwner
		{
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			[System.Runtime.InteropServices.DispIdAttribute(10)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Get the text of the comment.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		string Text
		{
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			
			[System.Runtime.InteropServices.DispIdAttribute(11)]
			[param: System.Runtime.InteropServices.InAttribute()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>
		/// Access to a list of properties.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		object Parameters
		{
			// Exposed as IDispatch, the same way as Parent and Children.
			[System.Runtime.InteropServices.DispIdAttribute(6)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Represents the current state of the object (new, deleted, or existing).
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			// The enum travels as its underlying integer; a host value outside the declared
			// members still arrives, just unnamed.
			[System.Runtime.InteropServices.DispIdAttribute(7)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Access to the ParameterSet. Every DSObject(Only Parameters Based Objects) will have a ParameterSet Associated with it. It contains parameters specific to that DSObject.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		object ParameterSet
		{
			// Exposed as IDispatch, the same way as Parameters.
			[System.Runtime.InteropServices.DispIdAttribute(8)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Returns the tag for this object or returns a tag at a given index if indexes were used at the time of creation using CreateTagHandlerWithIndexMap.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
		
		/// <summary>
		/// Returns the tag for this object or returns a tag at a given index if indexes were used at the time of creation using CreateTagHandlerWithIndexMap.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10006)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// Adds a tag. If tag already exists, returns false. Tag parameters are initialized with derived type.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10003)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
		
		/// <summary>
		/// Removes a tag. If tag does not exist, returns false. Tags can only be removed if CheckTagUsage is set to false. Particular derived type removes the tag parameters. If CheckTagUsage is set to true,it throws an exception for removing the tag if the tag is being used.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10004)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
		
		/// <summary>
		/// Returns true if tag exists on object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10005)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
		
		/// <summary>
		/// Returns the number of tags present on this object.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10002)]
		uint TagCount
		{
			// Unsigned count; an object with no tags reports zero.
			[System.Runtime.InteropServices.DispIdAttribute(10002)]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}
	}
}
