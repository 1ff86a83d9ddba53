/*
 * Section plane evaluation exposing its geometric plane and a settable parent evaluation space.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ISectionPlane : IEvaluation, IHasMoniker<IEvaluation>, IDeleteStateProvider
    {
        IPlane Plane { get; }
        IEvalSpace Parent { get; set; }
    }
}
