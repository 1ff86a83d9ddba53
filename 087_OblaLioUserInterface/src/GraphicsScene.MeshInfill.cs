/*
 * Builds and draws a sectional preview of mesh infill for a mesh or a closed nominal body.
 * UpdateMeshInfillPreview measures the occurrence's bounding box and fills a MeshInfillPreview
 * with one of three things: minimal-surface parameters, lattice segments with a box vertex buffer,
 * or chunked triangle buffers. PreviewInfill draws from that preview. It appends a slice plane to
 * the window's current cut planes and calls PreviewMeshInfillInternal. That method writes infill
 * and body depth through DrawMeshInfillPreview and DrawMeshInfill, then shades the slice plane's
 * cap with the section shader. Cut-plane state, clip-plane arrays and the off-screen section
 * surface are shared through the scene's fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Modeler;
using Drawing = System.Drawing;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using Surface = DxWrapper.Surface;
namespace OblaLio.UserInterface {
  public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable {

    /// <summary>
    /// Draws the infill cut by one slice plane through the body's bounding-box center, moved along
    /// sliceDirection by infill.Offset. The slice plane is placed after any cut planes the window
    /// already has, and cut planes and flags are reset before returning.
    /// </summary>
    public void PreviewInfill(IEvaluation eval, MeshInfillPreview infill, Direction sliceDirection, System.Drawing.Color sliceColor) {
      Matrix subTransform = null;
      var subHasTransform = eval as ITransformOcc;
      if (subHasTransform != null)
        subTransform = subHasTransform.TransformFromMaster;
      // A mesh master uses the mesh display; any other master is looked up as a nominal body
      // display.
      var subMesh = Occurrence.GetMaster(eval) as IMesh;
      var subNominal = Occurrence.GetMaster(eval) as INominalBody;
      IBodyDisplay subMeshDisplay = null;

      if (subMesh != null) {
        subMeshDisplay = GraphicsSceneContext.GetMeshDisplay(subMesh);
      } else
        subMeshDisplay = GraphicsSceneContext.GetBodyDisplay(subNominal);
      subMeshDisplay.EnsureGraphics();
      var subBoundingBox = subMeshDisplay.BoundingBox;
      // Only the box passed to SetCutPlanes is widened, by ten pixel widths; the center below is
      // still taken from the unwidened box.
      subBoundingBox = subBoundingBox.Inflate(pixelSize * 10);//make it visble

      var center = subMeshDisplay.BoundingBox.Center;
      // The mesh's master transform is applied after the occurrence transform, giving occurrence *
      // master, or just the master transform when the occurrence has none.
      if (subMesh != null && !subMesh.MasterTransform.IsIdentity) {
        if (subTransform == null)
          subTransform = subMesh.MasterTransform;
        else
          subTransform = subTransform * subMesh.MasterTransform;
      }

      // A zero direction falls back to the Z axis of the inverse projection.
      if (sliceDirection.IsZero)
        sliceDirection = Projection.Inverse.DirZ;

      // The shift scales with the direction's length, e.g. Offset 5 along (0,0,1) moves the center
      // 5 units in Z before any transform.
      center += sliceDirection * infill.Offset;

      if (subTransform != null) {
        center = subTransform * center;
        subBoundingBox = subTransform * subBoundingBox;
      }

      var localPlane = new Plane(center, sliceDirection);

      // The extra slot at index cutPlaneCount receives the slice plane, so it is the last plane;
      // PreviewMeshInfillInternal reads it at clipPlaneCount - 1.
      int cutPlaneCount = 0;
      IList<ClipDatumPlane> currentClipPoldists;
      ClipDatumPlane[] tempPlanes;
      // When GetCutPlanes returns false, the array holds only the slice plane.
      if (HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out currentClipPoldists)) {
        cutPlaneCount = currentClipPoldists.Count;
        tempPlanes = new ClipDatumPlane[cutPlaneCount + 1];
        currentClipPoldists.CopyTo(tempPlanes, 0);
      } else {
        tempPlanes = new ClipDatumPlane[1];
      }

      ClipDatumPlane cdp = new ClipDatumPlane(localPlane, false, false, false, false, sliceColor);
      tempPlanes[cutPlaneCount] = cdp;

      // The saved flags go back to ResetCutPlaneFlags at the end, after all drawing.
      var flags = SetCutPlaneFlags();
      SetCutPlanes(subBoundingBox, tempPlanes, true);

      // Nothing is drawn when clipPlaneCount is zero after SetCutPlanes; otherwise the body's
      // display is wrapped as a gray solid item for the passes.
      if (clipPlaneCount > 0) {
        var itemToDraw = new RenderBodyItem(null);
        itemToDraw.bodyType = DesignBodyType.Solid;
        itemToDraw.bodyColor = ColorValue.FromColor(System.Drawing.Color.Gray);
        itemToDraw.actualBodyDisplay = subMeshDisplay as BodyDisplay;
        // The previous depth state is returned here and restored right after the preview.
        int currentDepthState = Gx.Device.SetDepthState(Device.DepthState3);
        PreviewMeshInfillInternal(itemToDraw, infill, subTransform, false);
        Gx.Device.SetDepthState(currentDepthState);
      }

      ResetCutPlane();
      ResetCutPlaneFlags(flags);
    }

    /// <summary>
    /// Draws the infill clipped only by the last (slice) plane, packs the remaining planes into
    /// clipPlanes2, then draws the slice plane's quad with the section shader. Example: with two
    /// window cut planes cpc is 3 and previewIdx is 2; clipPlanes2 gets planes 0 and 1, and the
    /// quad vertices come from clipPlaneRendering[12..17].
    /// </summary>
    private void PreviewMeshInfillInternal(RenderBodyItem item, MeshInfillPreview infill, Matrix trans, bool isMirrored) {

      //set buffer for preview
      int cpc = this.clipPlaneCount;
      var nullColor = System.Drawing.Color.Empty;
      var lastColor = System.Drawing.Color.Empty;
      ClipPlane[] clipPlanes2 = new ClipPlane[this.shaderClipPlane.Length];


      // With only the slice plane active there are no other planes to clip the cap, so the shared
      // empty set is used.
      ClipPlane[] clipPlanes = cpc > 1 ? clipPlanes2 : this.shaderEmptyClipPlanes;
      var previewIdx = cpc - 1;
      var pcolor = this.shaderClipPlaneColor[previewIdx].IsEmpty ? nullColor : this.shaderClipPlaneColor[previewIdx];

      //no need to support clipplane flip
      if (pcolor != lastColor) {
        lastColor = pcolor;
        if (lastColor.IsEmpty)
          this.useClipFaceColor = true;
        else {
          this.useClipFaceColor = false;
          this.SetBodyMaterial(lastColor, FinishStyle.Matte, (lastColor.A));
          Gx.Device.SetMaterial(this.material);
        }
      }

      //we draw caps with first buffer
      shaderClipPlane2[0] = shaderClipPlane3[previewIdx];



      // Op -1 selects the B set of plane equations for the other planes, otherwise the normal set;
      // either way the slice plane's index is skipped and the rest are packed from index 0.
      if (this.shaderClipPlane3[previewIdx].Op == -1) {
        //compact the clip planes
        int rw = 0;
        for (int i = 0; i < cpc; i++) {
          if (i != previewIdx)
            clipPlanes2[rw++] = this.shaderClipPlaneB[i];
        }
      } else {
        int rw = 0;
        for (int i = 0; i < cpc; i++) {
          if (i != previewIdx)
            clipPlanes2[rw++] = this.shaderClipPlane[i];
        }
      }

      // shaderClipPlane2 holds just the slice plane taken from shaderClipPlane3, so only that
      // plane clips the infill and body passes.
      Gx.Device.SetClipPlane(1, 1, 0, shaderClipPlane2);
      SetDepthBuffer(DepthBuffer.Lockzz);
      DrawMeshInfillPreview(item, infill, trans, isMirrored);
      SetDepthBuffer(DepthBuffer.None);

      // The section surface is cleared to the plane color (0 when the color is empty), then the
      // previous target comes back; the viewport is set again after each switch.
      Surface sourcesurface = Gx.Device.SetRenderTarget(0, etcSurface);
      Gx.Device.Viewport = this.viewPort;

      Gx.Device.Clear(ClearFlags.Target, lastColor.ToArgb(), 1.0f, 0);

      Gx.Device.SetRenderTarget(0, sourcesurface);
      Gx.Device.Viewport = this.viewPort;

      SetDepthBuffer(DepthBuffer.Lockzz);

      // Debug path: copies the section surface to system memory and writes it as a PNG; the bitmap
      // wraps the locked memory, so it is disposed before Unlock.
      if (debugSectionSurface) {
        int w = this.etcTexture.Width;
        int h = this.etcTexture.Height;
        Surface osfa = Gx.Device.CreateOffscreenPlainSurface(w, h, Gx.Device.ColorFormat);
        if (osfa != null) {
          Gx.Device.GetRenderTargetData(etcSurface, osfa);
          using (var buffer = osfa.Lock(null, LockFlags.ReadOnly)) {
            if (buffer.Pitch != 0) {
              using (var bitmap = new System.Drawing.Bitmap(w, h, buffer.Pitch, System.Drawing.Imaging.PixelFormat.Format32bppArgb, buffer.DataBuffer)) {
                bitmap.Save("c:/000.png", System.Drawing.Imaging.ImageFormat.Png);
              }
            }
            osfa.Unlock();
          }
          osfa.Dispose();
        }
      }


      // The section shader samples etcTexture at its own size; the first clip-plane argument,
      // clipPlaneCount - 1, matches the number of planes packed into clipPlanes2.
      var shaderin = this.HostWindow.IsClipViewSet ? Device.ShaderSectionClipView : Device.ShaderSection;
      shaderin = Gx.Device.SetProgram(shaderin);
      var secondin = Gx.Device.SetTexture(0, etcTexture);
      Gx.Device.SetSectionSize(new Vector2(etcTexture.Width, etcTexture.Height));
      Gx.Device.SetClipPlane(this.clipPlaneCount - 1, this.clipPlaneCount, 0, clipPlanes);

      int currentBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
      int currentDepthState = Gx.Device.SetDepthState(Device.DepthState12);
      // The slice plane's six vertices are copied into the small dynamic buffer and drawn as a
      // triangle list.
      var graphics = Gx.Device.DynamicPositionNormal;
      Gx.Device.DynamicSmall.Lock(6, graphics);

      previewIdx = previewIdx * 6;//each active clipplane is 6 points

      int j = 0;
      graphics[j++] = this.clipPlaneRendering[previewIdx++];
      graphics[j++] = this.clipPlaneRendering[previewIdx++];
      graphics[j++] = this.clipPlaneRendering[previewIdx++];
      graphics[j++] = this.clipPlaneRendering[previewIdx++];
      graphics[j++] = this.clipPlaneRendering[previewIdx++];
      graphics[j++] = this.clipPlaneRendering[previewIdx++];

      Gx.Device.DynamicSmall.Unlock();
      Gx.Device.BeginProgram();
      Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionNormal.StrideSize);
      Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
      Gx.Device.EndProgram();

      Gx.Device.SetTexture(0, secondin);
      Gx.Device.SetProgram(shaderin);
      Gx.Device.SetDepthState(currentDepthState);
      Gx.Device.SetBlendState(currentBlendState);
      // Shader, texture, depth and blend states are restored, then depth is cleared so the
      // preview's depth values do not remain, and the buffer mode ends as Setzz.
      ClearDepthBuffer();

      SetDepthBuffer(DepthBuffer.Setzz);
    }

    /// <summary>
    /// True for the five periodic surface types that get their own cut shader and GyroidInfo
    /// instead of built geometry; all other types return false.
    /// </summary>
    static bool IsMinimalSurface(MeshInfillType type) {
      switch (type) {
        case MeshInfillType.Gyroid:
        case MeshInfillType.Diamond:
        case MeshInfillType.Schwarz:
        case MeshInfillType.LidinoidCellular:
        case MeshInfillType.NeoviusCellular:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Writes depth for the infill and then for the body; BlendStateNoBlendNoWrite stays set until
    /// the final restore, so every draw in this method runs under it.
    /// </summary>
    private void DrawMeshInfillPreview(RenderBodyItem subItem, MeshInfillPreview infill, Matrix trans, bool isMirrored) {
      EffectHandle shader;
      // The lattice flag is checked before the type, so a lattice preview always uses the
      // instanced cylinder shader.
      if (infill.isLattice)
        shader = Gx.Device.SetProgram(Device.ShaderCylFlatInstClip);
      else if (IsMinimalSurface(infill.type)) {
        if (infill.type == MeshInfillType.Gyroid)
          shader = Gx.Device.SetProgram(Device.ShaderGyroidCutClip);
        else if (infill.type == MeshInfillType.Schwarz)
          shader = Gx.Device.SetProgram(Device.ShaderSchwarzDCutClip);
        else if (infill.type == MeshInfillType.Diamond)
          shader = Gx.Device.SetProgram(Device.ShaderSchwarzPCutClip);
        else if (infill.type == MeshInfillType.LidinoidCellular)
          shader = Gx.Device.SetProgram(Device.ShaderLidinoidCutClip);
        else
          shader = Gx.Device.SetProgram(Device.ShaderNeoviusCutClip);

        // One period spans one side length: size = 2π / sideLength, and the pattern is shifted so
        // its phase starts at the box minimum. E.g. sideLength 5 gives size ≈ 1.257, and thickness
        // 0.5 gives Width ≈ 0.628.
        GyroidInfo gi = default(GyroidInfo);
        double ss = infill.sideLength;
        float size = (float)((Math.PI * 2) / ss);
        gi.Shift = new Vector3((float)(-infill.low.X * size), (float)(-infill.low.Y * size), (float)(-infill.low.Z * size));
        gi.Size = size;
        gi.Width = (float)(infill.thickness * size);
        Gx.Device.SetGyroidInfo(gi);

      } else
        shader = Gx.Device.SetProgram(Device.ShaderBodyFlatClip);

      Gx.Device.BeginProgram();

      // Each Set call returns the previous state; c, r and d are restored at the end of the
      // method.
      int c = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
      int r = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
      int d = Gx.Device.SetDepthState(Device.DepthState13);
      //set lower depth so that we can only draw with increasedepth      


      infill.DrawMesh(this);

      Gx.Device.EndProgram();

      // A screen-sized quad at depth 0 is drawn as a four-vertex strip through the pretransformed
      // shader under DepthState14, covering the whole canvas.
      Gx.Device.SetDepthState(Device.DepthState14);
      //inifte depth is overall full screen, alway awlays passes depth, so basik, if depth lower, will not be written
      var clearRects = Gx.Device.DynamicTransformedColored;
      Gx.Device.DynamicSmall.Lock(4, clearRects);
      clearRects[0] = new CustomVertex.TransformedColored(0.0f, 0.0f, 0.0f, 1.0f, 0);
      clearRects[1] = new CustomVertex.TransformedColored((float)this.canvasWidth, 0.0f, 0.0f, 1.0f, 0);
      clearRects[2] = new CustomVertex.TransformedColored(0.0f, (float)this.canvasHeight, 0.0f, 1.0f, 0);
      clearRects[3] = new CustomVertex.TransformedColored((float)this.canvasWidth, (float)this.canvasHeight, 0.0f, 1.0f, 0);
      Gx.Device.DynamicSmall.Unlock();
      Gx.Device.SetProgram(Device.ShaderTransformedColored);
      Gx.Device.BeginProgram();
      Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
      Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
      Gx.Device.EndProgram();



      // The body is drawn twice in its own transform: first with its box for depth (clearZ), then
      // only its mesh under DepthState7, with culling chosen for mirroring.
      Gx.Device.SetProgram(Device.ShaderBodyFlatClip);

      Gx.Device.BeginProgram();
      if (trans != null) {
        PushTransform();
        SetTransform(trans);
      }

      // d holds the depth state that was active before DepthState13 was set.
      Gx.Device.SetDepthState(d);//".DepthState13" restores

      Gx.Device.SetRenderState(r);

      var subBodyDisplay = subItem.actualBodyDisplay as BodyDisplay;
      DrawMeshInfill(subBodyDisplay, true, isMirrored);
      Gx.Device.SetRenderState(GetRenderState(Gx.Device.RenderState, isMirrored));
      Gx.Device.SetDepthState(Device.DepthState7);
      DrawMeshInfill(subBodyDisplay, false, isMirrored);

      if (trans != null)
        PopTransform();

      Gx.Device.EndProgram();

      // Puts back the infill shader chosen above before the caller's states are restored.
      Gx.Device.SetProgram(shader);

      Gx.Device.SetDepthState(d);
      Gx.Device.SetRenderState(r);
      Gx.Device.SetBlendState(c);
    }

    /// <summary>
    /// Draws a body display's mesh, applying any pending transform on a pushed stack so the
    /// caller's transform is unchanged. With clearZ, the body's box is drawn first with slope bias,
    /// DepthState4 and culling swapped for mirrored geometry; those states are restored before the
    /// mesh.
    /// </summary>
    private void DrawMeshInfill(BodyDisplay bodyDisplay, bool clearZ, bool isMirrored) {
      bool hasTransform = false;
      if (bodyDisplay.IsTransformPending) {
        hasTransform = true;
        PushTransform();
        AddTransform(bodyDisplay.PendingTransform);
      }

      if (clearZ) {
        int rs3;
        if (isMirrored)
          rs3 = Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullcw);
        else
          rs3 = Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullccw);
        int ds2 = Gx.Device.SetDepthState(Device.DepthState4);

        bodyDisplay.DrawBodyBox();

        Gx.Device.SetDepthState(ds2);
        Gx.Device.SetRenderState(rs3);

      }

      bodyDisplay.DrawMesh();

      if (hasTransform)
        PopTransform();
    }
    /// <summary>
    /// Fills preview from the occurrence's bounding box. Returns the fill percentage from
    /// CreateInfillStructure, or -1 when there is no mesh or body, the body is open, or the type is
    /// a minimal surface.
    /// </summary>
    public static unsafe double UpdateMeshInfillPreview(IEvaluation eval, MeshInfillPreview preview, double offset, MeshInfillType type, double infillSidelength, double infillThickness, bool keepOriginal) {
      double meshFillingPercentage = -1;
      preview.Reset();
      var subMesh = Occurrence.GetMaster(eval) as IMesh;
      // On the body path eval itself must be a nominal body; the mesh path only needs its master
      // to be a mesh.
      var subNominal = eval as INominalBody;
      INominalBody body = null;
      if (subNominal != null)
        body = Occurrence.GetMaster(subNominal);
      if (subMesh == null && body == null)
        return meshFillingPercentage;
      // Only nominal bodies are checked for closure; meshes pass without it.
      if (body != null && !body.Form.Body.IsClosedBody)
        return meshFillingPercentage;

      Box box;
      if (subMesh != null) {
        box = GraphicsSceneContext.GetMeshDisplay(subMesh).BoundingBox;
        Matrix xform = null;
        ITransformOcc hasXform = eval as ITransformOcc;
        // Occurrence transform first and then master transform, as in PreviewInfill; without an
        // occurrence transform only a non-identity master transform is applied.
        if (hasXform != null) {
          xform = hasXform.TransformFromMaster;
          if (!subMesh.MasterTransform.IsIdentity)
            xform *= subMesh.MasterTransform;

          box = xform * box;
        } else if (!subMesh.MasterTransform.IsIdentity)
          box = subMesh.MasterTransform * box;

      } else {
        box = GraphicsSceneContext.GetBodyDisplay(body).BoundingBox;

        ITransformOcc hasXform = eval as ITransformOcc;
        if (hasXform != null)
          box = hasXform.TransformFromMaster * box;
      }


      Point3D low = box.Min;
      Point3D high = box.Max;

      preview.type = type;
      preview.isLattice = false;
      // These defaults stay in place for every structure type that is not a minimal surface.
      preview.high = Point3D.Origin;
      preview.sideLength = 0;
      InfillStructurePreview str = null;

      // Minimal surfaces store only the box, thickness and period for the shader, so no geometry
      // is built and no percentage is computed.
      if (IsMinimalSurface(type)) {
        preview.thickness = infillThickness;
        preview.low = low;
        preview.high = high;
        preview.sideLength = infillSidelength;
      } else
        str = InfillStructurePreview.CreateInfillStructure(low, high, infillSidelength, infillThickness, type, ref meshFillingPercentage);
      if (str != null) {
        // Spherical, Cube, Pyramid and Octahedral keep the full thickness; other structures store
        // half, e.g. 2 becomes 1. That value is also each lattice segment's W.
        if (type == MeshInfillType.Spherical || type == MeshInfillType.Cube || type == MeshInfillType.Pyramid || type == MeshInfillType.Octahedral)
          preview.thickness = infillThickness;
        else
          preview.thickness = infillThickness / 2;
        if (IsMinimalSurface(type))
          preview.mininmalSurfacePercentage = meshFillingPercentage;
        // A structure with edges becomes a lattice: one box vertex buffer plus the edge list drawn
        // as cylinders.
        if (str.EdgeCount > 0) {
          preview.isLattice = true;



          // Six box faces with four vertices each (24 in total), each face carrying its outward
          // axis normal.
          CustomVertex.PositionNormal[] data = {
          //reversed order, for CW

          //bottom
          new CustomVertex.PositionNormal(high.X, low.Y, high.Z, 0, -1, 0),
          new CustomVertex.PositionNormal(low.X, low.Y, high.Z, 0, -1, 0),
          new CustomVertex.PositionNormal(low.X, low.Y,    low.Z, 0, -1, 0),
          new CustomVertex.PositionNormal(high.X, low.Y, low.Z, 0, -1, 0),

          //left
          new CustomVertex.PositionNormal(low.X, low.Y, high.Z,  -1, 0, 0),
          new CustomVertex.PositionNormal(low.X, high.Y, high.Z, -1, 0, 0),
          new CustomVertex.PositionNormal(low.X, high.Y, low.Z, -1, 0, 0),
          new CustomVertex.PositionNormal(low.X, low.Y, low.Z, -1, 0, 0),

          //top
          new CustomVertex.PositionNormal(low.X, high.Y, high.Z, 0, 1, 0),
          new CustomVertex.PositionNormal(high.X, high.Y, high.Z, 0, 1, 0),
          new CustomVertex.PositionNormal(high.X, high.Y, low.Z, 0, 1, 0),
          new CustomVertex.PositionNormal(low.X, high.Y, low.Z, 0, 1, 0),

          //right
          new CustomVertex.PositionNormal(high.X, high.Y, high.Z,  1, 0, 0),
          new CustomVertex.PositionNormal(high.X, low.Y, high.Z,  1, 0, 0),
          new CustomVertex.PositionNormal(high.X, low.Y, low.Z,  1, 0, 0),
          new CustomVertex.PositionNormal(high.X, high.Y, low.Z,  1, 0, 0),

          //front
          new CustomVertex.PositionNormal(low.X, low.Y, high.Z,  0, 0, 1),
          new CustomVertex.PositionNormal(high.X, low.Y, high.Z,  0, 0, 1),
          new CustomVertex.PositionNormal(high.X, high.Y, high.Z,  0, 0, 1),
          new CustomVertex.PositionNormal(low.X, high.Y, high.Z,   0, 0, 1),

          //back
          new CustomVertex.PositionNormal(high.X, high.Y, low.Z,  0, 0, -1),
          new CustomVertex.PositionNormal(high.X, low.Y,  low.Z,  0, 0, -1),
          new CustomVertex.PositionNormal(low.X, low.Y,   low.Z,  0, 0, -1),
          new CustomVertex.PositionNormal(low.X, high.Y,  low.Z,  0, 0, -1),
          };

          VertexBuffer bufferout = Gx.Device.CreateVertexBuffer(24 * CustomVertex.PositionNormal.StrideSize, Usage.WriteOnly);
          var lockout = bufferout.Lock<CustomVertex.PositionNormal>(24, LockFlags.None);
          lockout.Write(data);
          bufferout.Unlock();
          preview.graphics = new VertexBuffer[1];
          preview.graphics[0] = bufferout;

          // Each edge gives two Vector4 endpoints, read as consecutive Vector3 values from
          // EdgeData, with W set to the thickness; e.g. 10 edges fill 20 entries.
          preview.segments = new Vector4[str.EdgeCount * 2];

          Vector3* cv = (Vector3*)str.EdgeData;
          for (int x = 0; x < str.EdgeCount * 2; x++) {
            ref var cvv = ref preview.segments[x];
            cvv.X = cv->X;
            cvv.Y = cv->Y;
            cvv.Z = cv->Z;
            cvv.W = (float)preview.thickness;
            cv++;
          }


        } else {
          preview.isLattice = false;
          int facets = str.FacetCount;
          CustomVertex.PositionNormal* cv = (CustomVertex.PositionNormal*)str.FacetData;
          var workbuffers = new List<VertexBuffer>();
          int strideSize = CustomVertex.PositionNormal.StrideSize;
          // Facet vertices pass through the shared GraphicsBuffer. The chunk limit is rounded down
          // to a multiple of 3 so each vertex buffer ends on a whole triangle, e.g. room for 1000
          // vertices gives 999.
          int gbMaxVerts = (OblaLio.D3DHelper.GraphicsBuffer.Size / strideSize) / 3 * 3;// round off to triangles
          int used = 0;
          for (int x = 0; x < facets * 3; x++) {

            // A full chunk is copied to a new write-only buffer before the next vertex overwrites
            // index 0.
            if (used >= gbMaxVerts) {
              VertexBuffer outputbuffer = Gx.Device.CreateVertexBuffer(used * strideSize, Usage.WriteOnly);
              var safeout = outputbuffer.Lock(outputbuffer.Size, LockFlags.None);
              safeout.Write(OblaLio.D3DHelper.GraphicsBuffer, outputbuffer.Size);
              outputbuffer.Unlock();
              workbuffers.Add(outputbuffer);
              used = 0;
            }
            OblaLio.D3DHelper.GraphicsBuffer.SetData(used++, *cv++);
          }
          // The last partial chunk is flushed here; with zero facets graphics becomes an empty
          // array.
          if (used > 0) {
            VertexBuffer outputbuffer = Gx.Device.CreateVertexBuffer(used * strideSize, Usage.WriteOnly);
            var safeout = outputbuffer.Lock(outputbuffer.Size, LockFlags.None);
            safeout.Write(OblaLio.D3DHelper.GraphicsBuffer, outputbuffer.Size);
            outputbuffer.Unlock();
            workbuffers.Add(outputbuffer);
          }
          preview.graphics = new VertexBuffer[workbuffers.Count];
          workbuffers.CopyTo(preview.graphics);
        }
        // The structure is disposed only after its edge or facet data has been copied out through
        // the pointers.
        str.Dispose();
      }
      return meshFillingPercentage;
    }
  }
}
