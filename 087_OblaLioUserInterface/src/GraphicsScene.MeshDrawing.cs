/*
 * Draws one mesh body as a highlight or selection overlay, and lists the render-list bodies that
 * belong to a part. DrawMeshInternal first takes the body's display, color and transform. Then it
 * takes one of two routes. With glow on, it draws an offscreen white silhouette, edge-filters and
 * blurs it, and blends it over the scene in the selection color. With glow off, it draws layered
 * translucent passes and edges, each branch picking its own shader, texture and alphas. Device
 * states, textures and programs are saved before each route and set back after it. The
 * WalkVisibleMeshes pair builds a render list for a view and then filters it by part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;


namespace OblaLio.UserInterface
{
  /// <summary>
  /// Encapsulates the visual elements of the OblaLio application.
  /// </summary>
  public abstract partial class GraphicsScene: ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable 
  {
    /// <summary>
    /// Draw a mesh for a <see cref="RenderBody"/>
    /// </summary>
    /// <param name="mesh">Mesh to draw</param>
    /// <param name="subItem">Mesh-related info</param>
    /// <param name="selectionStyle">selection style</param>
    /// <param name="showSpotOnly">Flag showing that spot selection should be done for mesh at the cursor coordinates</param>
    internal void DrawMeshInternal(IMesh mesh, RenderBodyItem subItem, SelectionStyle selectionStyle, bool showSpotOnly)
    {
      // The display comes from the render item when no mesh is given, otherwise from the scene
      // context. A null display returns at once, before any shader or transform change, so nothing
      // needs restoring.
      BodyDisplay meshDisplay;
      if (mesh == null)
        meshDisplay = subItem.actualBodyDisplay;
      else
        meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);

      if (meshDisplay == null)
        return;

      // Read here but used only in the glow route's color choice.
      var isSecondarySelectionType = (HostWindow.NextSelectionType & SelectionType.Secondary) != 0;
      // Spot-only drawing turns off all three kinds of edges, so a spot highlight never draws edge
      // lines.
      var showMeshEdges = !showSpotOnly && HostWindow.EdgeDisplayOptions.ShowMeshEdges;
      var showMeshOpenEdges = !showSpotOnly && HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges;
      var showMeshNonManifoldEdges = !showSpotOnly && HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges;
      // The mesh highlight scheme stays in the shader for the whole call. The scene scheme is put
      // back at the end of the method.
      graphicsDevice.UpdateMeshHighLightShader(meshHighlightColorScheme);
      meshDisplay.EnsureGraphics();

      Color color = Color.Empty;
      Color boundaryColor;
      // A null mesh means the render item is already placed, so identity is used. A transform is
      // pushed only when it is not identity, and transFormed must stay true for the matching
      // PopTransform at the end.
      var trans = mesh == null ? Matrix.Identity : mesh.MasterTransform;
      var transFormed = !trans.IsIdentity;
      if (transFormed)
      {
        PushTransform();
        AddTransform(trans);
      }
      var connectedMesh = meshDisplay.ConnectedMesh;
      bool solid;
      // Without a mesh, color and solidity come from the render item. With a mesh, the color is
      // the overlay appearance resolved over the mesh color, and the mesh counts as solid only if
      // its connected mesh exists and is solid.
      if (mesh == null)
      {
        color = subItem.bodyColor.Color;
        solid = subItem.bodyType == DesignBodyType.Solid;
      }
      else
      {
        OverlayAppearance appearance = HostWindow.GetOverlayAppearance(mesh);
        IHasVisualOverride visualOverrides = ((IHasVisualOverrideProvider)HostWindow).VisualOverrides;
        color = appearance.ResolveColor(AppearanceHelper.GetColor(mesh, visualOverrides));
        solid = connectedMesh != null && connectedMesh.IsSolid;
      }

      // In the custom scheme the fill and boundary are both the primary highlight color, and edge
      // display is left as the host window set it.
      if (meshHighlightColorScheme == HighlightColorScheme.Custom)
      {
        boundaryColor = color = facePrimaryHighlightColor;
      }
      else
      {
        // For a near-gray color (saturation under 0.0001) the hue is set to 120 and the saturation
        // is left alone. Any other color is pushed to full saturation. Example: a mid red gives a
        // pale red fill at lightness 0.85 and a dark red boundary at 0.2, with the same hue and
        // saturation.
        var allowHueChange = (ColorHls)color;
        if (allowHueChange.Saturation < 0.0001)
          allowHueChange.Hue = 120;
        else
          allowHueChange.Saturation = 1.0f;
        allowHueChange.Light = 0.85f;
        color = (Color)allowHueChange;
        allowHueChange.Light = 0.2f;
        boundaryColor = (Color)allowHueChange;

        // Outside the custom scheme, regular mesh edges are never drawn, whatever the edge options
        // say.
        showMeshEdges = false;
      }
      // Glow route. The passes switch between the etcSurface and TmpSurface targets, and each pass
      // samples the texture of the other pair: silhouette, outline, horizontal blur, vertical
      // blur, then the composite onto the original target.
      if (HostWindow.IsGlowBodyEnabled)
      {
        var tmpTexture = etcTexture;
        var tmpSurface = etcSurface;
        var tmpTexture2 = TmpTexture;
        var tmpSurface2 = TmpSurface;
        // Each old state is kept from its setter's return value and restored after the composite
        // draw.
        int oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);
        int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
        int oldSamplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFpA1);
        var oldDepthBuffer = this.SetDepthBuffer(0);

        // The original render target is kept so the final glow can be drawn back into it.
        var oldRenderTarget = Gx.Device.SetRenderTarget(0, tmpSurface);
        Gx.Device.Viewport = viewPort;
        Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
        // A white diffuse color makes the silhouette of the mesh and its regular edges white on
        // the cleared target, which the outline filter then reads.
        material.Diffuse = new ColorValue(255, 255, 255);
        Gx.Device.SetMaterial(material);
        Gx.Device.SetProgram(Device.ShaderBodyFlat);
        Gx.Device.BeginProgram();
        meshDisplay.DrawMesh();
        meshDisplay.DrawRegularEdges();
        Gx.Device.EndProgram();

        if (debugSectionSurface) // selection display test
        {
          int w = tmpTexture.Width, h = tmpTexture.Height;
          var s = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
          if (s != null)
          {
            Gx.Device.GetRenderTargetData(tmpSurface, s);
            using (var buffer = s.Lock(null, LockFlags.ReadOnly))
            {
              if (buffer.Pitch != 0)
              {
                var bitmap = new System.Drawing.Bitmap(w, h, buffer.Pitch,
                  System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                bitmap.Save("c:/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
              s.Unlock();
            }
            s.Dispose();
          }
        }

        Gx.Device.SetRenderTarget(0, tmpSurface2);
        Gx.Device.Viewport = viewPort;
        Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
        // A full-view quad of four pre-transformed vertices, drawn as a triangle strip. It is
        // written once and reused by the outline, both blur passes and the glow pass. For an
        // 800×600 view the corners are (-0.5,-0.5) and (799.5,599.5). The half-pixel shift lines
        // pixel centers up with texel centers, and the texture coordinates run from 0 to 1.
        GraphicsBufferTransformedTextured vertices = Gx.Device.DynamicTransformedTextured;
        Gx.Device.DynamicSmall.Lock(4, vertices);
        vertices[0] = new CustomVertex.TransformedTextured(-0.5f, -0.5f, 0, 1, 0, 0);
        vertices[1] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, -0.5f, 0, 1, 1, 0);
        vertices[2] = new CustomVertex.TransformedTextured(-0.5f, viewRect.Height - 0.5f, 0, 1, 0, 1);
        vertices[3] = new CustomVertex.TransformedTextured(viewRect.Width - 0.5f, viewRect.Height - 0.5f, 0, 1, 1, 1);
        Gx.Device.DynamicSmall.Unlock();

        Gx.Device.SetProgram(Device.ShaderBodyOutline);
        // A 3×3 filter kernel: x and y are one-texel offsets and z is the weight. The four side
        // neighbours weigh 1, the center −4 and the corners 0. The weights sum to zero, so flat
        // areas of the silhouette give zero and only its borders give a response.
        var outline = new Vector4[9];
        // One texel in texture coordinates. For a 1024-wide texture dx is about 0.000977.
        var dx = 1 / (float)tmpTexture.Width;
        var dy = 1 / (float)tmpTexture.Height;
        outline[0] = new Vector4(-dx, -dy, 0, 0);
        outline[1] = new Vector4(0, -dy, 1, 0);
        outline[2] = new Vector4(dx, -dy, 0, 0);
        outline[3] = new Vector4(-dx, 0, 1, 0);
        outline[4] = new Vector4(0, 0, -4, 0);
        outline[5] = new Vector4(dx, 0, 1, 0);
        outline[6] = new Vector4(-dx, dy, 0, 0);
        outline[7] = new Vector4(0, dy, 1, 0);
        outline[8] = new Vector4(dx, dy, 0, 0);
        Gx.Device.SetOutlineMtx(outline);

        var oldTexture = Gx.Device.SetTexture(0, tmpTexture);
        // The texture can be larger than the view, so the quad's 0–1 coordinates are scaled to
        // cover only the used part. An 800-pixel view in a 1024 texture gives a scale of 0.78125.
        Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));
        Gx.Device.BeginProgram();
        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        Gx.Device.EndProgram();
        Gx.Device.SetTexture(0, null);

        if (debugBlur) //outline display test
        {
          int w = tmpTexture.Width, h = tmpTexture.Height;
          var s = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
          if (s != null)
          {
            Gx.Device.GetRenderTargetData(tmpSurface2, s);
            using (var buffer = s.Lock(null, LockFlags.ReadOnly))
            {
              if (buffer.Pitch != 0)
              {
                var bitmap = new System.Drawing.Bitmap(w, h, buffer.Pitch,
                  System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                bitmap.Save("c:/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
              s.Unlock();
            }
            s.Dispose();
          }
        }

        Gx.Device.SetRenderTarget(0, tmpSurface);
        Gx.Device.Viewport = viewPort;
        Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);

        // Horizontal blur pass, with blurCnt weights from SetBlurMtx and a one-texel step along x.
        // The program begun here is not ended until after the vertical pass draw, so both blur
        // draws run inside one BeginProgram/EndProgram pair.
        Gx.Device.SetProgram(Device.ShaderBlur);
        Gx.Device.SetTexture(0, tmpTexture2);
        Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture2.Width, viewRect.Height / (float)tmpTexture2.Height));
        var blurMtx = new Vector4[blurCnt];
        SetBlurMtx(blurCnt, blurMtx, 2.9f);
        Gx.Device.SetBlur1(blurCnt, blurMtx, new Vector2(1 / (float)tmpTexture2.Width, 0));
        Gx.Device.BeginProgram();
        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        Gx.Device.SetTexture(0, null);

        if (debugBlur) //blur display test
        {
          int w = tmpTexture.Width, h = tmpTexture.Height;
          var s = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
          if (s != null)
          {
            Gx.Device.GetRenderTargetData(tmpSurface, s);
            using (var buffer = s.Lock(null, LockFlags.ReadOnly))
            {
              if (buffer.Pitch != 0)
              {
                var bitmap = new System.Drawing.Bitmap(w, h, buffer.Pitch,
                  System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                bitmap.Save("c:/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
              s.Unlock();
            }
            s.Dispose();
          }
        }
        // Vertical blur pass, inside the same program run. Only the target, texture, scale and a
        // one-texel y step change before the draw.
        Gx.Device.SetRenderTarget(0, tmpSurface2);
        Gx.Device.Viewport = viewPort;
        Gx.Device.Clear(ClearFlags.Target, 0, 1, 0);
        Gx.Device.SetTexture(0, tmpTexture);
        Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture.Width, viewRect.Height / (float)tmpTexture.Height));
        Gx.Device.SetBlur2(new Vector2(0, 1 / (float)tmpTexture.Height));
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        Gx.Device.EndProgram();

        if (debugBlur) //blur display test
        {
          int w = tmpTexture.Width, h = tmpTexture.Height;
          var s = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
          if (s != null)
          {
            Gx.Device.GetRenderTargetData(tmpSurface2, s);
            using (var buffer = s.Lock(null, LockFlags.ReadOnly))
            {
              if (buffer.Pitch != 0)
              {
                var bitmap = new System.Drawing.Bitmap(w, h, buffer.Pitch,
                  System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer);
                bitmap.Save("c:/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
              s.Unlock();
            }
            s.Dispose();
          }
        }

        // Composite pass. The glow shader samples the final blurred texture and draws it onto the
        // original render target with the blend state set at the start of this route. The alpha
        // scale is set to 6 just for this draw and then restored.
        Gx.Device.SetRenderTarget(0, oldRenderTarget);
        Gx.Device.Viewport = viewPort;
        Gx.Device.SetProgram(Device.ShaderGlow);
        Gx.Device.SetTexture(0, tmpTexture2);
        Gx.Device.SetTexScale(new Vector2(viewRect.Width / (float)tmpTexture2.Width, viewRect.Height / (float)tmpTexture2.Height));
        float alphaScale = Gx.Device.SetAlphaScale(6);

        // In a highlight, a secondary selection type wins over the style. Otherwise the
        // selected-highlight color is used for primary, secondary or custom styles, and the plain
        // highlight color for the rest. In a selection, a body that is both primary and secondary
        // gets an even 50/50 mix of the two select colors.
        if (selectionStyle.IsHighlight)
        {
          if (isSecondarySelectionType)
            material.Diffuse = ColorValue.FromColor(faceSecondaryHighlightColor);
          else if (selectionStyle.IsPrimaryOrSecondaryOrCustom)
            material.Diffuse = ColorValue.FromColor(facePrimaryHighlightSelected);
          else
            material.Diffuse = ColorValue.FromColor(facePrimaryHighlightColor);
        }
        else if (selectionStyle.IsPrimaryAndSecondary)
          material.Diffuse = ColorValue.Mix((ColorValue)faceSecondarySelectColor, (ColorValue)facePrimarySelectColor, .5f);
        else if (selectionStyle.IsSecondary)
          material.Diffuse = ColorValue.FromColor(faceSecondarySelectColor);
        else
          material.Diffuse = ColorValue.FromColor(facePrimarySelectColor);
        Gx.Device.SetMaterial(material);
        Gx.Device.BeginProgram();
        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedTextured.StrideSize);
        Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
        Gx.Device.EndProgram();
        Gx.Device.SetAlphaScale(alphaScale);
        Gx.Device.SetTexture(0, oldTexture);
        Gx.Device.SetDepthState(oldDepthState);
        Gx.Device.SetBlendState(oldBlendState);
        Gx.Device.SetSamplerState(0, oldSamplerState);
        SetDepthBuffer(oldDepthBuffer);
      }
      else
      {
        // The spot size is 45 only for a spot-only highlight. Every other case passes 0.
        float spotSize = 0;
        if (showSpotOnly && selectionStyle.IsHighlight)
          spotSize = 45;

        // These copies may be replaced per branch for the fill, while the edge colors below are
        // always derived from the unmodified color.
        var actualColor = color;
        var actualBoundaryColor = boundaryColor;
        // Layered passes, repeated in all three branches: a depth-only pass into the freshly
        // cleared temporary depth buffer, edges, a translucent pass with DepthState2, then the
        // temporary buffer is cleared, the main one set back, and a second translucent pass is
        // drawn, followed by edges again. The branches
        // differ only in shader, texture, edge lightness and pass alphas.
        if (selectionStyle.IsHighlight && selectionStyle.IsPrimaryOrSecondary)
        {
          // Custom scheme, primary or custom style: the fill becomes the selected mesh highlight
          // color. The boundary color passed to the shader is unchanged.
          if (selectionStyle.IsPrimaryOrCustom && meshHighlightColorScheme == HighlightColorScheme.Custom)
            actualColor = meshPrimaryHighlightSelected;

          Texture textureToSet;
          EffectHandle shader;
          // A spot highlight uses the spot shader and highlight texture. A full highlight uses the
          // select-highlight shader and texture.
          if (showSpotOnly)
          {
            shader = graphicsDevice.ShaderMeshHighLightSpot;
            textureToSet = GraphicsDevice.MeshHighLightTexture;
          }
          else
          {
            shader = graphicsDevice.ShaderMeshHighLightSelect;
            textureToSet = GraphicsDevice.MeshHighLightSelectTexture;
          }
          // The return value is not used here, so the program set back at the end of this branch
          // is the shader chosen above.
          SetHighLightShader(shader, actualColor, actualBoundaryColor);
          var oldHighLightTexture = Gx.Device.SetTexture(0, textureToSet);
          Gx.Device.SetSpotSize(spotSize);
          // For solid bodies, the biased, cull-none render state wraps each first-layer mesh pass
          // and is reset to default right after it. The second-layer pass on the main buffer runs
          // in the state in effect on entry.
          int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          SetDepthBuffer(DepthBuffer.Temp);
          ClearDepthBuffer();
          // Only this branch uses a blending blend state for the first pass. The blend state on
          // entry is restored right after this draw.
          int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          Gx.Device.SetBlendState(oldBlendState);

          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          // In the highlight branch the boundary color is brightened by 1.85×, so a lightness of
          // 0.4 becomes 0.74. It has alpha 150. It stays Empty when regular edges are off, and
          // then it is never used.
          ColorHls outlineColor;
          ColorValue boundaryColorF = ColorValue.Empty;
          if (showMeshEdges)
          {
            outlineColor = (ColorHls)actualColor;
            outlineColor.Light *= 1.85f;
            boundaryColorF = ColorValue.FromColor(150, (Color)outlineColor);
          }

          // Occluded edges use the base color at a fixed lightness of 0.85 and the
          // occludedEdgeAlpha alpha. The other two branches use a dark 0.15.
          outlineColor = (ColorHls)color;
          outlineColor.Light = 0.85f;
          ColorValue edgeColor = ColorValue.FromColor(occludedEdgeAlpha, (Color)outlineColor);
          EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderEdge);
          Gx.Device.SetLineColor(edgeColor);
          Gx.Device.BeginProgram();
          // The line color switches to the boundary color only for regular edges and back again,
          // so laminar and non-manifold edges are always drawn in the edge color.
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          Gx.Device.SetProgram(oldProgram);

          Gx.Device.SetDepthState(Device.DepthState2);
          // frontColor and backColor are fields changed in place. Every branch sets their alpha
          // before each SetHighlightParams call, so values left from an earlier call are not read.
          // This branch uses 0.4, then 0.6.
          frontColor.W = 0.4f; backColor.W = 0.4f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          // The temporary depth buffer is cleared and the main one set back before the second
          // translucent pass, so this pass is not depth-tested against the first.
          ClearDepthBuffer();
          SetDepthBuffer(DepthBuffer.Main);
          frontColor.W = 0.6f; backColor.W = 0.6f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();

          Gx.Device.SetProgram(Device.ShaderEdge);
          Gx.Device.SetLineColor(edgeColor);
          Gx.Device.BeginProgram();
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          // Restores the texture and the depth state saved in this branch, and leaves the chosen
          // highlight shader as the current program.
          Gx.Device.SetTexture(0, oldHighLightTexture);
          Gx.Device.SetProgram(shader);
          Gx.Device.SetDepthState(oldDepthState);
        }
        else if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondary || selectionStyle.IsPrimaryAndSecondary)
        {
          // Plain highlights (not primary or secondary) and bodies that are both primary and
          // secondary share this branch. The spot and full cases differ only in shader and use the
          // same texture.
          Texture textureToSet;
          EffectHandle shader;
          if (showSpotOnly)
          {
            shader = graphicsDevice.ShaderMeshHighLightSpot;
            textureToSet = GraphicsDevice.MeshHighLightTexture;
          }
          else
          {
            shader = graphicsDevice.ShaderMeshHighLight;
            textureToSet = GraphicsDevice.MeshHighLightTexture;
          }
          // Here the shader is replaced by SetHighLightShader's return value, and that value is
          // the program set back at the end of this branch.
          shader = SetHighLightShader(shader, actualColor, actualBoundaryColor);
          var oldHighLightTexture = Gx.Device.SetTexture(0, textureToSet);
          Gx.Device.SetSpotSize(spotSize);
          int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          SetDepthBuffer(DepthBuffer.Temp);
          ClearDepthBuffer();
          // Unlike the highlight-select branch, the first pass uses a non-blending, non-writing
          // blend state.
          int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          Gx.Device.SetBlendState(oldBlendState);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          // outlineColor is shared, so the boundary lightness is scaled by 0.85 before the edge
          // lightness is fixed at 0.15. Swapping these two steps would darken the boundary color
          // too.
          ColorHls outlineColor = (ColorHls)color;
          ColorValue boundaryColorF = ColorValue.Empty;
          if (showMeshEdges)
          {
            outlineColor.Light *= 0.85f;
            boundaryColorF = ColorValue.FromColor(150, (Color)outlineColor);
          }
          outlineColor.Light = 0.15f;
          ColorValue edgeColor = ColorValue.FromColor(occludedEdgeAlpha, (Color)outlineColor);
          EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderEdge);
          Gx.Device.SetLineColor(edgeColor);
          Gx.Device.BeginProgram();
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          Gx.Device.SetProgram(oldProgram);

          Gx.Device.SetDepthState(Device.DepthState2);
          backColor.W = 0.4f; frontColor.W = 0.4f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          ClearDepthBuffer();
          SetDepthBuffer(DepthBuffer.Main);
          // The translucent alphas here are 0.4, then 0.3.
          backColor.W = 0.3f; frontColor.W = 0.3f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();

          Gx.Device.SetProgram(Device.ShaderEdge);
          Gx.Device.SetLineColor(edgeColor);
          Gx.Device.BeginProgram();
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          Gx.Device.SetTexture(0, oldHighLightTexture);
          Gx.Device.SetProgram(shader);
          Gx.Device.SetDepthState(oldDepthState);
        }
        else
        {
          // Selection branch. In the custom scheme, a primary or custom style fills with the
          // primary select color.
          if (selectionStyle.IsPrimaryOrCustom && meshHighlightColorScheme == HighlightColorScheme.Custom)
            actualColor = facePrimarySelectColor;

          Texture textureToSet;
          EffectHandle shader;
          if (showSpotOnly)
          {
            shader = graphicsDevice.ShaderMeshHighLightSpot;
            textureToSet = GraphicsDevice.MeshHighLightTexture;
          }
          else
          {
            // Without a spot, the selection shader and selection texture are used.
            shader = graphicsDevice.ShaderMeshSelect;
            textureToSet = GraphicsDevice.MeshSelectTexture;
          }
          SetHighLightShader(shader, actualColor, actualBoundaryColor);
          var oldHighLightTexture = Gx.Device.SetTexture(0, textureToSet);
          Gx.Device.SetSpotSize(spotSize);
          int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          SetDepthBuffer(DepthBuffer.Temp);
          ClearDepthBuffer();
          int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          Gx.Device.SetBlendState(oldBlendState);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          ColorHls outlineColor;
          ColorValue boundaryColorF = ColorValue.Empty;
          if (showMeshEdges)
          {
            outlineColor = (ColorHls)actualColor;
            outlineColor.Light *= 0.85f;
            boundaryColorF = ColorValue.FromColor(150, (Color)outlineColor);
          }

          outlineColor = (ColorHls)color;
          outlineColor.Light = 0.15f;
          ColorValue edgeColor = ColorValue.FromColor(occludedEdgeAlpha, (Color)outlineColor);
          EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderEdge);
          Gx.Device.SetLineColor(edgeColor);
          Gx.Device.BeginProgram();
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          Gx.Device.SetProgram(oldProgram);

          Gx.Device.SetDepthState(Device.DepthState2);
          // The translucent alphas here are 0.6, then 0.2.
          frontColor.W = 0.6f; backColor.W = 0.6f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();
          if (solid)
            Gx.Device.SetRenderState(Device.RenderStateDefault);

          ClearDepthBuffer();
          SetDepthBuffer(DepthBuffer.Main);
          frontColor.W = 0.2f; backColor.W = 0.2f;
          Gx.Device.SetHighlightParams(frontColor, backColor);
          Gx.Device.BeginProgram();
          meshDisplay.DrawMesh();
          Gx.Device.EndProgram();

          Gx.Device.SetProgram(Device.ShaderEdge);
          // No line color is set before this program: the line color is still the edge color from
          // the first edge pass, which ends on the edge color.
          Gx.Device.BeginProgram();
          if (showMeshEdges)
          {
            Gx.Device.SetLineColor(boundaryColorF);
            meshDisplay.DrawRegularEdges();
            Gx.Device.SetLineColor(edgeColor);
          }
          if (showMeshOpenEdges)
            meshDisplay.DrawLaminarEdges();
          if (showMeshNonManifoldEdges)
            meshDisplay.DrawNonManifoldEdges();
          Gx.Device.EndProgram();
          Gx.Device.SetTexture(0, oldHighLightTexture);
          Gx.Device.SetProgram(shader);
          Gx.Device.SetDepthState(oldDepthState);
        }
      }
      // Pops the transform only if one was pushed above, keeping the transform stack balanced.
      if (transFormed)
        PopTransform();
      // Puts back the scene's highlight scheme after it was switched to the mesh scheme at the
      // start.
      GraphicsDevice.UpdateHighLightShader(HighlightColorScheme);
    }

    /// <summary>
    /// Walks all bodies that should be in the scene context in the order that they should be rendered.
    /// </summary>
    /// <param name="part">Part that contains the top level bodies.</param>
    /// <param name="view">View of the scene.</param>
    /// <param name="basePath">Path to the base part of the scene. The first component must be a component of part.
    /// Everything in this base path should be included in the walk. Everything else should not. </param>
    /// <param name="rootPart">Part to use to hit test meshes.</param>
    /// <param name="trans">Transformation to use during the walk. This is the opposite transform to basePath.</param>
    /// <returns>RenderBodyEnumerable that should contain the part and all its children.</returns>
    protected IEnumerable<RenderBodyItem> WalkVisibleMeshes(IPart part, IAbstractView view, IComponent[] basePath,
      IPart rootPart, Matrix trans)
    {
      // Because this is an iterator, the visibility check and the render-list build run only when
      // enumeration starts. An invisible sub-part yields nothing.
      if (!GetVisible(part, basePath, view, part != rootPart, trans))
        yield break;
      // The view's render list for the base path holds its visible meshes in the order they are drawn.
      RenderList renderList = view.GetRenderList(new RenderListBuildData(view, rootPart, basePath, trans, HostWindow));
      // The render list holds bodies of every part, so the part filter in the other overload keeps
      // only this part's bodies.
      foreach (var renderBody in WalkVisibleMeshes(part, renderList))
        yield return renderBody;
    }

    /// <summary>
    /// Whether the part shows in the view: the whole scene (no part) and the root part always do, a
    /// sub-part when it is visible with the view's overrides.
    /// </summary>
    bool GetVisible(IPart part, IComponent[] basePath, IAbstractView view, bool isSubPart, Matrix trans)
    {
      // No part (the whole scene) and the root part itself pass without a check. Only sub-parts
      // are tested against the view's visual overrides.
      if (part == null || !isSubPart)
        return true;
      return AppearanceHelper.IsVisible(part, view.VisualOverrides);
    }

    /// <summary>
    /// Walks all bodies that should be in the scene context in the order that they should be rendered.
    /// </summary>
    /// <param name="part">Part that contains the top level bodies.</param>
    /// <param name="renderList">RenderList of bodies to walk.</param>
    /// <returns>RenderBodyEnumerable that should contain the part and all its children.</returns>
    protected IEnumerable<RenderBodyItem> WalkVisibleMeshes(IPart part,
      RenderList renderList)
    {
      // Keeps renderList order and yields only the bodies whose part is exactly this part, so
      // child parts' bodies are not included; no part (the whole scene) yields every body.
      for (int i = 0; i < renderList.Count; i++)
      {
        var renderBody = renderList[i];
        // IPart is an interface, so == compares references: a body matches only when its item
        // refers to this same part object.
        if (part == null || renderBody.Item.Part == part)
          yield return renderBody;
      }
    }
  }
}
