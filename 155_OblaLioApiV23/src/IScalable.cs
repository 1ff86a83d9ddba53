using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// Scales about the frame with a separate factor for each axis; a factor of 1 leaves that axis
    /// unchanged.
    /// </summary>
    public interface IScalable {
        void Scale(Frame frame, double scaleX, double scaleY, double scaleZ);
    }
}
