/*
 * Declares a legacy script object with intellisense members that also carries a string id.
 */
namespace OblaLio.Scripting.Legacy
{
	public interface IInternalScriptObject_Legacy : IScriptObject_Legacy, IScriptObjectIntellisense_Legacy
	{
		string Id { get; }
	}

}
