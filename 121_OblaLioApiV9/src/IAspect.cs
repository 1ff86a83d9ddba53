/*
 * Exposes only an Owner of type T; implementers need provide nothing else.
 */
namespace OblaLio.Api.V9
{
  public interface IAspect<T>
  {
    T Owner { get; }
  }
}
