/*
 * Holds a test pixel-count callback and a disposable wrapper that owns a print image. The callback
 * disposes any image it receives and never asks for one.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class TryGetPixelCountCallBackTest : ITryGetPixelCountCallBack
    {
        private int count = 0;

        public bool ReportPixelCount(int pixelCount, double pixelSize, int sceneWidth, int sceneHeight,
            Geometry.Box sceneBox, Image image, out bool getImage, out double inflateScene)
        {
            count++;
            if (image != null)
                image.Dispose();
            inflateScene = 2.0;
            getImage = false;
            // Returns true for the first two reports and false from the third on.
            return count < 3;
        }
    }

    public class PrintImage : System.IDisposable
    {
        private Image image;
        public Image Image { get { return image; } }

        internal PrintImage(Image image)
        {
            this.image = image;
        }

        public void Dispose()
        {
            if (image != null)
            {
                image.Dispose();
                image = null;
            }
        }
    }
}
