/*
 * Declares a managed wrapper for a creatable COM class. Constructing it has the runtime create the
 * COM object registered under the class GUID, and each extern member is forwarded by the runtime
 * to that object rather than run in managed code. The members mirror IDSTreePlaceHolder: a name,
 * two integer values, a state value and four related objects returned as IDispatch references.
 * Only Name can be written, and every other member is read-only.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// FCanCreate marks the class as creatable, and ClassInterfaceType.None means no extra class
	/// interface is generated, so callers reach members only through IDSTreePlaceHolder or these
	/// declarations.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("11ec550d-89fd-4a72-a7a7-348cb2508a89")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class _DSTreePlaceHolderAutoClass : IDSTreePlaceHolder
	{
		/// <summary>
		/// Each DispId must match the dispatch ID in the COM type, and the property and its
		/// accessors carry the same ID so that late-bound and early-bound calls reach the same
		/// member.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		public virtual extern string Name
		{
			// Strings cross the boundary as BSTR in both directions, and the setter's In attribute
			// marks the value as passed only into the COM object.
			[global::System.Runtime.InteropServices.DispId(1)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(1)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// ID and Class have getters only, so managed callers cannot assign them.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		public virtual extern int ID
		{
			[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(3)]
		public virtual extern int Class
		{
			[global::System.Runtime.InteropServices.DispId(3)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Parent, Children, Parameters and ParameterSet come back as IDispatch typed as object, so
		/// callers must cast or use late binding to reach their members.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		public virtual extern object Parent
		{
			[global::System.Runtime.InteropServices.DispId(4)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(5)]
		public virtual extern object Children
		{
			[global::System.Runtime.InteropServices.DispId(5)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(6)]
		public virtual extern object Parameters
		{
			[global::System.Runtime.InteropServices.DispId(6)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// State is marshaled as the DSObjectTypes enum rather than as a raw integer.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(7)]
		public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		[global::System.Runtime.InteropServices.DispId(8)]
		public virtual extern object ParameterSet
		{
			[global::System.Runtime.InteropServices.DispId(8)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}
	}
}
