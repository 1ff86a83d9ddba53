/*
 * Document object whose DocumentMaterial can be read and replaced.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V19 {
	public interface IHasMaterial : IDocObject {
        DocumentMaterial Material { get; set; }
    }
}
