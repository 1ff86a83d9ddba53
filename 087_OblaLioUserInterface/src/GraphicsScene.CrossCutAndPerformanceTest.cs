/*
 * Draws section-cut faces for active clip planes, highlights where visible solid bodies overlap,
 * renders the backdrop, and measures frame rate by spinning or panning the view.
 * DrawCrossCutInternal renders the bodies clipped by one plane at a time into an off-screen
 * surface, copies the result, and then draws that plane's quad with a section shader.
 * DrawBodyInterferenceInternal alternates between two float render targets, redrawing every solid
 * through InterferenceDrawBodies until an occlusion query finds no samples or the cycle limit is
 * reached, and then blends the highlight over the scene. TestPerformance times frames on the
 * calling thread. TestPerformanceAsync hands each new projection from a worker thread to the UI
 * thread, and the TestingPerformance and PerformanceReport.Busy flags stay set until the run
 * finishes.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Linq;
  using System.Xml.Serialization;

  using DxWrapper;
  using Matrix = OblaLio.Geometry.Matrix;
  using OblaLio.Geometry;

  /// <summary>
  /// Enables the display of 3D shapes on a <see cref="OblaLio.UserInterface.GraphicsControl"/>.
  /// </summary>
  /// <remarks>
  /// Methods provided to customize shape display include methods to override and functions to
  /// register in the <see cref="OblaLio.UserInterface.GraphicsControl.UserScene"/> property.
  /// </remarks>
  public abstract partial class GraphicsScene
  {
    /// <summary>
    /// Draws one cut face per clip plane, or only the last plane when extra is true.
    /// clipPlaneRendering must hold 6 vertices per plane, in plane order, because each plane's quad
    /// is located in the vertex buffer by its index times 6.
    /// </summary>
    protected void DrawCrossCutInternal(IAbstractView view, IComponent[] basePath, IPart rootPart, Matrix trans, RenderingMode renderingMode, bool extra)
    {
      // With no clip planes there is no cut, so nothing is drawn and no state changes.
      if (this.clipPlaneCount == 0)
        return;

      // n1 stays 1, so each draw covers one plane's 6 vertices. n0 moves with the loop index, so
      // the third plane (index 2) starts at vertex 12.
      int n1 = 1; // the clip plane we are drawing
      int n0 = 0; // index of the first clip plane to draw

      // The loop can overwrite this.clipPlaneCount and this.drawFullBody when extraPlane is set,
      // so these locals hold the values that bound the loop. drawFullBody is restored from its
      // local after the loop.
      int clipPlaneCount = this.clipPlaneCount;
      bool drawFullBody = this.drawFullBody;
      // An empty default clip-face color only sets useClipFaceColor. Otherwise a matte, fully
      // opaque material of that color is built and bound before any plane is drawn.
      var cc = OblaLio.UserSettings.Default.ClipFaceColor;
      if (cc.IsEmpty)
        useClipFaceColor = true;
      else
      {
        useClipFaceColor = false;
        SetBodyMaterial(cc, FinishStyle.Matte, 255);
        Gx.Device.SetMaterial(material);
      }

      int i = 0;

      DxWrapper.VertexBuffer clipPlaneBuffer = Gx.Device.ClipPlaneBuffer;
      // Locks room for 6 vertices per plane and copies them all in. The buffer must be unlocked
      // before the loop binds it as the vertex source.
      DxWrapper.Generic.GraphicsBuffer<DxWrapper.CustomVertex.PositionNormal> buff = clipPlaneBuffer.Lock<DxWrapper.CustomVertex.PositionNormal>(clipPlaneCount * 6, LockFlags.FastGeometryHint);

      for (; i < (clipPlaneCount * 6); ++i)
        buff[i] = clipPlaneRendering[i];

      clipPlaneBuffer.Unlock();

      // Tracks the color of the material currently bound, so a new material is built only when a
      // plane's color differs from the previous one.
      var color = cc;

      // clipPlanesA receives the planes other than the current one on each pass. With a single
      // plane there are no others, so clipPlanesB falls back to shaderEmptyClipPlanes.
      DxWrapper.ClipPlane[] clipPlanesA = new ClipPlane[this.shaderClipPlane.Length];
      DxWrapper.ClipPlane[] clipPlanesB = clipPlaneCount > 1 ? clipPlanesA : this.shaderEmptyClipPlanes;

      // loop over all the clip planes, but if c_doingExtra Else loop over subset: 1 if doingExtra
      if (extra)
        n0 = i = clipPlaneCount - 1;
      else
        n0 = i = 0;

      // Each pass renders the bodies clipped by plane i into deviceSurface, copies the picture
      // into etcSurface, and then draws plane i's quad twice with the section program while the
      // remaining planes stay active.
      for (; i < clipPlaneCount; ++i)
      {
        // A non-empty per-plane color overrides the default. For example, if plane 0 has no color
        // and plane 1 is red, plane 0 keeps the default material and plane 1 rebinds a red one.
        var colorI = shaderClipPlaneColor[i].IsEmpty ? cc : shaderClipPlaneColor[i];
        if (colorI != color)
        {
          color = colorI;
          if (color.IsEmpty)
            useClipFaceColor = true;
          else
          {
            useClipFaceColor = false;
            SetBodyMaterial(color, FinishStyle.Matte, 255);
            Gx.Device.SetMaterial(material);
          }
        }

        // setup clip planes for clip buffer rendering
        shaderClipPlane2[0] = this.shaderClipPlane3[i];

        // With extraPlane set, every plane except the last is drawn with a count one lower. The
        // last plane uses the full count and ORs showFullBody into drawFullBody, and these field
        // values feed the SetClipPlane call and depth state below.
        if (extraPlane)
        {
          if (i < (clipPlaneCount - 1))
            this.clipPlaneCount = clipPlaneCount - 1;
          else
          {
            this.clipPlaneCount = clipPlaneCount;
            this.drawFullBody |= showFullBody;
          }
        }

        DxWrapper.EffectHandle oldHandle;
        DxWrapper.Texture saveTexture;

        // convert to b clip codes only if i a1 clip plane
        if (this.shaderClipPlane3[i].Op == -1)
        {
          // Packs the other planes from shaderClipPlaneB, skipping i. With three planes and i = 1,
          // A[0] is plane 0 and A[1] is plane 2.
          int j1 = 0;

          for (int j = 0; j < clipPlaneCount; ++j)
          {
            if (j != i)
              clipPlanesA[j1++] = this.shaderClipPlaneB[j];
          }
        }
        else
        {
          // Does the same packing from shaderClipPlane when the current plane's Op is not -1.
          int j1 = 0;

          for (int j = 0; j < clipPlaneCount; ++j)
          {
            if (j != i)
              clipPlanesA[j1++] = this.shaderClipPlane[j];
          }
        }

        // Only the current plane, copied into shaderClipPlane2[0], clips the bodies while they are
        // rendered into deviceSurface.
        Gx.Device.SetClipPlane(1, 1, 0, shaderClipPlane2);

        // draw the face into the ETCTemp
        Gx.Device.SetRenderTarget(0, deviceSurface);
        Gx.Device.Viewport = viewPort;
        // Clears deviceSurface first, so only this plane's render remains before it is copied.
        Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

        SetDepthBuffer(DepthBuffer.SectionCut);

        this.RenderBodies(view, basePath, rootPart, trans, renderingMode);

        // Clears the section-cut depth buffer after use and switches back to the full one, so the
        // next plane's render starts from empty depth.
        ClearDepthBuffer();

        SetDepthBuffer(DepthBuffer.Full);

        // copy the backbuffer offScreen buffer and copy the clipBuffer this will become the backScene
        Gx.Device.SetRenderTarget(0, offscreenSurface);
        Gx.Device.Viewport = viewPort;

        // Copies the viewRect area of the freshly rendered face from deviceSurface into
        // etcSurface.
        Gx.Device.CopyColorBuffer(deviceSurface, etcSurface, viewRect);

        // Debug path only: reads etcSurface back into a system-memory surface and writes it out as
        // a PNG.
        if (debugSectionSurface)
        {
          int w = this.etcTexture.Width;
          int h = this.etcTexture.Height;

          DxWrapper.Surface surf2 = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);

          if (surf2 != null) // can happen during device lost
          {
            Gx.Device.GetRenderTargetData(etcSurface, surf2);

            using (GraphicsBuffer buffer = surf2.Lock(null, LockFlags.FastNoDirty))
            {
              if (buffer.Pitch != 0)
              {
                var bitmap = new Bitmap(w, h, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
              surf2.Unlock();
            }

            surf2.Dispose();
          }
        }

        // Picks the section program variant by whether a clip view is set. SetProgram returns the
        // previous handle, which is kept so it can be restored after the draws.
        if (this.HostWindow.IsClipViewSet)
          oldHandle = DxWrapper.Device.ShaderSectionClipView;
        else
          oldHandle = DxWrapper.Device.ShaderSection;

        oldHandle = Gx.Device.SetProgram(oldHandle);
        saveTexture = Gx.Device.SetTexture(0, etcTexture);

        {
          // Passes etcTexture's width and height in pixels to the program.
          Gx.Device.SetSectionSize(new DxWrapper.Vector2(etcTexture.Width, etcTexture.Height));
        }

        // The other planes, packed above, still clip the quad itself.
        Gx.Device.SetClipPlane(this.clipPlaneCount - 1, this.clipPlaneCount, 0, clipPlanesB);
        Gx.Device.SkipPlaneClip(0.999f);

        Gx.Device.BeginProgram();

        // Both draws of the same quad use the same blend state. They differ only in the second
        // DepthState argument (true, then false) and in the SkipPlaneClip value, which is set back
        // to 0 after the first draw.
        int saveBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
        int saveDepthState = Gx.Device.SetDepthState(Gx.DepthState(!this.drawFullBody, true));

        Gx.Device.SetVertexBuffer(0, clipPlaneBuffer, 0, CustomVertex.PositionNormal.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, n0 * 6, n1 * 6);

        Gx.Device.SetDepthState(Gx.DepthState(!this.drawFullBody, false));
        Gx.Device.SkipPlaneClip(0f);

        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, n0 * 6, n1 * 6);

        Gx.Device.EndProgram();

        // Restores texture, program, depth and blend state to what they were before this plane, so
        // the next pass starts from the same device state.
        Gx.Device.SetTexture(0, saveTexture);
        Gx.Device.SetProgram(oldHandle);
        Gx.Device.SetDepthState(saveDepthState);
        Gx.Device.SetBlendState(saveBlendState);

        // Keeps n0 equal to the next loop index, because n0 is the vertex offset of the next
        // plane's quad.
        ++n0;
      }

      // Restores drawFullBody and leaves the section-cut depth buffer cleared, with the full depth
      // buffer selected.
      this.drawFullBody = drawFullBody;
      SetDepthBuffer(DepthBuffer.SectionCut);
      ClearDepthBuffer();
      SetDepthBuffer(DepthBuffer.Full);
    }

    /// <summary>
    /// Draws every visible solid body and every visible solid mesh of each part.
    /// DrawBodyInterferenceInternal calls it three times per cycle, each time under a different
    /// program. One PushTransform at the start pairs with the PopTransform at the end.
    /// </summary>
    void InterferenceDrawBodies(System.Collections.Generic.List<RenderPartItem> partItems)
    {
      PushTransform();
      bool changedTransform = false;
      foreach (RenderPartItem part in partItems)
      {
        // A part with its own transform sets it, and the next identity part resets to identity.
        // For example, part A with transform T followed by part B with identity draws B
        // untransformed, not with T.
        if (!part.TransformIsIdentity)
        {
          changedTransform = true;
          SetTransform(part.Transform);
        }
        else if (changedTransform)
        {
          changedTransform = false;
          SetTransform(Matrix.Identity);
        }
        bool changedTransform2 = false;
        foreach (RenderBodyItem body in part.bodies)
        {
          if (body.visible && body.bodyType == DesignBodyType.Solid)
          {
            BodyDisplay bodyDisplay = body.actualBodyDisplay;
            if (bodyDisplay != null)
            {
              // This does a lazy creation
              // and sets it to the correct master.
              bodyDisplay.EnsureGraphics();

              // A body's pending transform is pushed on top of the part transform and popped right
              // after drawing, so it affects that body only.
              if (bodyDisplay.IsTransformPending)
              {
                changedTransform2 = true;
                PushTransform();
                AddTransform(bodyDisplay.PendingTransform);
              }

              bodyDisplay.DrawMesh(!body.showAmiMesh || GraphicsSceneContext.amiUseBodyGraphics);

              if (changedTransform2)
              {
                PopTransform();
                changedTransform2 = false;
              }
            }
          }
        }
        // Mesh items count only when their connected mesh reports IsSolid. A non-identity master
        // transform is pushed around that single draw.
        if (part.meshes != null)
        {
          foreach (RenderBodyItem body in part.meshes)
          {
            if (body.visible)
            {
              MeshDisplay meshDisplay = (MeshDisplay)body.actualBodyDisplay;
              if (meshDisplay != null && meshDisplay.ConnectedMesh != null && meshDisplay.ConnectedMesh.IsSolid)
              {
                meshDisplay.EnsureGraphics();
                if (!body.master.mesh.MasterTransform.IsIdentity)
                {
                  changedTransform2 = true;
                  PushTransform();
                  AddTransform(body.master.mesh.MasterTransform);
                }
                meshDisplay.DrawMesh(true);

                if (changedTransform2)
                {
                  PopTransform();
                  changedTransform2 = false;
                }
              }
            }
          }
        }
      }
      // Balances the PushTransform made at the start of the method.
      PopTransform(changedTransform);
    }

    /// <summary>
    /// Internal draw body interference
    /// </summary>
    protected void DrawBodyInterferenceInternal(IAbstractView view, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = view.GetRenderList(new RenderListBuildData(view, rootPart, basePath, trans, HostWindow));
      // A single visible body with no meshes cannot overlap anything, so the whole pass is
      // skipped.
      if (renderList != null && (renderList.visibleBodyItems.Length > 1 || (renderList.visibleMeshItems.Length > 0))) // this means there is interference!
      {
        // sectioned and clipView together pick one of four shader3 variants for the final
        // highlight pass.
        bool sectioned = ClipWithDatumPlane() || (!showFullBody && ((IHasSectionSiteReadOnly)HostWindow).ShowSection);
        bool clipView = HostWindow.IsClipViewSet;

        int textureW = etcTexture.Width;
        int textureH = etcTexture.Height;

        // Create these textures if they don't exist.
        if (overlapData[0].Texture == null || overlapData[0].Texture.Width < textureW || overlapData[0].Texture.Height < textureH)
        {
          overlapData[0].Delete();
          overlapData[1].Delete();
          overlapData[2].Delete();

          overlapData[0].Texture = DxWrapper.Gx.Device.CreateTexture(textureW, textureH, 1, DxWrapper.Usage.RenderTarget, DxWrapper.Format.R32F);
          overlapData[0].Surface = overlapData[0].Texture.GetSurfaceLevel(0);

          overlapData[1].Texture = DxWrapper.Gx.Device.CreateTexture(textureW, textureH, 1, DxWrapper.Usage.RenderTarget, DxWrapper.Format.R32F);
          overlapData[1].Surface = overlapData[1].Texture.GetSurfaceLevel(0);

          overlapData[2].Texture = DxWrapper.Gx.Device.CreateTexture(textureW, textureH, 1, DxWrapper.Usage.RenderTarget, DxWrapper.Format.R16F);
          overlapData[2].Surface = overlapData[2].Texture.GetSurfaceLevel(0);
        }

        DxWrapper.EffectHandle shader3;

        if (sectioned && clipView)
          shader3 = DxWrapper.Device.ShaderInterference3ClipClipView;
        else if (sectioned)
          shader3 = DxWrapper.Device.ShaderInterference3Clip;
        else if (clipView)
          shader3 = DxWrapper.Device.ShaderInterference3ClipView;
        else
          shader3 = DxWrapper.Device.ShaderInterference3;

        // Saves depth state, blend state and the depth target, and detaches the depth target. All
        // three are put back at the end.
        int saveDepth = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
        int saveState = Gx.Device.BlendState;
        Surface saveDepthBuffer = Gx.Device.SetDepthTarget(null);

        // Quality above zero draws with hitTestZBuffer as depth; otherwise tempDepthBuffer is
        // used.
        Surface drawDepth = Gx.Device.Quality > 0 ? hitTestZBuffer : this.tempDepthBuffer;

        {
          // blank the image
          Gx.Device.SetRenderTarget(0, etcSurface);
          Gx.Device.SetDepthTarget(drawDepth);
          Gx.Device.Viewport = viewPort;
          Gx.Device.Clear(ClearFlags.Target | ClearFlags.Zbuffer, 0, 1.0f, 0);

          Gx.Device.SetRenderTarget(0, overlapData[2].Surface);
          Gx.Device.Viewport = viewPort;
          Gx.Device.Clear(ClearFlags.Target, 0, 0, 0);
        }

        {
          // A strip of four clip-space corners, from (-1,-1) to (1,1), covers the whole viewport.
          DxWrapper.GraphicsBufferPosition b = Gx.Device.DynamicPosition;

          Gx.Device.DynamicSmall.Lock(4, b);

          b[0] = new CustomVertex.PositionOnly(-1, -1, 0);
          b[1] = new CustomVertex.PositionOnly(1, -1, 0);
          b[2] = new CustomVertex.PositionOnly(-1, 1, 0);
          b[3] = new CustomVertex.PositionOnly(1, 1, 0);

          Gx.Device.DynamicSmall.Unlock();
        }

        // Fills overlapData[0] with screenMinZ in its first channel through the full-screen quad,
        // so the first cycle reads a defined start value. The previous program is kept in
        // clearShader and restored at the end.
        DxWrapper.EffectHandle clearShader = Gx.Device.SetProgram(DxWrapper.Device.ShaderClearMin);

        Gx.Device.SetFillColor(new Vector4(screenMinZ, 0, 0, 0));

        Gx.Device.BeginProgram();

        Gx.Device.SetRenderTarget(0, overlapData[0].Surface);
        Gx.Device.Viewport = viewPort;
        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionOnly.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

        Gx.Device.EndProgram();

        ColorValue c = ColorValue.FromArgb(255, 255 / 5 * 4, 0, 0);
        // Builds the highlight material once; it is bound for every shader3 pass.
        Material material = new DxWrapper.Material()
        {
          Diffuse = c,
          Ambient = c,
          Specular = ColorValue.FromArgb(255 / 17, 255 * 3 / 5, 255 * 3 / 5, 255 * 3 / 5)
        };

        int currentIndex = 0;

        int cycle = 0;

        Vector2 size;

        size.X = (float)etcTexture.Width;
        size.Y = (float)etcTexture.Height;

        using (DxWrapper.OcclusionQuery async = Gx.Device.CreateOcclusionQuery())
        {
          // Each cycle has three passes. Pass 1 draws the bodies into the other ping-pong target
          // while reading the last one, with an occlusion query counting its samples. Pass 2 draws
          // into overlapData[2] while reading the new target. Pass 3 draws the highlight into
          // etcSurface while reading overlapData[2].
          while (true)
          {
            Gx.Device.SetBlendState(DxWrapper.Device.BlendStateOverlap1);

            Texture savedTexture = overlapData[currentIndex].Texture;

            // Alternates the targets. Cycle 0 reads 0 and writes 1, cycle 1 reads 1 and writes 0,
            // and so on.
            currentIndex = ((currentIndex + 1) % 2);

            Gx.Device.SetRenderTarget(0, overlapData[currentIndex].Surface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, Color.White.ToArgb(), 0.0f, 0);

            Gx.Device.SetProgram(Device.ShaderInterference1);
            Gx.Device.SetTexture(0, savedTexture);
            Gx.Device.SetSectionSize(size);

            async.Begin();

            Gx.Device.BeginProgram();

            InterferenceDrawBodies(renderList.parts);

            Gx.Device.EndProgram();

            async.End();

            // Stops as soon as pass 1 produces zero samples. WaitForData blocks until the query
            // result is available.
            if (async.WaitForData(true) == 0)
              break;

            // This check comes after pass 1, so pass 1 runs at most 102 times and passes 2 and 3
            // at most 101 times: cycle reaches 101 only after 101 full cycles.
            if (cycle > 100)
            {
              // unable to solve in 100 tries - get out of here.
              break;
            }

            // Debug path only: reads the new ping-pong target back as R32F values and scans them.
            if (debugSectionSurface)
            {
              // Dump image for debugging
              using (var surfaceRGBA = Gx.Device.CreateOffscreenPlainSurface(textureW, textureH, DxWrapper.Format.R32F))
              {
                if (surfaceRGBA != null) // can happen during device lost
                {
                  Gx.Device.GetRenderTargetData(overlapData[currentIndex].Surface, surfaceRGBA);
                  GraphicsBufferR32 buffer;
                  if (surfaceRGBA.Lock(null, LockFlags.FastNoDirty, out buffer))
                  {
                    for (int i = 0; i < textureW * textureH; ++i)
                    {
                      if (buffer[i] != 0)
                        break;
                    }
                    surfaceRGBA.Unlock();
                  }
                }
              }
            }

            Gx.Device.SetBlendState(DxWrapper.Device.BlendStateOverlap2);
            Gx.Device.SetRenderTarget(0, overlapData[2].Surface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.SetProgram(Device.ShaderInterference2);
            Gx.Device.SetTexture(0, overlapData[currentIndex].Texture);
            Gx.Device.SetSectionSize(size);

            Gx.Device.BeginProgram();

            InterferenceDrawBodies(renderList.parts);

            Gx.Device.EndProgram();

            // Debug path only: reads overlapData[2] back as R16F values and scans them.
            if (debugSectionSurface)
            {
              // Dump image for debugging
              using (var surfaceRGBA = Gx.Device.CreateOffscreenPlainSurface(textureW, textureH, DxWrapper.Format.R16F))
              {
                if (surfaceRGBA != null) // can happen during device lost
                {
                  Gx.Device.GetRenderTargetData(overlapData[2].Surface, surfaceRGBA);
                  GraphicsBufferR16 buffer;
                  if (surfaceRGBA.Lock(null, LockFlags.FastNoDirty, out buffer))
                  {
                    for (int i = 0; i < textureW * textureH; ++i)
                    {
                      if (buffer[i] != 0)
                        break;
                    }
                    surfaceRGBA.Unlock();
                  }
                }
              }
            }

            // Pass 3 uses DepthState3 and is switched back to DepthState0 afterward, because the
            // next cycle's passes expect DepthState0.
            Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
            Gx.Device.SetBlendState(DxWrapper.Device.BlendStateOverlap3);

            Gx.Device.SetRenderTarget(0, etcSurface);
            Gx.Device.Viewport = viewPort;

            Gx.Device.SetProgram(shader3);
            Gx.Device.SetMaterial(material);
            // Texture slot 1 is saved and restored around pass 3. Slot 0 still holds the pass 2
            // texture.
            Texture oldTexture = Gx.Device.SetTexture(1, overlapData[2].Texture);
            Gx.Device.SetSectionSize(size);

            Gx.Device.BeginProgram();

            InterferenceDrawBodies(renderList.parts);

            Gx.Device.EndProgram();

            Gx.Device.SetTexture(1, oldTexture);
            Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            cycle++;
          }
        }

        // Clears drawDepth while it is still bound, before the depth target is detached.
        Gx.Device.Clear(ClearFlags.Zbuffer, 0, 1.0f, 0);

        Gx.Device.SetDepthTarget(null);
        Gx.Device.SetRenderTarget(0, offscreenSurface);
        Gx.Device.Viewport = viewPort;

        // Debug path only: dumps the finished etcSurface highlight image as a PNG.
        if (debugSectionSurface)
        {
          int w = etcTexture.Width;
          int h = etcTexture.Height;

          using (var surf2 = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat))
          {
            if (surf2 != null) // can happen during device lost
            {
              Gx.Device.GetRenderTargetData(etcSurface, surf2);

              using (GraphicsBuffer buffer = surf2.Lock(null, LockFlags.FastNoDirty))
              {
                if (buffer.Pitch != 0)
                {
                  var bitmap = new Bitmap(w, h, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                  bitmap.Save("c:/tmp/000.png", System.Drawing.Imaging.ImageFormat.Png);
                }
                surf2.Unlock();
              }
            }
          }
        }

        Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

        // Textures only grow, so etcTexture can be larger than the view. With the view 800 wide
        // and the texture 1024, u runs to 0.78125, so only the drawn area is sampled.
        float widthScale = (float)viewRect.Width / (float)etcTexture.Width;
        float heightScale = (float)viewRect.Height / (float)etcTexture.Height;

        DxWrapper.GraphicsBufferTransformedTextured verts = Gx.Device.DynamicTransformedTextured;

        Gx.Device.DynamicSmall.Lock(4, verts);

        // Pre-transformed vertices are shifted by half a pixel, which aligns texel centers with
        // pixel centers in Direct3D 9.
        verts[0] = new DxWrapper.CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
        verts[1] = new DxWrapper.CustomVertex.TransformedTextured(-0.5f + viewRect.Width, -0.5f, 0, 1, widthScale, 0);
        verts[2] = new DxWrapper.CustomVertex.TransformedTextured(-0.5f, -0.5f + viewRect.Height, 0, 1, 0, heightScale);
        verts[3] = new DxWrapper.CustomVertex.TransformedTextured(-0.5f + viewRect.Width, -0.5f + viewRect.Height, 0, 1, widthScale, heightScale);

        Gx.Device.DynamicSmall.Unlock();

        Gx.Device.SetProgram(DxWrapper.Device.ShaderInterference4);

        // Blends the highlight over offscreenSurface with a scaled alpha. The previous alpha scale
        // is returned here and restored after the draw.
        float oldAlphaScale = Gx.Device.SetAlphaScale(0.47f);
        Gx.Device.SetTexture(0, etcTexture);

        Gx.Device.BeginProgram();

        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

        Gx.Device.EndProgram();

        Gx.Device.SetAlphaScale(oldAlphaScale);
        Gx.Device.SetBlendState(saveState);
        Gx.Device.SetDepthState(saveDepth);
        Gx.Device.SetProgram(clearShader);

        // Texture slot 0 is cleared rather than restored, and the original depth target is rebound
        // last.
        Gx.Device.SetTexture(0, null);

        Gx.Device.SetDepthTarget(saveDepthBuffer);
      }
    }

    /// <summary>
    /// Method that renders the backdrop (behind the model and camera).
    /// </summary>
    protected virtual void RenderBackground()
    {
      // Any custom renderer draws first; the Background render pass runs in every case.
      if (customBackgroundRenderer != null)
        customBackgroundRenderer.Render(this);
      Render(RenderPasses.Background);
    }

    /// <summary>
    /// An empty hook; derived scenes override it to fill the background.
    /// </summary>
    protected virtual void FillFormatBackground(System.Drawing.Color color, bool enableAlpha, bool enableZBuffer)
    {
    }

    /// <summary>
    /// Gets or sets a value that indicates whether this GraphicsScene instance is programmatically performing a perofrmance test.
    /// </summary>
    /// <value>True if performance testing is taking place; otherwise false.</value>
    public bool TestingPerformance { get; private set; }

    /// <summary>
    /// Tests the performance of drawing the graphics scene repeatedly by rotating the scene 360 degrees, or panning it back and forth, runCount times.
    /// </summary>
    /// <param name="useCommand">True to apply each rotation step through the view projection command and repaint; false to set the projection directly.</param>
    /// <param name="runCount">Determines the number of times the test is run averaging in the calculations/results.</param>
    /// <param name="showReport">Set to true to display a UI report of the performance results, or false to suppress the report and only report via Trace.</param>
    /// <returns>A double containing FPS (frames per second).</returns>
    public double TestPerformance(bool useCommand, int runCount, bool showReport)
    {
      // Set for the whole run and cleared in the finally block, even if drawing throws.
      this.TestingPerformance = true;

      GraphicsSceneContext.TestPerformanceRunCount = runCount;
      double fps;

      long milliseconds;

      // count becomes spin steps times runCount. For example, 36 steps per turn gives 10 degrees
      // per frame, and runCount 2 gives 72 frames.
      int count = GraphicsSceneContext.TestPerformanceSpinCnt;
      double angle = AngleHelper.ToRadians(360.0 / count);
      Matrix proj = this.Projection;
      Point3D center = this.SceneCenter;

      fps = 0.0;

      count *= runCount;

      // Projects the scene center to screen space. It then unprojects the viewport center and a
      // point TestPerformanceMoveCnt pixels to its right, at the same depth, so offset is the
      // world vector for that many pixels of panning.
      Point3D point1 = center;

      this.Project(ref point1);

      Point3D point2 = point1;

      int cx = this.viewRect.Width / 2;
      // Pan steps per direction. For example, with an 800-pixel view and a move count of 10, cx is
      // 400 and divisor is 40 steps each way.
      int divisor = cx / GraphicsSceneContext.TestPerformanceMoveCnt;

      point1.X = cx;
      point1.Y = this.viewRect.Height / 2;

      point2.X = point1.X + GraphicsSceneContext.TestPerformanceMoveCnt;
      point2.Y = point1.Y;
      point2.Z = point1.Z;

      this.Unproject(ref point1);
      this.Unproject(ref point2);

      Vector offset = point2 - point1;
      Matrix toOffsetAndBack = Matrix.CreateTranslation(offset);
      Matrix toBackAndOffset = Matrix.CreateTranslation(-offset);

      PerformanceReport.Busy = true;

      try
      {
        if (useCommand)
        {
          // The command path turns on physics markers and sketch constraint tips, applies each
          // step through SetViewProjectionCommand, and then repaints synchronously.
          this.drawPhysicsMarkersInternal = true;
          this.drawSketchConstraintTipsInternal = true;

          milliseconds = Stopwatch.ElapsedMilliseconds;

          for (int i = 0; i < count; i++)
          {
            // Rotates about the screen's vertical axis, mapped into world space by the inverse
            // projection, through the scene center.
            Direction dir = proj.Inverse * Direction.DirY;
            proj = proj * Matrix.CreateRotationAboutPoint(center, dir, angle);

            OblaLio.Commands.SetViewProjectionCommand.Execute(this, proj, false, false);

            if (this.wpfInterop)
            {
              // Refresh the image synchronously (not PaintOnRequest)
              this.wpfImage.Refresh();
            }
            else
            {
              this.PaintSceneInternal(this.Width, this.Height, true, true, true, true, true, false);
            }
          }

          milliseconds = Stopwatch.ElapsedMilliseconds - milliseconds;
        }
        else
        {
          milliseconds = Stopwatch.ElapsedMilliseconds;

          // Style 1 pans one way and then back by the same number of steps. count is rebuilt as
          // frames drawn, which is divisor times 2 times runCount.
          if (GraphicsSceneContext.TestPerformanceStyle == 1)
          {
            // do +- translate axis amount

            count = 0;

            for (int j = 0; j < runCount; ++j)
            {
              int i;

              for (i = 0; i < divisor; ++i)
              {
                proj *= toBackAndOffset;
                this.SetProjectionInternal(proj, true, true, true, false);
              }
              count += i;

              for (i = 0; i < divisor; ++i)
              {
                proj *= toOffsetAndBack;
                this.SetProjectionInternal(proj, true, true, true, false);
              }
              count += i;
            }
          }
          else
          {
            for (int i = 0; i < count; i++)
            {
              Direction dir = proj.Inverse * Direction.DirY;
              proj = proj * Matrix.CreateRotationAboutPoint(center, dir, angle);

              this.SetProjectionInternal(proj, true, true, true, false);
            }
          }

          milliseconds = Stopwatch.ElapsedMilliseconds - milliseconds;
        }

        // Frames per second from frames and elapsed milliseconds. For example, 72 frames in 1800
        // ms gives 40.
        fps = (double)count / milliseconds * 1000;

        // After a full 360-degree spin, or equal pans out and back, the final projection matches
        // the start up to rounding.
        this.Projection = proj;
      }
      catch (Exception ex)
      {
        // An exception suppresses the UI report. fps stays 0 if the exception came before the rate
        // was computed.
        showReport = false;
        GraphicsSceneContext.OnException(ex);
      }
      finally
      {
        this.TestingPerformance = false;
        PerformanceReport.Busy = false;
      }

      // Shows the UI report unless a journal is running. Otherwise the result goes to Trace,
      // provided no report window is open. The FPS text is updated in every case.
      if (showReport && !Session.Current.IsJournalRunning)
        PerformanceReport.ShowReport(this, fps);
      else if (!OblaLio.UserInterface.PerformanceReport.IsOpen)
        Trace.WriteLine(string.Format("gx: fps: {0:F2}, triangles: {1}\n", fps, this.renderedFacetCnt));
      OblaLio.ApplicationHelper.Instance.IMainForm.DebugDump.UpdateFpsText(fps);
      return fps;
    }

    /// <summary>
    /// Asynchronously tests the performance of drawing the graphics scene repeatedly by rotating the scene 360 degrees, or panning it back and forth, runCount times.
    /// </summary>
    /// <param name="runCount">Determines the number of times the test is run averaging in the calculations/results.</param>
    /// <param name="showReport">Determines if a UI pop up report is shown or suppressed. True shows results; false silently outputs to Trace.</param>
    public void TestPerformanceAsync(int runCount, bool showReport)
    {
      // Refuses to start a second run while one is in progress.
      if (this.TestingPerformance)
      {
        Trace.WriteLine("gx: testingPerformance");
        return;
      }

      // Both flags are set here and are cleared only by the worker's final callback posted to the
      // UI thread.
      this.TestingPerformance = true;

      Point3D center = this.SceneCenter;

      GraphicsSceneContext.TestPerformanceRunCount = runCount;
      PerformanceReport.Busy = true; // Prevents another report from opening.
      // A fresh AutoResetEvent, created unsignaled. In the WPF path the worker waits on it once
      // per frame, so each frame needs one Set before the worker can continue.
      GraphicsSceneContext.testSpeed = new System.Threading.AutoResetEvent(false);

      Matrix proj = this.Projection;

      // The center and the starting projection are captured on the calling thread before the
      // worker starts.
      System.Threading.ThreadStart threadStart = () => this.TestPerformanceThread(center, proj, runCount, showReport);

      System.Threading.Thread thread = new System.Threading.Thread(threadStart);
      thread.Name = "TestPerformanceThread";
      thread.Start();
    }

    /// <summary>
    /// Runs on the worker thread. It uses the same step arithmetic as TestPerformance, but hands
    /// each projection to the UI thread through HostWindow.SetMatrices(oldProj, proj) and times the
    /// whole run.
    /// </summary>
    void TestPerformanceThread(Point3D center, Matrix oldProj, int runCount, bool showReport)
    {
      int count = GraphicsSceneContext.TestPerformanceSpinCnt;
      double angle = AngleHelper.ToRadians(360.0 / count);

      var proj = this.Projection;

      double fps = 0.0;
      count *= runCount;

      Point3D point1 = center;

      this.Project(ref point1);

      Point3D point2 = point1;

      int cx = this.viewRect.Width / 2;
      int divisor = cx / GraphicsSceneContext.TestPerformanceMoveCnt;

      point1.X = cx;
      point1.Y = this.viewRect.Height / 2;

      point2.X = point1.X + GraphicsSceneContext.TestPerformanceMoveCnt;
      point2.Y = point1.Y;
      point2.Z = point1.Z;

      this.Unproject(ref point1);
      this.Unproject(ref point2);

      Vector offset = point2 - point1;
      Matrix toOffsetAndBack = Matrix.CreateTranslation(offset);
      Matrix toBackAndOffset = Matrix.CreateTranslation(-offset);

      long milliseconds;

      if (this.wpfInterop)
      {
        // Applies the current projection at Immediate priority before timing starts.
        wpfImage.Invoke(RefreshPriority.Immediate, () =>
        {
          this.HostWindow.SetMatrices(oldProj, this.Projection, false);
        });

        // When the image paints only on request, the per-frame hand-offs use Low priority;
        // otherwise they use Immediate.
        RefreshPriority refreshPriority = this.wpfImage.PaintOnRequest ? RefreshPriority.Low : RefreshPriority.Immediate;

        if (GraphicsSceneContext.TestPerformanceStyle == 1)
        {
          // do +- translate axis amount

          count = 0;

          milliseconds = Stopwatch.ElapsedMilliseconds;

          for (int j = 0; j < runCount; ++j)
          {
            int i;

            for (i = 0; i < divisor; ++i)
            {
              proj *= toBackAndOffset;
              // The lambda captures the proj variable itself, not a copy, so it applies whatever
              // value proj holds when the UI thread runs it.
              wpfImage.Invoke(refreshPriority, () =>
              {
                this.HostWindow.SetMatrices(oldProj, proj, false);
              });

              // paint and wait for update from UI thread
              GraphicsSceneContext.testSpeed.WaitOne();
            }
            count += i;

            for (i = 0; i < divisor; ++i)
            {
              proj *= toOffsetAndBack;
              wpfImage.Invoke(refreshPriority, () =>
              {
                this.HostWindow.SetMatrices(oldProj, proj, false);
              });

              // paint and wait for update from UI thread
              GraphicsSceneContext.testSpeed.WaitOne();
            }
            count += i;
          }
        }
        else
        {
          milliseconds = Stopwatch.ElapsedMilliseconds;

          for (int i = 0; i < count; i++)
          {
            Direction dir = proj.Inverse * Direction.DirY;
            proj = proj * Matrix.CreateRotationAboutPoint(center, dir, angle);
            wpfImage.Invoke(refreshPriority, () =>
            {
              this.HostWindow.SetMatrices(oldProj, proj, false);
            });

            // paint and wait for update from UI thread
            GraphicsSceneContext.testSpeed.WaitOne();
          }
        }
      }
      else
      {
        // In the non-WPF path, showBuffer shares the same captured proj. Each step waits for
        // Host.Invoke only and does not wait on the event.
        Action showBuffer = () =>
        {
          this.HostWindow.SetMatrices(oldProj, proj, false);
        };

        if (GraphicsSceneContext.TestPerformanceStyle == 1)
        {
          // do +- translate axis amount

          count = 0;

          milliseconds = Stopwatch.ElapsedMilliseconds;

          for (int j = 0; j < runCount; ++j)
          {
            int i;

            for (i = 0; i < divisor; ++i)
            {
              proj *= toBackAndOffset;
              this.Host.Invoke(showBuffer);
            }
            count += i;

            for (i = 0; i < divisor; ++i)
            {
              proj *= toOffsetAndBack;
              this.Host.Invoke(showBuffer);
            }
            count += i;
          }
        }
        else
        {
          milliseconds = Stopwatch.ElapsedMilliseconds;

          for (int i = 0; i < count; i++)
          {
            Direction dir = proj.Inverse * Direction.DirY;
            proj = proj * Matrix.CreateRotationAboutPoint(center, dir, angle);

            this.Host.Invoke(showBuffer);
          }
        }
      }

      // milliseconds is started inside every branch, so only the frame loops are timed, not the
      // setup.
      milliseconds = Stopwatch.ElapsedMilliseconds - milliseconds;

      fps = (double)count / milliseconds * 1000;

      if (this.wpfInterop)
      {
        // Posts the cleanup without waiting, so the worker thread ends here. TestingPerformance
        // stays true until the UI thread runs this callback.
        wpfImage.BeginInvoke(RefreshPriority.Normal, () =>
        {
          this.HostWindow.SetMatrices(proj, proj, false); // don't rotate, just move back with change matrices

          this.TestingPerformance = false;
          PerformanceReport.Busy = false;

          if (showReport && !Session.Current.IsJournalRunning)
            PerformanceReport.ShowReport(this, fps);
          else if (!PerformanceReport.IsOpen)
            Trace.WriteLine(string.Format("gx: fps: {0:F2}, triangles: {1}\n", fps, this.renderedFacetCnt));
          OblaLio.ApplicationHelper.Instance.IMainForm.DebugDump.UpdateFpsText(fps);
        });
      }
      else
      {
        // Does the same cleanup as the WPF branch above, posted through Host.BeginInvoke instead.
        this.Host.BeginInvoke(() =>
        {
          this.HostWindow.SetMatrices(proj, proj, false); // don't rotate, just move back with change matrices

          this.TestingPerformance = false;
          PerformanceReport.Busy = false;

          if (showReport && !Session.Current.IsJournalRunning)
            PerformanceReport.ShowReport(this, fps);
          else if (!OblaLio.UserInterface.PerformanceReport.IsOpen)
            Trace.WriteLine(string.Format("gx: fps: {0:F2}, triangles: {1}\n", fps, this.renderedFacetCnt));
          OblaLio.ApplicationHelper.Instance.IMainForm.DebugDump.UpdateFpsText(fps);
        });
      }
    }
  }
}

#pragma warning restore 1591
