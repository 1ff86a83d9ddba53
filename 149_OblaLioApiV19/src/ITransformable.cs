/*
 * Contract for an object that applies a geometry Matrix to itself.
 */
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    public interface ITransformable
    {
        void Transform(Matrix trans);
    }
}
