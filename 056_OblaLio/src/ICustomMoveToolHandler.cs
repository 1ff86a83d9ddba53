/*
 * Lets an add-in return override transformations for a set of objects.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio {
    public interface ICustomMoveToolHandler {
        Transformations GetOverrideTransformations(ICollection<IEvaluation> objects, Transformations transformations);
    }
}
