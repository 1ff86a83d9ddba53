/*
 * Anything carrying a readable and writable string name.
 */
namespace OblaLio {
	public interface IHasName {
		string Name {
			get;
			set;
		}
	}
}
