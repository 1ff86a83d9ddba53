/*
 * Occurrence of a face control point, with Original and Master both redeclared as
 * IFaceControlPoint.
 */
using OblaLio.Collections;
namespace OblaLio{
    public partial interface IFaceControlPointOcc : IOccurrence<IFaceControlPoint>, IFaceControlPoint, IControlPointOcc{
        new IFaceControlPoint Original { get; }
        new IFaceControlPoint Master { get; }
    }
}
