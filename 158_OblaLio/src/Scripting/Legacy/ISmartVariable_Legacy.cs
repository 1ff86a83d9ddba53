/*
 * Declares a full legacy smart variable: its parent internal variable, a bound match, internal and
 * reserve internal variables, and a settable internal twin.
 */
using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	public interface ISmartVariable_Legacy : ISmartVariableIntellisense_Legacy, IScriptObjectIntellisense_Legacy, IScriptObject_Legacy
	{
		IInternalSmartVariable_Legacy Parent { get; }
		/// <summary>
		/// allowDeleted defaults to false, so a call with no arguments passes false.
		/// </summary>
		ISmartVariableMatch_Legacy BoundMatch(bool allowDeleted = false);

		ICollection<IInternalSmartVariable_Legacy> InternalSmartVariables { get; }
		ICollection<IInternalSmartVariable_Legacy> ReserveInternalSmartVariables { get; }
		IInternalSmartVariable_Legacy InternalTwin { get; set; }
	}
}
