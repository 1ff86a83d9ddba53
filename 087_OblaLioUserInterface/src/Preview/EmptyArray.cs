/*
 * Shares one zero-length array per element type, used as a non-null default without a new
 * allocation.
 */
namespace Preview
{
    public static class EmptyArray<T>
    {
        public static readonly T[] Default = new T[0];
    }
}
