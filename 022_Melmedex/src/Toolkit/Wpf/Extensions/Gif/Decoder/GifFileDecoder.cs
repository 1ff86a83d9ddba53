using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// Decodes a GIF file with the WPF GIF decoder and composes its frames onto the logical screen
    /// (the canvas), as a GIF viewer shows them: each frame is drawn at its offset over what the
    /// previous frames left, transparent pixels keep what is below, and the frame's disposal
    /// method says what is left for the next frame (2: its area cleared, 3: the canvas as it was
    /// before the frame).
    /// </summary>
    public static class GifFileDecoder
    {
        /// <summary>
        /// A frame without a delay is shown for 1/10 s.
        /// </summary>
        private const int DefaultDelayMilliseconds = 100;

        public static IGifFile Decode(Uri uri)
        {
            return Decode(BitmapDecoder.Create(uri, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad));
        }

        public static IGifFile Decode(Stream stream)
        {
            return Decode(BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad));
        }

        private static IGifFile Decode(BitmapDecoder decoder)
        {
            var first = decoder.Frames[0];
            var screen = ContainerMetadata(decoder);
            var width = QueryInt(screen, "/logscrdesc/Width", first.PixelWidth);
            var height = QueryInt(screen, "/logscrdesc/Height", first.PixelHeight);
            var stride = width * 4;

            var canvas = new byte[stride * height];
            var frames = new List<IGifFrame>();
            var animation = new Int32AnimationUsingKeyFrames { RepeatBehavior = RepeatBehavior.Forever };
            var time = TimeSpan.Zero;

            for (var i = 0; i < decoder.Frames.Count; i++)
            {
                var frame = decoder.Frames[i];
                var metadata = frame.Metadata as BitmapMetadata;
                var left = QueryInt(metadata, "/imgdesc/Left", 0);
                var top = QueryInt(metadata, "/imgdesc/Top", 0);
                var delay = QueryInt(metadata, "/grctlext/Delay", 0) * 10;
                var disposal = QueryInt(metadata, "/grctlext/Disposal", 0);

                var before = disposal == 3 ? (byte[])canvas.Clone() : null;

                var pixels = new FormatConvertedBitmap(frame, PixelFormats.Bgra32, null, 0);
                var frameStride = pixels.PixelWidth * 4;
                var framePixels = new byte[frameStride * pixels.PixelHeight];
                pixels.CopyPixels(framePixels, frameStride, 0);

                for (var y = 0; y < pixels.PixelHeight && top + y < height; y++)
                {
                    for (var x = 0; x < pixels.PixelWidth && left + x < width; x++)
                    {
                        var source = y * frameStride + x * 4;
                        if (framePixels[source + 3] == 0)
                        {
                            continue;
                        }

                        Array.Copy(framePixels, source, canvas, (top + y) * stride + (left + x) * 4, 4);
                    }
                }

                frames.Add(new GifFrame((byte[])canvas.Clone(), stride));
                animation.KeyFrames.Add(new DiscreteInt32KeyFrame(i, KeyTime.FromTimeSpan(time)));
                time += TimeSpan.FromMilliseconds(delay > 0 ? delay : DefaultDelayMilliseconds);

                if (disposal == 2 && left < width)
                {
                    for (var y = top; y < top + pixels.PixelHeight && y < height; y++)
                    {
                        var start = y * stride + left * 4;
                        Array.Clear(canvas, start, Math.Min(pixels.PixelWidth, width - left) * 4);
                    }
                }
                else if (before != null)
                {
                    canvas = before;
                }
            }

            // The last frame is shown for its own delay before the animation starts over.
            animation.Duration = new Duration(time);

            return new GifFile(width, height, frames, animation);
        }

        /// <summary>
        /// Gets the metadata of the whole file (the logical screen), or null where the decoder has none.
        /// </summary>
        private static BitmapMetadata ContainerMetadata(BitmapDecoder decoder)
        {
            try
            {
                return decoder.Metadata;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a number from the GIF metadata; a query the file does not answer gives <paramref name="fallback"/>.
        /// </summary>
        private static int QueryInt(BitmapMetadata metadata, string query, int fallback)
        {
            try
            {
                var value = metadata?.GetQuery(query);
                return value != null ? Convert.ToInt32(value) : fallback;
            }
            catch (NotSupportedException)
            {
                return fallback;
            }
        }
    }
}
