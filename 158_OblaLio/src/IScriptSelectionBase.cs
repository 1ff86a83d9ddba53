/*
 * A selection that can become the active one or be added to it.
 */
namespace OblaLio {
	public interface IScriptSelectionBase {
		void SetActive();

        void AddToActive();
	}
}
