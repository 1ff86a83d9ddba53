/*
 * Declares a dual COM interface, callable through its vtable or IDispatch, whose members the
 * runtime forwards to the COM object behind it. It exposes read-only UV settings: a BSTR named
 * selection, two integer coordinate system values and two alignment flags. It also has a get/put
 * pair for alignment node ids keyed by mesh side and node type, and read-write coordinate system
 * objects. Declaration order fixes the vtable slots, so reordering members breaks calls, and the
 * Guid must equal the interface IID.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MappingWrapper
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("fd1cfc98-f3c9-4c16-a59c-a8ab83f8ed7c")]
	public interface IUVMapping
	{
		string UVNamedSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAsAttribute(UnmanagedType.BStr)]
			get;
		}

		int UVSourceCoordinateSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		int UVTargetCoordinateSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		bool UVAutomaticSourceAlignment
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		bool UVAutomaticTargetAlignment
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetUVAlignmentNode([In] MappingMeshType meshType, [In] AlignmentNodeType nodeType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PutUVAlignmentNode([In] MappingMeshType meshType, [In] AlignmentNodeType nodeType, [In] int nodeId);

		/// <summary>
		/// Both coordinate-system properties are marshaled as IDispatch, so callers receive and
		/// pass late-bound COM objects typed as plain object.
		/// </summary>
		object SourceCoordinateSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAsAttribute(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In][param: MarshalAsAttribute(UnmanagedType.IDispatch)]
			set;
		}

		object TargetCoordinateSystem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAsAttribute(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In][param: MarshalAsAttribute(UnmanagedType.IDispatch)]
			set;
		}
	}
}
