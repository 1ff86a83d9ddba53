using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Annotation rendering routines used while snapping
    /// </summary>
    public static class SnapAnnotation
    {
        /// <summary>
        /// Cache of loaded sprite images keyed by resource name; each resource is read from the
        /// assembly once and kept for the life of the process. Not synchronized, so callers are
        /// expected to use it from a single thread.
        /// </summary>
        private static IDictionary<string, SnapImage> imageDictionary = new Dictionary<string, SnapImage>();

        /// <summary>
        /// Renders a sprite given an image resource and model point to render at
        /// </summary>
        public static void RenderSprite(IGraphics render, string imageResource, Point3D modelPt)
        {
            RenderSprite(render, imageResource, modelPt, Vector.Zero, Color.Empty);
        }

        private static SnapImage GetSnapImage(string imageResource)
        {
            SnapImage img;
            // On a miss the manifest stream is decoded and wrapped in a SnapImage. The source
            // Image is disposed right after, so SnapImage must not keep a reference to it.
            if (!imageDictionary.TryGetValue(imageResource, out img))
            {
                using (var stream = typeof(SnapAnnotation).Module.Assembly.GetManifestResourceStream(imageResource))
                using (var image = Image.FromStream(stream))
                    img = new SnapImage(image);
                // Added only after the image loads, so a failed load leaves no entry and is
                // retried on the next call.
                imageDictionary.Add(imageResource, img);
            }
            return img;
        }

        /// <summary>
        /// Renders a sprite given an image resource, in model space, with a 2D screen
        /// offset and optional tint color
        /// </summary>
        public static void RenderSprite(IGraphics render, string imageResource, Point3D modelPt, Vector screenOffset, Color tint)
        {
            Point3D p = modelPt;

            // Points that cannot be projected to the screen are skipped without drawing anything.
            if (render.TryGetScreenPoint(ref p))
                RenderSpriteInScreenSpace(render, imageResource, p + screenOffset, tint);
        }

        /// <summary>
        /// Renders a sprite, in screen space, given the point in screen space and an optional tint color
        /// </summary>
        public static void RenderSpriteInScreenSpace(IGraphics render, string imageResource, Point3D screenPt, Color tint)
        {
            // Any failure is traced and swallowed so a sprite problem never interrupts drawing. If
            // it throws after the state changes, the depth and blend state are still restored.
            try
            {
                // preserve existing device state
                int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                // Each setter returns the previous state, which is put back after drawing.
                int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                try
                {
                    var img = GetSnapImage(imageResource);

                    // Begin and End bracket the draws, and the sprite is sized by the view's DPI
                    // scale.
                    img.Begin(render.DpiScale);

                    try
                    {
                        // render the sprite
                        img.Draw(screenPt, tint);
                    }
                    finally
                    {
                        img.End();
                    }
                }
                finally
                {
                    // restore device state
                    Gx.Device.SetBlendState(blendState);
                    // Restored in the reverse order of setting.
                    Gx.Device.SetDepthState(depthState);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.Message);
                Trace.WriteLine(exc.StackTrace);
            }
        }

        /// <summary>
        /// Renders sprites at the points in the given ICollection at model space, with an optional screen offset and color tint
        /// </summary>
        public static void RenderSprites(IGraphics render, string imageResource, ICollection<Point3D> modelPoints, Vector screenOffset, Color tint)
        {
            // An empty collection returns before any device state or image work.
            if (modelPoints.Count == 0)
                return;

            try
            {
                // preserve existing device state
                int depthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                try
                {
                    var img = GetSnapImage(imageResource);

                    img.Begin(render.DpiScale);

                    try
                    {
                        // render the sprites
                        foreach (Point3D p_model in modelPoints)
                        {
                            Point3D p = p_model;
                            // Each point is projected on its own, so points that fail to project are
                            // dropped while the rest still draw. The offset is applied in screen units
                            // after projection.
                            if (render.TryGetScreenPoint(ref p))
                                img.Draw(p + screenOffset, tint);
                        }
                    }
                    finally
                    {
                        img.End();
                    }
                }
                finally
                {
                    // restore device state
                    Gx.Device.SetBlendState(blendState);
                    Gx.Device.SetDepthState(depthState);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.Message);
                Trace.WriteLine(exc.StackTrace);
            }
        }

        /// <summary>
        /// Renders the "Extension line" indicators given two model points
        /// </summary>
        public static void RenderExtensionLine(IGraphics render, Point3D[] line)
        {
            render.DrawLine(line, LineAppearance.SnapExtensionLine);
        }

        /// <summary>
        /// Renders a distance measure text near the given model point
        /// </summary>
        public static void RenderDistance(IGraphics render, IUnits units, double value, Point3D modelPt)
        {
            string text = Length.Format(value, units);

            render.DrawText(text, modelPt, distaneTextOffset, System.Drawing.Color.Empty);
        }
        /// <summary>
        /// Screen offset in pixels from the projected point to the distance text.
        /// </summary>
        static readonly Vector distaneTextOffset = new Vector(55, 30, 0);

        /// <summary>
        /// Renders the angle value near the given PT and returns screen rect
        /// </summary>
        public static Rectangle RenderAngle(IGraphics render, bool measurOnly, IUnits units, double angleRadians, Point3D modelPt)
        {
            string text = Angle.Format(angleRadians, units);
            // The first flag is false when measurOnly is true; the other flags are fixed.
            var textOptions = new TextDrawingOptions(!measurOnly, true, false, false, false, 0);

            LengthDimensionHelper.DrawText(render, System.Drawing.Color.Black, text, modelPt, textOptions, angleTextOffset, out var rect);
            return rect;
        }
        /// <summary>
        /// Pixel offset of the angle text from the projected point.
        /// </summary>
        static System.Drawing.Point angleTextOffset = new System.Drawing.Point(80, 60);
    }
}
