using System.Drawing;
using Color = System.Drawing.Color;
using DxWrapper;
using static DxWrapper.CustomVertex;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene
    {
        /// <summary>
        /// Draws a halo of the given colour around the faces and their edges, as the physics
        /// conditions' glow does: the faces are drawn flat in one colour off screen, the outline of
        /// that silhouette is found, blurred thickness pixels wide (first across, then down) and
        /// blended over the scene. Each part's transform, when it has one, is applied to its bodies.
        /// </summary>
        internal void GlowFaces(SelectedFacePartItem[] faces, Color color, int thickness)
        {
            Texture maskTexture = etcTexture;
            Surface maskSurface = etcSurface;
            Texture tmpTexture = TmpTexture;
            Surface tmpSurface = TmpSurface;
            int prevDepthState = Gx.Device.SetDepthState(Device.DepthState0);
            int prevBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
            int prevSamplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
            // The silhouette is not occluded by the scene's depth; the depth target comes back at
            // the end.
            Surface prevDepth = Gx.Device.SetDepthTarget(null);
            Surface prevTarget = Gx.Device.SetRenderTarget(0, maskSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);

            // The fixed flat colour only marks coverage; the halo takes the caller's colour when it
            // is blended back.
            material.Diffuse = new ColorValue(255, 255, 0);
            Gx.Device.SetMaterial(material);
            EffectHandle prevProgram = Gx.Device.SetProgram(Device.ShaderBodyFlat);
            PushTransform();
            Gx.Device.BeginProgram();
            bool transform = false;
            foreach (SelectedFacePartItem part in faces)
            {
                if (part.transform != null) { transform = true; SetTransform(part.transform); }
                else if (transform) { transform = false; SetTransform(1); }
                foreach (SelectedFaceBodyItem item in part.items)
                {
                    Gx.Device.DrawFacets(ref item.display.partDisplay.dxFaces, item.facets, item.display.strideSize);
                    Gx.Device.DrawLines(ref item.display.partDisplay.dxEdges, item.edges, PositionOnly.StrideSize);
                }
            }
            Gx.Device.EndProgram();
            PopTransform(transform);

            // One quad over the view. The texture may be larger than the view, so the texture
            // coordinates stop at the used fraction; the -0.5 offsets put texel centres on pixel
            // centres.
            float scaleW = (float)viewRect.Width / maskTexture.Width;
            float scaleH = (float)viewRect.Height / maskTexture.Height;
            GraphicsBufferTransformedTextured quad = Gx.Device.DynamicTransformedTextured;
            Gx.Device.DynamicSmall.Lock(4, quad);
            quad[0] = new TransformedTextured(-0.5f, -0.5f, 0.0f, 1.0f, 0, 0);
            quad[1] = new TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0.0f, 1.0f, scaleW, 0);
            quad[2] = new TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0.0f, 1.0f, 0, scaleH);
            quad[3] = new TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0.0f, 1.0f, scaleW, scaleH);
            Gx.Device.DynamicSmall.Unlock();

            // Outline: a Laplacian over the silhouette (centre -4, the four direct neighbours 1),
            // non-zero only along its border, into the temporary target.
            Gx.Device.SetRenderTarget(0, tmpSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);
            float oX = 1f / maskTexture.Width;
            float oY = 1f / maskTexture.Height;
            Vector4[] offset = new Vector4[9];
            offset[0] = new Vector4(0, 0, -4, 0);
            offset[1] = new Vector4(-oX, -oY, 0f, 0);
            offset[2] = new Vector4(0, -oY, 1f, 0);
            offset[3] = new Vector4(+oX, -oY, 0f, 0);
            offset[4] = new Vector4(-oX, 0, 1f, 0);
            offset[5] = new Vector4(+oX, 0, 1f, 0);
            offset[6] = new Vector4(-oX, +oY, 0f, 0);
            offset[7] = new Vector4(0, +oY, 1f, 0);
            offset[8] = new Vector4(+oX, +oY, 0f, 0);
            Gx.Device.SetProgram(Device.ShaderOutline1);
            Gx.Device.SetOutlineMtx(offset);
            Texture prevTexture = Gx.Device.SetTexture(0, maskTexture);
            Gx.Device.SetTexScale(new Vector2(scaleW, scaleH));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, null);

            // Horizontal half of the blur, thickness taps wide, from the outline back into the
            // mask target.
            Gx.Device.SetRenderTarget(0, maskSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1.0f, 0);
            Vector4[] taps = new Vector4[blurCnt];
            Gx.Device.SetProgram(Device.ShaderOutline2);
            SetBlurMtx(thickness, taps, 2.9f);
            Gx.Device.SetTexture(0, tmpTexture);
            Gx.Device.SetBlur1(thickness, taps, new Vector2(1f / tmpTexture.Width, 0));
            Gx.Device.SetTexScale(new Vector2((float)viewRect.Width / tmpTexture.Width, (float)viewRect.Height / tmpTexture.Height));
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            // Vertical half, blended in the caller's colour over the target that was active before.
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Gx.Device.SetRenderTarget(0, prevTarget);
            Gx.Device.Viewport = viewPort;
            Gx.Device.SetProgram(Device.ShaderOutline3);
            Gx.Device.SetBlur2(thickness, taps, new Vector2(0, 1f / maskTexture.Height));
            Gx.Device.SetTexture(0, maskTexture);
            Gx.Device.SetTexScale(new Vector2(scaleW, scaleH));
            Gx.Device.SetAlpha(1f);
            float prevScale = Gx.Device.SetAlphaScale(6f);
            material.Diffuse = (ColorValue)color;
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, TransformedTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();

            // Every state changed above is put back, so later drawing sees the state it had before.
            Gx.Device.SetAlphaScale(prevScale);
            Gx.Device.SetTexture(0, prevTexture);
            Gx.Device.SetProgram(prevProgram);
            Gx.Device.SetDepthTarget(prevDepth);
            Gx.Device.SetSamplerState(0, prevSamplerState);
            Gx.Device.SetBlendState(prevBlendState);
            Gx.Device.SetDepthState(prevDepthState);
        }
    }
}
