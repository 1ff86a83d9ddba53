/*
 * Exposes a read-only Units value for objects that implement it.
 */
namespace OblaLio.Api.V19 {
    public interface IHasUnits {
        Units Units { get; }
    }
}
