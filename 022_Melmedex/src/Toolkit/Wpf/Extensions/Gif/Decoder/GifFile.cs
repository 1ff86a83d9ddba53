using System.Collections.Generic;
using System.Windows.Media.Animation;

namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// A decoded GIF file.
    /// </summary>
    internal class GifFile : IGifFile
    {
        private readonly IList<IGifFrame> _frames;

        public GifFile(int canvasWidth, int canvasHeight, IList<IGifFrame> frames, AnimationTimeline animation)
        {
            CanvasWidth = canvasWidth;
            CanvasHeight = canvasHeight;
            _frames = frames;
            Animation = animation;
        }

        public int CanvasWidth { get; }

        public int CanvasHeight { get; }

        public AnimationTimeline Animation { get; }

        public IGifFrame GetFrame(int index)
        {
            return _frames[index];
        }
    }
}
