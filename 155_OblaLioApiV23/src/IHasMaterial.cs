using ScriptFoundation.Source;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// Objects that can be given a document material.
	/// </summary>
	public interface IHasMaterial : IDocObject {
    }
}
