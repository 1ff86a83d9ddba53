/*
 * Hidden-line contract built on IRendering, with emptiness and validity checks, an update from a
 * scene, root part and two matrices, and access to its data.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHiddenLine : IRendering
    {
        bool IsEmpty();
        bool IsValid();
        bool IsValid(Matrix modelTransform, Matrix viewTransform);
        void Update(GraphicsScene view, IPart rootPart, Matrix modelTransform, Matrix viewTransform);
        void Invalidate();
        HiddenLineData GetHiddenLineData();
        void SetHiddenLineData(HiddenLineData data);
        void Dispose();
    }
}
