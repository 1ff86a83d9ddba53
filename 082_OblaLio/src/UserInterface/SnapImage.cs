using System;
using System.Drawing;
using DxWrapper;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A sprite image drawn by SnapAnnotation: a textured screen-space quad centred on a screen
    /// point, sized by the view's DPI scale and tinted by a color.
    /// </summary>
    internal class SnapImage
    {
        /// <summary>
        /// Own copy of the source image; the caller disposes the source right after construction.
        /// </summary>
        private readonly Bitmap bitmap;

        private Texture texture;
        private float scale = 1f;
        private Texture oldTexture;
        private EffectHandle oldProgram;

        public SnapImage(Image image)
        {
            bitmap = new Bitmap(image);
        }

        /// <summary>
        /// Sets the sprite program and this image's texture; End puts the previous ones back.
        /// </summary>
        public void Begin(float dpiScale)
        {
            if (texture == null)
                texture = Gx.Device.CreateTexture(bitmap);
            scale = dpiScale;
            oldTexture = Gx.Device.SetTexture(0, texture);
            oldProgram = Gx.Device.SetProgram(Device.ShaderSprite);
            Gx.Device.BeginProgram();
        }

        /// <summary>
        /// Draws the image centred on the screen point; an empty tint draws it untinted.
        /// </summary>
        public void Draw(Point3D screenPt, Color tint)
        {
            float width = bitmap.Width * scale;
            float height = bitmap.Height * scale;
            // whole pixels, less half a pixel, line texels up with pixel centres
            float x = (float)Math.Floor(screenPt.X - width / 2 + 0.5) - 0.5f;
            float y = (float)Math.Floor(screenPt.Y - height / 2 + 0.5) - 0.5f;
            int color = (tint.IsEmpty ? Color.White : tint).ToArgb();

            GraphicsBufferTransformedColoredTextured gb = Gx.Device.DynamicTransformedColoredTextured;
            Gx.Device.DynamicSmall.Lock(4, gb);
            gb[0] = new CustomVertex.TransformedColoredTextured(x, y, 0.0f, 1.0f, color, 0, 0);
            gb[1] = new CustomVertex.TransformedColoredTextured(x + width, y, 0.0f, 1.0f, color, 1, 0);
            gb[2] = new CustomVertex.TransformedColoredTextured(x, y + height, 0.0f, 1.0f, color, 0, 1);
            gb[3] = new CustomVertex.TransformedColoredTextured(x + width, y + height, 0.0f, 1.0f, color, 1, 1);
            Gx.Device.DynamicSmall.Unlock();

            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColoredTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        }

        public void End()
        {
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, oldTexture);
            Gx.Device.SetProgram(oldProgram);
            oldTexture = null;
            oldProgram = null;
        }
    }
}
