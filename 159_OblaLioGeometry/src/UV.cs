/*
 * Pairs two values of one type, one for the U direction and one for V.
 */
namespace OblaLio.Geometry
{
    public struct UV<T>
    {
        public T U { get; set; }
        public T V { get; set; }
        public UV(T u, T v)
        {
            this = new UV<T>();
            this.U = u;
            this.V = v;
        }
    }
}
