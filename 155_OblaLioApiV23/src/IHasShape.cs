using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Objects that expose geometry through a shape.
    /// </summary>
    public interface IHasShape : IDocObject {
    	IShape Shape { get; }
    }
}
