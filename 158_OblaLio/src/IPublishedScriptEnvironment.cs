/*
 * A stored script environment that can also be unpublished.
 */
namespace OblaLio {
	public interface IPublishedScriptEnvironment : IStoredScriptEnvironment
	{
		void Unpublish();
	}
}
