/*
 * Declares a legacy internal smart variable that can be force-resolved and searched. It also holds
 * a temporary-bound flag read and written through paired methods.
 */
namespace OblaLio.Scripting.Legacy
{
	public interface IInternalSmartVariableResolve_Legacy : IInternalSmartVariable_Legacy, ISmartVariable_Legacy, ISmartVariableIntellisense_Legacy, IScriptObjectIntellisense_Legacy, IScriptObject_Legacy
	{
		void ForceResolve();
		void Search();
		bool GetTempBound();
		void SetTempBound(bool value);
	}
}
