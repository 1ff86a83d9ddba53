/*
 * Declares a COM interface that reads and writes a solver target and a target callback as enum
 * values and reports a suppressed flag; the declaration order must match the native vtable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport()]
	[Guid("8e87aa9f-4bc0-4313-a141-29f5c69f69ed")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]	
	public interface IDSPythonCodeEventBased
	{
		#region "Methods, events and properties of IDSPythonCodeEventBasedDisp"
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getSolverTarget(
			ref Melmedex.Common.Interop.DSObjectTypes.DSCommandEditorTarget pSolverTarget);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSolverTarget(
			Melmedex.Common.Interop.DSObjectTypes.DSCommandEditorTarget solverTarget);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTargetCallback(
			ref Melmedex.Common.Interop.DSObjectTypes.DSPythonCodeTargetCallback pTargetCallback);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTargetCallback(
			Melmedex.Common.Interop.DSObjectTypes.DSPythonCodeTargetCallback targetCallback);

		/// <summary>
		/// The flag comes back as a one-byte sbyte, the same width that isSuppressed uses on the
		/// load and remote point interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed(
			ref sbyte pbIsSuppressed);
		#endregion
	}
}
