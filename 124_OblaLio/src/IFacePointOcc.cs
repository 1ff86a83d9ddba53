/*
 * Occurrence of a face point that joins the geometric and bounded-geometric occurrence types, with
 * Original and Master typed as IFacePoint.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using Color = System.Drawing.Color;
namespace OblaLio{
    public partial interface IFacePointOcc : IFacePoint, IOccurrence<IFacePoint>, IGeometricOcc, IBoundedGeometricOcc{

        // Properties
        new IFacePoint Original { get; }
        new IFacePoint Master { get; }
    }
}
