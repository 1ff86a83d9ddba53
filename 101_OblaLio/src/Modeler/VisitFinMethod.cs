/*
 * Callback type invoked with a fin and a UV box.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public delegate void VisitFinMethod(IFin fin, BoxUV boxUV);
}
