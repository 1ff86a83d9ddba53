/*
 * Draws faces, edges and other scene objects on the graphics device, styled by a SelectionStyle.
 * DrawObject does the dispatching: it first drops annotation handles and objects on hidden layers,
 * then tests the object against a fixed sequence of types and hands it to the first matching
 * drawing routine. Proxies recurse over their members. Occurrences push a transform and draw their
 * master, and the transform is popped in a finally block. Depth, blend, program and texture states
 * are captured when set and restored after drawing, so callers see the device unchanged.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
  {
    /// <summary>
    /// Draws one face through the display, either in flat material colour or with one of three
    /// highlight shaders; the depth and blend states captured here are put back at the end.
    /// </summary>
    public void DrawFace(IBodyDisplayBase display, IFace face, System.Drawing.Color color, SelectionStyle selectionStyle, bool useZBuffer)
    {
      int depthState = Gx.Device.SetDepthState(Gx.DepthState(useZBuffer, false));
      int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

      // With no selection style, the flat shader is used and the shared material field gets the
      // face colour for its diffuse, ambient and specular terms.
      if (selectionStyle == SelectionStyle.None)
      {
        // The handle returned here is set back after drawing, which restores the program that was
        // active before.
        EffectHandle shaderFlat = Gx.Device.SetProgram(Device.ShaderBodyFlat);
        this.material.Diffuse = this.material.Ambient = this.material.Specular = ColorValue.FromColor(color);
        Gx.Device.SetMaterial(this.material);
        Gx.Device.BeginProgram();
        display.DrawFace(face);
        Gx.Device.EndProgram();
        Gx.Device.SetProgram(shaderFlat);
      }

      else
      {
        System.Drawing.Color backHighlightColor, frontHighlightColor;

        if (HighlightColorScheme == HighlightColorScheme.Uniform)
        {
          backHighlightColor = frontHighlightColor = facePrimaryHighlightColor;
        }
        else
        {
          // Highlight colours are derived in HLS space. Near-grey colours (saturation below
          // 0.0001) get hue 120 and keep their saturation; other colours are pushed to saturation
          // 1. Back then takes lightness 0.85 and front takes 0.2, so pure red gives a pale red
          // back colour and a dark red front colour.
          ColorHls hlsColor = (ColorHls)color;
          if (hlsColor.Saturation < 0.0001)
          {
            hlsColor.Hue = 120.0f;
          }
          else
          {
            hlsColor.Saturation = 1.0f;
          }

          hlsColor.Light = 0.85f;
          backHighlightColor = (System.Drawing.Color)hlsColor;
          hlsColor.Light = 0.2f;
          frontHighlightColor = (System.Drawing.Color)hlsColor;
        }

        // Highlight with primary or secondary uses the highlight-select shader and texture, and
        // any other highlight uses the plain highlight pair. A non-highlight selection falls to
        // the select pair. Each branch sets spot size 0 and writes only the W component (0.6) of
        // the frontColor and backColor fields before passing them on.
        if (selectionStyle.IsHighlight && selectionStyle.IsPrimaryOrSecondary)
        {
          EffectHandle shaderHighLight = SetHighLightShader(graphicsDevice.ShaderHighLightSelect, backHighlightColor, frontHighlightColor);
          Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightSelectTexture);
          Gx.Device.SetSpotSize(0.0f);
          this.frontColor.W = 0.6f;
          this.backColor.W = 0.6f;
          Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
          Gx.Device.BeginProgram();
          display.DrawFace(face);
          Gx.Device.EndProgram();
          // Undoes the setup in reverse: first the texture in slot 0, then the previous program.
          Gx.Device.SetTexture(0, texture);
          Gx.Device.SetProgram(shaderHighLight);
        }

        else if (selectionStyle.IsHighlight && !selectionStyle.IsPrimaryOrSecondary)
        {
          EffectHandle shaderHighLight = SetHighLightShader(graphicsDevice.ShaderHighLight, backHighlightColor, frontHighlightColor);
          Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
          Gx.Device.SetSpotSize(0.0f);
          this.backColor.W = 0.6f;
          this.frontColor.W = 0.6f;
          Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
          Gx.Device.BeginProgram();
          display.DrawFace(face);
          Gx.Device.EndProgram();
          Gx.Device.SetTexture(0, texture);
          Gx.Device.SetProgram(shaderHighLight);
        }
        else
        {
          EffectHandle shaderSelect = SetHighLightShader(graphicsDevice.ShaderSelect, backHighlightColor, frontHighlightColor);
          Texture texture = Gx.Device.SetTexture(0, GraphicsDevice.SelectTexture);
          Gx.Device.SetSpotSize(0.0f);
          this.frontColor.W = 0.6f;
          this.backColor.W = 0.6f;
          Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
          Gx.Device.BeginProgram();
          display.DrawFace(face);
          Gx.Device.EndProgram();
          Gx.Device.SetTexture(0, texture);
          Gx.Device.SetProgram(shaderSelect);
        }
      }

      // Restores the depth state before the blend state, matching the order in which they were
      // set.
      Gx.Device.SetDepthState(depthState);
      Gx.Device.SetBlendState(blendState);
    }

    /// <summary>
    /// A null or deleted edge returns before any device state is touched; otherwise the edge is
    /// drawn through DrawObject with DepthState0 and blending, and both states are then restored.
    /// </summary>
    public void DrawEdge(INominalEdge nomEdge, SelectionStyle selectionStyle)
    {
      if (nomEdge == null || nomEdge.IsDeleted)
      {
        return;
      }

      int depthState = Gx.Device.SetDepthState(Device.DepthState0);
      int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

      DrawObject((IEvaluation)nomEdge, selectionStyle);

      Gx.Device.SetDepthState(depthState);
      Gx.Device.SetBlendState(blendState);
    }

    /// <summary>
    /// Only the first matching type below is handled, so an object that implements several of these
    /// interfaces is drawn by the earliest check. Changing the order changes which routine wins.
    /// </summary>
    public void DrawObject(IEvaluation obj, SelectionStyle selectionStyle)
    {
      Argument.IsNotNull("obj", obj);

      if (obj is IAnnotationSelectionHandle)
        return;

      IHasLayer layerKeeper = obj as IHasLayer;
      IHasVisualOverride visualOverrides = this.HostWindow.VisualOverrides;
      // Objects on hidden layers are skipped unless the style is a highlight or custom highlight,
      // so highlighted items still appear.
      if ((layerKeeper != null) && !AppearanceHelper.IsVisible(layerKeeper, visualOverrides) && !selectionStyle.IsHighlightOrCustomHighlight)
        return;


      ILoopEdgesProxy loopEdgesProxy = obj as ILoopEdgesProxy;
      if (loopEdgesProxy != null)
      {
        // A proxy is not drawn itself; each non-deleted member is drawn recursively with the same
        // style.
        foreach (INominalEdge ed in loopEdgesProxy.Loop)
        {
          if (!ed.IsDeleted)
          {
            DrawObject(ed, selectionStyle);
          }
        }

        return;
      }

      IFaceGroupProxy faceGroupProxy = obj as IFaceGroupProxy;
      if (faceGroupProxy != null)
      {
        foreach (INominalFace nomFace in faceGroupProxy.Faces)
        {
          if (!nomFace.IsDeleted)
          {
            DrawObject(nomFace, selectionStyle);
          }
        }
        return;
      }

      IRefImage refImage = obj as IRefImage;
      if (refImage != null)
      {
        DrawRefImage(refImage, Matrix.Identity, selectionStyle);
        return;
      }

      IRefImage2DTransformHelper refImage2DHelper = obj as IRefImage2DTransformHelper;
      if (refImage2DHelper != null)
      {
        DrawRefImage2DTransformHelper(refImage2DHelper, selectionStyle);
        return;
      }

      IDesignFace designFace = obj as IDesignFace;
      if (designFace != null)
      {
        // A design face is drawn first, then both of its section variants.
        DrawDesignFace(designFace, selectionStyle, true, true);
        DrawDesignFaceSection(false, designFace, selectionStyle);
        DrawDesignFaceSection(true, designFace, selectionStyle);
        return;
      }

      IDesignEdge designEdge = obj as IDesignEdge;
      // Design edges return here only when a section is shown and 3D geometry can't be selected.
      // In every other case the cross section is drawn and control falls through to the checks
      // below, ending at the draw-method extension.
      if (designEdge != null)
      {
        DrawDesignEdgeCrossSection(true, designEdge, selectionStyle);
        if (((IHasSectionSiteReadOnly)this.HostWindow).ShowSection && !this.CanSelect3DGeometry)
        {
          DrawDesignEdgeCrossSection(false, designEdge, selectionStyle);
          return;
        }
      }


      IComponent component = obj as IComponent;
      // Only components whose parent is a part get a bounding box; any other component continues
      // down the chain.
      if ((component != null) && (component.Parent is IPart))
      {
        DrawComponentBoundBox(component, selectionStyle);
        return;
      }


      IPart part = obj as IPart;
      if (part != null)
      {
        DrawPartBoundBox(part, selectionStyle);
        return;
      }

      IMatingCondition matingCondition = obj as IMatingCondition;
      if (matingCondition != null)
      {
        DrawMatingCondition(matingCondition);
        return;
      }

      if (obj is IClipView)
      {
        DrawClipViewPreview(this.HostWindow.ClipViewShape, this.HostWindow.ClipViewFrame, this.HostWindow.ClipViewRadius, false);
        return;
      }

      // The occurrence is taken before the mesh-point check, so a mesh point that is also an
      // occurrence is drawn with the occurrence's transform from master, and with identity
      // otherwise.
      ITransformOcc occurrence = obj as ITransformOcc;
      IMeshPoint meshPoint = obj as IMeshPoint;
      if (meshPoint != null)
      {
        Matrix transformMatrix = occurrence == null ? Matrix.Identity : occurrence.TransformFromMaster;
        DrawMeshPoint(meshPoint, transformMatrix, selectionStyle);
        return;
      }

      ISketchConstraintTip constraintTip = obj as ISketchConstraintTip;
      if (constraintTip != null)
      {
        DrawSketchConstraintTip(constraintTip, selectionStyle);
        return;
      }

      IFacePoint facePoint = obj as IFacePoint;
      if (facePoint != null)
      {
        // The face-point sprite is drawn without returning, so the object still goes through the
        // transform and drawing steps below.
        SnapAnnotation.RenderSprites(this, "OblaLio.Resources.BallSmallColoredHighlit.png", CollectionHelper.Collection(facePoint.Point), Vector.Zero, AppearanceHelper.GetColor(facePoint.Parent as IHasColor, this.VisualOverrides));
      }

      // For an occurrence, the master is drawn under the occurrence's transform. The finally block
      // pops that transform on every exit path, including the early returns, which keeps the
      // transform stack balanced.
      bool pushedTransform = false;
      if (occurrence != null)
      {
        this.PushTransform();
        this.AddTransform(occurrence.TransformFromMaster);
        obj = occurrence.Master;
        pushedTransform = true;
      }

      try
      {
        // Transient geometry always returns here, whether or not a draw-method extension exists,
        // and is drawn with the scene's dimming flag.
        if (obj is TransientGeometryBase)
        {
          IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(obj);
          if (drawMethods != null)
          {
            drawMethods.Draw(new DrawMethodsParams(obj, this, selectionStyle, this.IsTransientGeometryDimmed));
          }
          return;
        }

        IMesh mesh1 = obj as IMesh;
        if (mesh1 != null)
        {
          SelectionHit hit1 = this.hostWindow.CurrentHit;
          IRenderAnalysisTool isRenderingAnalysisTool = this.HostWindow.ActiveTool as IRenderAnalysisTool;
          // isAnalysisTool is true when no rendering analysis tool is active or the active one
          // does not render this mesh. The mesh is drawn if it is the current hit target or if
          // isAnalysisTool is true.
          bool isAnalysisTool = isRenderingAnalysisTool == null || isRenderingAnalysisTool.IsRendered(mesh1) == false;

          if (hit1.TargetEvaluation == mesh1 || isAnalysisTool)
          {
            // By precedence this reads (no face highlight, spotlight on, and mesh hit) or (the
            // analysis tool renders the mesh). For example, if the tool renders the mesh, it is
            // drawn only when hit, and always with the spotlight.
            bool isFaceSpotLight = !this.hostWindow.IsShowFaceHighlightEnabled && this.hostWindow.IsShowFaceSpotlightEnabled && (hit1.TargetEvaluation == mesh1) || !isAnalysisTool;
            DrawMeshInternal(mesh1, null, selectionStyle, isFaceSpotLight);
          }
          return;
        }

        IHighlightable highlightable = obj as IHighlightable;
        if (highlightable != null)
        {
          highlightable.Highlight(this, selectionStyle);
          return;
        }

        // The fallback draw-method extension also receives the occurrence, which is null when the
        // object is not one.
        IDrawMethods drawMethods2 = DrawMethods.Manager.GetExtension(obj);
        if (drawMethods2 != null)
        {
          drawMethods2.Draw(new DrawMethodsParams(obj, occurrence, this, selectionStyle, null, false));
        }
      }
      finally
      {
        if (pushedTransform)
        {
          this.PopTransform();
        }
      }
    }

    /// <summary>
    /// For each side, the first non-null of design face, geometry or component is drawn. Side A is
    /// fuchsia and side B is aquamarine, with alpha 70 for faces and geometry. Component boxes are
    /// opaque: fuchsia for A and the RGB colour (40,157,140) for B.
    /// </summary>
    private void DrawMatingCondition(IMatingCondition matingCondition)
    {
      IDesignFace geomFaceA = matingCondition.GeometricA as IDesignFace;
      if (geomFaceA != null)
      {
        this.DrawDesignFace(geomFaceA, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.FromArgb(70, Color.Fuchsia)), true, true);
      }
      else if (matingCondition.GeometricA != null)
      {
        this.DrawObject(matingCondition.GeometricA, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.FromArgb(70, Color.Fuchsia)));
      }
      else if (matingCondition.ComponentA != null)
      {
        this.DrawComponentBoundBox(matingCondition.ComponentA, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.Fuchsia));
      }

      IDesignFace geomFaceB = matingCondition.GeometricB as IDesignFace;
      if (geomFaceB != null)
      {
        this.DrawDesignFace(geomFaceB, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.FromArgb(70, Color.Aquamarine)), true, true);
      }
      else if (matingCondition.GeometricB != null)
      {
        this.DrawObject(matingCondition.GeometricB, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.FromArgb(70, Color.Aquamarine)));
      }
      else if (matingCondition.ComponentB != null)
      {
        this.DrawComponentBoundBox(matingCondition.ComponentB, new SelectionStyle(SelectionType.PreviewSelectionHighlight, Color.FromArgb(40, 157, 140)));
      }
    }

    /// <summary>
    /// Shows the clip region in the user-setting colour at alpha 50: a sphere of the given radius,
    /// or a cube with side 2 × radius in the frame's coordinates (radius 5 gives a cube of side
    /// 10). When drawInside is set, an extra pass with the greater depth test runs before the
    /// normal pass.
    /// </summary>
    public void DrawClipViewPreview(ClipViewShape shape, IFrame frame, double radius, bool drawInside)
    {
      Color clipViewPreviewColor = UserSettings.Default.ClipViewPreviewColor;
      Point3D origin = frame.Origin;
      if (shape == ClipViewShape.Sphere)
      {
        if (drawInside)
        {
          this.DrawSphere(origin, radius, Color.FromArgb(50, clipViewPreviewColor), DepthBuffer.ReadWriteTestGreater, true, true, true);
        }
        this.DrawSphere(origin, radius, Color.FromArgb(50, clipViewPreviewColor), DepthBuffer.ReadWriteTestBehindAndInFront, true, false, true);
      }
      else
      {
        double length = radius * 2;
        Matrix transform = Matrix.CreateTransformToFrame(frame);
        if (drawInside)
        {
          this.DrawBox(transform, Point3D.Origin, length, length, length, Color.FromArgb(50, clipViewPreviewColor), Color.Empty, DepthBuffer.ReadWriteTestGreater, true, true, true);
        }
        this.DrawBox(transform, Point3D.Origin, length, length, length, Color.FromArgb(50, clipViewPreviewColor), Color.Empty, DepthBuffer.ReadWriteTestBehindAndInFront, true, false, true);
      }
    }

    /// <summary>
    /// Uses the same two sphere passes as the clip-view sphere, in dark orange; the colour actually
    /// passed to DrawSphere has alpha 50.
    /// </summary>
    public void DrawSpecialResultsCalcRegionPreview(IFrame frame, double radius, bool drawInside)
    {
      Color color = Color.FromArgb(30, Color.DarkOrange);
      Point3D origin = frame.Origin;
      if (drawInside)
      {
        this.DrawSphere(origin, radius, Color.FromArgb(50, color), DepthBuffer.ReadWriteTestGreater, true, true, true);
      }
      this.DrawSphere(origin, radius, Color.FromArgb(50, color), DepthBuffer.ReadWriteTestBehindAndInFront, true, false, true);
    }
  }
}
