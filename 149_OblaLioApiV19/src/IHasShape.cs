/*
 * Document object that exposes its geometry as a read-only IShape.
 */
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
	public interface IHasShape : IDocObject {
		IShape Shape { get; }
	}
}
