using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Receives a note's text as polylines (RenderTextHelper.GetNotePolyline): each polyline starts,
    /// takes its points in order, and ends.
    /// </summary>
    public interface INotePolylineHandler
    {
        void StartPolyline();

        void AddPoint(Point3D point);

        void EndPolyline();
    }
}
