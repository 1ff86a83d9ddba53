/*
 * Receives a pixel count together with the pixel size, the scene size, the scene box and an image,
 * and answers through a bool and two out parameters.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface ITryGetPixelCountCallBack
    {
        bool ReportPixelCount(int pixelCount, double pixelSize, int sceneWidth, int sceneHeight, Box sceneBox, System.Drawing.Image image, out bool getImage, out double inflateScene);
    }
}
