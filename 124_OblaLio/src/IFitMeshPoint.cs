/*
 * Fits primitives to a mesh point: a plane, a cylinder or a sphere. TryFitPlaneOrCylinder returns
 * a bool with both candidates as out parameters.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFitMeshPoint {
        bool TryFitPlaneOrCylinder(IMeshPoint meshPoint, out IPlane plane, out ICylinder cylinder);
        IPlane FitPlane(IMeshPoint meshPoint);
        ICylinder FitCylinder(IMeshPoint meshPoint);
        ISphere FitSphere(IMeshPoint meshPoint);
    }
}
