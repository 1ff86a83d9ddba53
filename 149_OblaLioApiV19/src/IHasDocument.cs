/*
 * Exposes the Document an object belongs to, read-only.
 */
namespace OblaLio.Api.V19 {
    public interface IHasDocument {
        Document Document { get; }
    }
}
