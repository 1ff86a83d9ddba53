/*
 * Exposes an Owner of type T; T is invariant, so an IAspect<Derived> cannot be used as an
 * IAspect<Base>.
 */
namespace OblaLio.Api.V13;

public interface IAspect<T>
{
	T Owner { get; }
}
