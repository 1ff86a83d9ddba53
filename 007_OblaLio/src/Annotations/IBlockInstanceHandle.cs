/*
 * Declares a handle that belongs to a block instance, carries an implicit evaluation index of type
 * Pair<bool, Pair<int, int>>, and has layer, visibility and color. TryGetLocation takes a pixel
 * size and returns a bool with a point and a center as out parameters.
 */
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public interface IBlockInstanceHandle : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<Pair<bool, Pair<int, int>>>, IHasImplicitEvalIndex, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLayer, IHasLinkedColor, IHasColor
    {
        IBlockInstance Parent { get; }

        bool TryGetLocation(double pixelSize, out Geometry.Point3D pt, out Geometry.Point3D center);
    }
}
