using System.Windows.Media.Animation;

namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// A decoded GIF file: the size of its canvas, its frames composed onto that canvas, and the
    /// animation that steps a frame index through them at the file's frame delays.
    /// </summary>
    public interface IGifFile
    {
        int CanvasWidth { get; }

        int CanvasHeight { get; }

        /// <summary>
        /// Gets the animation of the frame index: frame i is shown from the sum of the delays of the frames before it.
        /// </summary>
        AnimationTimeline Animation { get; }

        /// <summary>
        /// Gets the frame at <paramref name="index"/>, composed onto the whole canvas.
        /// </summary>
        IGifFrame GetFrame(int index);
    }
}
