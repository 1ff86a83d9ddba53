/*
 * Declares a COM dual interface through which managed code asks a native object yes/no questions
 * about command editors and post commands; every member takes no arguments and returns a bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState
{
	/// <summary>
	/// ComImport means no managed implementation exists, so instances are COM objects cast to this
	/// GUID-identified interface.
	/// </summary>
	[Guid("C8937191-82A0-4989-8759-B4AA4CF3876B")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAAOAppletLayer
	{
		/// <summary>
		/// Member order sets the vtable slots and DispId sets late-bound lookup, so reordering
		/// members or changing ids breaks calls.
		/// </summary>
		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertEnvironmentCommandEditor();

		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsSuppressableCommandEditorTreeItemActive();

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsActiveCommandEditorTreeItemSuppressed();

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsCommandEditorItem();

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertSolutionCommandEditor();

		/// <summary>
		/// Ids are matched by the COM object, not by position, so the jump from 53 to 55 is kept.
		/// </summary>
		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertConnectionCommandEditor();

		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertPrototypeCommandEditor();

		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertRemotePointCommandEditor();

		[DispId(58)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertFractureCommandEditor();

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertCondenseCommandEditor();

		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertAMSupportCommandEditor();

		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertMaterialAssignmentCommandEditor();

		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanInsertPointMassCommandEditor();

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool CanExecutePostCommands();
	}
}
