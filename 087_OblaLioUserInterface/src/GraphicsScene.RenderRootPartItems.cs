/*
 * Draws the per-root-part layers of a graphics scene. Each Render method asks the view for a
 * RenderList built from the same view, root part, occurrence path, transform and host window, then
 * walks one category of that list (blocking objects, coordinate systems, datums, sketches,
 * constraint tips, features, cross sections and others) and hands each item to a draw helper.
 * Methods that draw items with per-part transforms push the scene transform once, switch it only
 * when needed, and pop it at the end; several also set host-window cut planes before drawing and
 * reset them after. Selection state lives in a field that SelectedInternal exposes as an Empty set
 * instead of null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Nominal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
  {
    #region ExtensionObject

    /// <summary>
    /// Draws the extension objects of the given parts for one render pass. Items are skipped when
    /// hidden, when the object is no longer alive, or when its master has no scene graph. For
    /// cached-text scene graphs only, objects that are preselected or in the selection are not
    /// drawn in this call. The selection lookup is lazy and written back through ref, so the caller
    /// and later iterations reuse the result instead of querying SelectedInternal again. Every
    /// drawn object uses SelectionStyle.None and its part's transform.
    /// </summary>
    private void RenderExtensionObjects(RenderPartItem[] partsWithExtensionObjects, ref SelectedByEvalType selection, IEvaluation preselection, int pass)
    {
      foreach (RenderPartItem part in partsWithExtensionObjects)
      {
        foreach (RenderExtensionObjectItem renderItem in part.extensionObjects)
        {
          if (!renderItem.IsVisible)
            continue;

          IExtensionObject extensionObject = renderItem.ExtensionObject;
          if (!NominalHelper.IsAlive(extensionObject))
            continue;

          // The scene graph comes from the occurrence's master, so every occurrence of one master
          // shares the same rendering; null means nothing is built to draw.
          SceneGraph sceneGraph = Occurrence.GetMaster(extensionObject).Rendering;
          if (sceneGraph == null)
            continue;

          if (sceneGraph.Version == SceneGraphVersion.CachedText)
          {
            // The lookup runs only while selection still equals the Empty sentinel. If the
            // dictionary has no entry for IExtensionObject, TryGetValue leaves selection null,
            // which no longer equals Empty, so the lookup is not repeated and the null check below
            // is needed.
            if (selection == SelectedByEvalType.Empty)
            {
              SelectedInternal.TryGetValue(typeof(IExtensionObject), out selection);
            }

            if (extensionObject == preselection || (selection != null && selection.ContainsKey(extensionObject)))
              continue;
          }

          ExtensionObjectDrawMethods.DrawInternal(new DrawMethodsParams(extensionObject, null, this, SelectionStyle.None, part.Transform), pass);
        }
      }
    }
    #endregion ExtensionObject

    #region BlockingObjects
    /// <summary>
    /// Draws the visible blocking items of the root part: cage edges, shared connectivity faces,
    /// shaded volumes and vertex points, each gated by its own visibility flag. Cut planes from the
    /// host window are applied around the whole loop, and each item is drawn under its part
    /// transform.
    /// </summary>
    protected void RenderBlockingObjects(IAbstractView iView, IComponent[] basePath,
                                         IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));
      // Returning here, before cut planes or the transform stack are touched, means no cleanup is
      // needed on this path.
      if (renderList.visibleBlockingItems == null)
        return;

      bool setCutPlanes = false;
      IList<ClipDatumPlane> datumPlanes = null;
      // The flag passed is true only when the section is shown and full body is off; the return
      // value tells whether planes were produced, and it decides both whether they are set now and
      // whether ResetCutPlane runs at the end.
      setCutPlanes = HostWindow.GetCutPlanes((HostWindow.ShowSection && !ShowFullBody), out datumPlanes);
      if (setCutPlanes)
      {
        SetCutPlanes(SceneBox, datumPlanes, false);
      }
      PushTransform();
      // Tracks whether the current transform belongs to a part. An identity-transform item
      // restores Gx.TransformWorld only if an earlier item changed it, so runs of identity items
      // cost no transform changes. The final value is passed to PopTransform.
      bool haveTemporaryTransform = false;
      foreach (RenderBlockingItem blockingItem in renderList.visibleBlockingItems)
      {
        if (!blockingItem.partItem.TransformIsIdentity)
        {
          haveTemporaryTransform = true;
          SetTransform(blockingItem.partItem.Transform);
        }
        else
        {
          if (haveTemporaryTransform)
          {
            haveTemporaryTransform = false;
            SetTransform(Gx.TransformWorld);
          }
        }

        if (BlockingVisibility.ShowWire && blockingItem.Display.Edges != null)
        {
          blockingItem.Display.DrawCageEdges(isClipping, hostWindow.IsClipViewSet);
        }

        if (GraphicsSceneContext.AmiShowConnectivityFaces && blockingItem.Faces != null)
        {
            foreach (BlockFaceRenderItem blockFace in blockingItem.Faces)
            {
                // Only faces that bound at least one block volume and are shared are drawn as
                // connectivity faces.
                if (blockFace.Face.BlockVolumes.Count > 0 && blockFace.Face.IsShared)
                {
                   BlockFaceDrawMethods.Instance.Draw(new DrawMethodsParams(blockFace.Face, null, this, SelectionStyle.None, blockingItem.partItem.Transform));
                }
            }
        }

        if (BlockingVisibility.ShowShaded &&
          blockingItem.Volumes != null)
        {
          foreach (BlockVolumeRenderItem blockVolume in blockingItem.Volumes)
          {
            BlockVolumeDrawMethods.DrawVolume(blockVolume.Volume, this, SelectionType.None);
          }
        }

        if (BlockingVisibility.ShowVertices &&
          blockingItem.Vertices != null)
        {
          // Vertices are drawn as point primitives with a sphere shader; blend, depth and shader
          // state are changed here and the previous values saved so they can be restored after the
          // batch.
          int oldState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
          int oldDepth = Gx.Device.SetDepthState(Device.DepthState3);
          // The shader is picked from two flags: whether the scene is clipping and whether the
          // host window has a clip view set. The variable first holds the new shader, then
          // SetProgram returns the previous one, which is kept for restoring.
          EffectHandle oldEffect = isClipping ? (hostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip) : ((hostWindow.IsClipViewSet) ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored);
          oldEffect = Gx.Device.SetProgram(oldEffect);
          GraphicsBufferPositionColored tempBuf = Gx.Device.DynamicPositionColored;
          // Vertices are streamed through the dynamic buffer in chunks of at most 1000. For 2500
          // vertices: lock 1000, flush 1000 when the 1001st arrives, remaining 1500 so lock 1000
          // again, flush at the 2001st, remaining 500 so lock 500, and the tail code draws the
          // last 500.
          int remainingVertCount = blockingItem.Vertices.Length;
          int bufSize = remainingVertCount;
          if (bufSize > 1000)
            bufSize = 1000;
          Gx.Device.Dynamic.Lock(bufSize, tempBuf);
          Gx.Device.SetLineWidth(3.5f);
          Gx.Device.BeginProgram();
          int bufPos = 0;
          foreach (BlockVertexRenderItem blockVertexItem in blockingItem.Vertices)
          {
            // A full chunk is flushed only when another vertex arrives, so the last chunk, full or
            // not, is always left for the code after the loop.
            if (bufPos >= bufSize)
            {
              Gx.Device.Dynamic.Unlock();
              Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
              Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, bufPos);
              remainingVertCount -= bufPos;
              bufSize = remainingVertCount;
              if (bufSize > 1000)
                bufSize = 1000;
              Gx.Device.Dynamic.Lock(bufSize, tempBuf);
              bufPos = 0;
            }
            tempBuf[bufPos++] = new CustomVertex.PositionColored(blockVertexItem.Vertex.Position, blockVertexItem.Color.Value);
          }
          // The buffer is always locked at this point, so it is unlocked unconditionally; drawing
          // happens only if the last chunk holds any vertices, which skips the draw for an empty
          // vertex array.
          Gx.Device.Dynamic.Unlock();
          if (bufPos > 0)
          {
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, bufPos);
          }
          // State is restored in the reverse order of how it was set up: program, then blend, then
          // depth.
          Gx.Device.EndProgram();
          Gx.Device.SetProgram(oldEffect);
          Gx.Device.SetBlendState(oldState);
          Gx.Device.SetDepthState(oldDepth);
        }
      }
      // Reset Transform
      PopTransform(haveTemporaryTransform);

      // Cut planes are reset after the transform is popped, and only if they were set above.
      if (setCutPlanes)
      {
        ResetCutPlane();
      }
    }
    #endregion BlockingObjects

    #region Coordinates
    /// <summary>
    /// Draws every coordinate system in the render list. Each entry is drawn through the
    /// draw-method extension registered for its evaluation, passing both the master and the
    /// occurrence; evaluations with no registered draw methods are skipped.
    /// </summary>
    protected void RenderCoordSys(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));
      if (renderList.coordSysItems.Length == 0)
        return;

      // SetTransform is called for every item without an identity check, so the pop below always
      // passes true.
      PushTransform();

      foreach (RenderPartItem coordItem in renderList.coordSysItems)
      {
        SetTransform(coordItem.Transform);
        foreach (IEvaluation coordEval in coordItem.coordSys)
        {
          IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(coordEval);

          if (drawMethods != null)
          {
            IEvaluation master = Occurrence.GetMaster(coordEval);
            drawMethods.Draw(new DrawMethodsParams(master, coordEval, this, SelectionStyle.None, coordItem.Transform));
          }
        }
      }

      PopTransform(true);
    }
    #endregion Coordinates

    #region Datum Axes

    /// <summary>
    /// Draws the dynamic datum axes that the host window currently offers. The return condition
    /// reads as: datums hidden, or printing or thumbnail, or (super-sketcher licensed and section
    /// mode RootUcs), because &amp;&amp; binds tighter than ||.
    /// </summary>
    protected void RenderDynamicDatumAxes()
    {
        // do not show datum sketch axes as they will completely overlap the cross-section line
      if (!showDatumsInternal || IsPrintingOrThumbnail || License.Instance.IsSuperSketcherEnabled && HostWindow.SectionMode == SectionMode.RootUcs)
        return;

      foreach (IDatumAxis axis in HostWindow.WalkDynamicDatumAxes())
        DrawObject(axis, SelectionStyle.None);
    }
    #endregion Datum Axes

    #region Curve Centers

    /// <summary>
    /// Collects cross-hair polylines for every visited curve center, sized by GetCrossSize, and
    /// draws them all in one DrawLines call as rubber-band lines; nothing is drawn when no center
    /// was visited.
    /// </summary>
    protected void RenderDynamicCurveCenters()
    {
      if (!showDatumsInternal || IsPrintingOrThumbnail)
        return;

      List<Point3D[]> centers = new List<Point3D[]>();

      foreach (ISegment segment in HostWindow.WalkVisitedCurveCenters())
        centers.AddRange(SketchRenderingHelper.GetCrossHairPolyline(segment, GetCrossSize()));

      if (centers.Count > 0)
        DrawLines(centers, LineAppearance.RubberbandLine);
    }

    #endregion Curve Centers

    #region Face Center Points

    /// <summary>
    /// Draws a small colored sprite at the face point of each visited face. The color is taken from
    /// the face point's parent if it has a color, through the scene's visual overrides.
    /// </summary>
    protected void RenderDynamicFacePoints()
    {
      if (!showDatumsInternal || IsPrintingOrThumbnail)
        return;

      List<Point3D[]> points = new List<Point3D[]>();

      foreach (INominalFace visited in HostWindow.WalkVisitedFacePoints())
      {
        IFacePoint facePoint = visited.GetFacePoint();
        SnapAnnotation.RenderSprites(this, "OblaLio.Resources.BallSmallColored.png", facePoint.Point.Collection(), Vector.Zero, AppearanceHelper.GetColor(facePoint.Parent as IHasColor, VisualOverrides));
      }
      if (points.Count > 0)
        DrawLines(points, LineAppearance.RubberbandLine);
    }
    #endregion Face Center Points

    #region Models

    #region RootPartDatums
    /// <summary>
    /// Draws datums of every part in the render list, each under its part transform. Cut planes are
    /// applied only when tryClip is true. The construction-curve setting is read once from the host
    /// window's detail settings and passed to every part.
    /// </summary>
    protected void RenderRootPartDatums(IAbstractView iView, IComponent[] basePath,
                                        IPart rootPart, Matrix trans,
                                        bool renderAnnotations,
                                        IPlane windowObjectSectionalViewPlane,
                                        IPlane windowSketchPlane,
                                        bool renderAnnotationsInSectionalViewVersionFlag,
                                        bool tryClip)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      // A zero or negative datum count returns before cut planes or the transform stack are
      // touched.
      if (renderList.datumCnt <= 0)
        return;

        bool showConstructionCurvesOnPart = (DetailSettingsHelper.GetSettings(HostWindow.Object)).ShowConstructionCurvesOffPlane;
        bool setCutPlanes = false;
        if (tryClip)
        {
          IList<ClipDatumPlane> datumPlanes;
          setCutPlanes = HostWindow.GetCutPlanes((HostWindow.ShowSection && !ShowFullBody), out datumPlanes);
          if (setCutPlanes)
          {
            SetCutPlanes(SceneBox, datumPlanes, false);
          }
        }
      PushTransform();
      bool haveTemporaryTransform = false;
      foreach (RenderPartItem partItem in renderList.datumItems)
      {
        if (!partItem.TransformIsIdentity)
        {
          haveTemporaryTransform = true;
          SetTransform(partItem.Transform);
        }
        else
        {
          if (haveTemporaryTransform)
          {
            haveTemporaryTransform = false;
            SetTransform(Gx.TransformWorld);
          }
        }
        // Annotation flags, the sketch plane and the construction-curve setting pass through
        // unchanged; the sectional-view plane parameter is not forwarded here.
        partItem.DrawPartDatums(this, iView, renderAnnotations, windowSketchPlane, showConstructionCurvesOnPart, renderAnnotationsInSectionalViewVersionFlag);

      }
      PopTransform(haveTemporaryTransform);

      if (setCutPlanes)
      {
        ResetCutPlane();
      }

    }
    #endregion RootPartDatums

    #region RootPartConstraintTips
    /// <summary>
    /// Refreshes the visibleSketchConstraints field from the render list and draws those
    /// constraints at the scale computed alongside. Other methods of the class can read that field,
    /// and nothing is drawn when the check leaves it null.
    /// </summary>
    protected void RenderSketchConstraintTips(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

        double constraintScale;
        CheckUpdateVisibleSketchConstraints(renderList, out constraintScale);
      if (visibleSketchConstraints != null)
        DrawSketchConstraints(visibleSketchConstraints,constraintScale);
    }
    #endregion RootPartConstraintTips

    #region RootPartDatumTargets
    protected void RenderRootPartDatumTargets(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      // The loop bound is the item count, not the array length, so only the first datumTargetCnt
      // entries are used; the same pattern is used for reference frames, features, tracelines and
      // sheet-metal markers below.
      int countCopy = renderList.datumTargetCnt;

      for (int i = 0; i < countCopy; i++)
      {
        RenderPartItem renderPart = renderList.datumTargetItems[i];

        DrawPartDatumTargets(iView, renderPart);
      }
    }
    #endregion RootPartDatumTargets

    #region RootPartDatumReferenceFrames
    /// <summary>
    /// Draws datum reference frames for the first datumReferenceFrameCnt items of the render list.
    /// </summary>
    protected void RenderRootPartDatumReferenceFrames(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      int countCopy = renderList.datumReferenceFrameCnt;

      for (int i = 0; i < countCopy; i++)
      {
        RenderPartItem renderPart = renderList.datumReferenceFrameItems[i];

        DrawPartDatumReferenceFrames(iView, renderPart);
      }
    }
    #endregion RootPartDatumReferenceFrames

    #region RootPartFeatures
    /// <summary>
    /// Draws part features for the first featureCnt items of the render list.
    /// </summary>
    protected void RenderRootPartFeatures(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      int countCopy = renderList.featureCnt;

      for (int i = 0; i < countCopy; i++)
      {
        RenderPartItem renderPart = renderList.featureItems[i];

        DrawPartFeatures(iView, renderPart);
      }
    }
    #endregion RootPartFeatures

    #region RootPartTracelines
    /// <summary>
    /// Draws trace lines for the first tracelineCnt items of the render list.
    /// </summary>
    protected void RenderRootPartTracelines(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      int countCopy = renderList.tracelineCnt;

      for (int i = 0; i < countCopy; i++)
      {
        RenderPartItem renderTracelineItem = renderList.tracelineItems[i];

        DrawPartTracelines(iView, renderTracelineItem);
      }
    }

    #endregion RootPartTracelines

    #region RootPartSMMarkers
    /// <summary>
    /// Draws sheet-metal markers for the first sheetMetalMarkerCnt items of the render list.
    /// </summary>
    protected void RenderRootPartSheetMetalMarkers(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      int countCopy = renderList.sheetMetalMarkerCnt;

      for (int i = 0; i < countCopy; i++)
      {
        RenderPartItem renderTracelineItem = renderList.sheetMetalMarkerItems[i];

        DrawPartSheetMetalMarkers(iView, renderTracelineItem);
      }
    }
    #endregion RootPartSMMarkers

    #region RootPartWindowCS
    /// <summary>
    /// Draws body cross sections for the window section. The render list is only built when
    /// ActuallyShowBodyCrossSections is true, and nothing is drawn when it has neither visible
    /// bodies nor meshes.
    /// </summary>
    protected void RenderRootPartWindowCrossSection(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      if (!ActuallyShowBodyCrossSections)
      {
        return;
      }
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));
      //if no items to display
      if (renderList.visibleBodyItemsSorted.Length == 0 && renderList.visibleMeshItems.Length == 0)
      {  
        return;
      }
      // The transform is pushed and composed only when it is not identity. The try/finally pops it
      // even if drawing throws, which keeps the transform stack balanced.
      bool useTransform = !trans.IsIdentity;
      if (useTransform)
        PushTransform();

      try
      {
        if (useTransform)
            AddTransform(trans);

          DrawPartCrossSections(renderList);

      }
      finally
      {
        if (useTransform)
            PopTransform();
      }
    }
    #endregion RootPartWindowCS

    #region RootPartExplicitCS
    /// <summary>
    /// Draws explicit cross sections of the visible bodies; unlike the window variant it checks
    /// only body items, not meshes. The same identity test and try/finally keep the transform stack
    /// balanced.
    /// </summary>
    protected void RenderRootPartExplicitCrossSection(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));

      if (renderList.visibleBodyItemsSorted.Length == 0)
        return;

      bool useTransform = !trans.IsIdentity;
      if (useTransform)
        PushTransform();

      try
      {
        if (useTransform)
          AddTransform(trans);

        DrawPartExplicitCrossSections(renderList);
      }
      finally
      {
        if (useTransform)
          PopTransform();
      }
    }
    #endregion RootPartExplicitCS

    #region Sketches
    /// <summary>
    /// Draws the sketches of every part in the render list under blending, a depth-bias render
    /// state without culling, and a depth state chosen below. Cut planes are optional through
    /// tryClip, and all three device states are restored at the end.
    /// </summary>
    protected void RenderRootPartSketches(IAbstractView iView,
                                          IComponent[] basePath,
                                          IPart rootPart, Matrix trans,
                                          IPlane windowSketchPlane,
                                          bool tryClip)
    {
      RenderList renderList = iView.GetRenderList(new RenderListBuildData(iView: iView,
                                                                          rootPart: rootPart,
                                                                          occurrences: basePath,
                                                                          applyOccurrenceTrans: trans,
                                                                          hostWindow: HostWindow));
      if (renderList.sketchCnt < 1)
        return;

      // Depth writes are turned off whenever a section is shown or the render list has a
      // window-space sectional-view plane.
      bool depthWrite = !HostWindow.ShowSection && renderList.WindowSpaceSectionalViewPlane == null;

      int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
      int renderState = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);
      int depthState = Gx.Device.SetDepthState(Gx.DepthState(depthWrite, false));

      bool showConstructionCurvesOnPart = (DetailSettingsHelper.GetSettings(HostWindow.Object)).ShowConstructionCurvesOffPlane;

      bool setCutPlanes = false;
      if (tryClip)
      {
        IList<ClipDatumPlane> datumPlanes;
        setCutPlanes = HostWindow.GetCutPlanes((HostWindow.ShowSection && !ShowFullBody), out datumPlanes);
        if (setCutPlanes)
        {
          SetCutPlanes(SceneBox, datumPlanes, false);
        }
      }

      PushTransform();

      bool haveTemporaryTransform = false;
      foreach (RenderPartItem partItem in renderList.sketchItems)
      {
        if (!partItem.TransformIsIdentity)
        {
          haveTemporaryTransform = true;
          SetTransform(partItem.Transform);
        }
        else
        {
          if (haveTemporaryTransform)
          {
            haveTemporaryTransform = false;
            SetTransform(Gx.TransformWorld);
          }
        }

        partItem.RenderPartSketches(this, windowSketchPlane, showConstructionCurvesOnPart);
      }

      PopTransform(haveTemporaryTransform);

      if (setCutPlanes)
      {
        ResetCutPlane();
      }

      // Restored in the reverse order of how they were set. These calls are not in a finally
      // block, so an exception while drawing would leave the states changed.
      Gx.Device.SetDepthState(depthState);
      Gx.Device.SetRenderState(renderState);
      Gx.Device.SetBlendState(blendState);

    }
    #endregion Sketches
    #endregion Models

    #region Properties and State
    /// <summary>
    /// The passes for the current render; the setter asserts that None is never assigned, a check
    /// that runs only in debug builds.
    /// </summary>
    protected RenderPasses CurrentRenderPasses
    {
      get { return currentRenderPasses; }
      set
      {
        Debug.Assert(value != RenderPasses.None);
        currentRenderPasses = value;
      }
    }

    /// <summary>
    /// A cross-cut pass is needed when the host window shows a section or the scene clips with a
    /// datum plane; derived scenes may override this.
    /// </summary>
    protected virtual bool ShouldDoCrossCutRenderPass
    {
      get
      {
        return HostWindow.ShowSection || ClipWithDatumPlane();
      }
    }

    /// <summary>
    /// Stores the selection and, if its updateGraphics flag is set, clears the flag and rebuilds
    /// the graphics of each type's entry with the key type. Clearing the flag first means the
    /// rebuild runs once per flag set.
    /// </summary>
    void SetSelected(SelectionByType selected)
    {
      this.selected = selected;
      if (selected != null)
      {
        if (selected.updateGraphics)
        {
          selected.updateGraphics = false;
          foreach (KeyValuePair<Type, SelectedByEvalType> kvp in selected)
          {
            kvp.Value.BuildGraphics(kvp.Key, null, this);
          }
        }
      }
    }

    /// <summary>
    /// Never returns null: a missing selection is reported as SelectionByType.Empty, so callers can
    /// look up entries without a null check.
    /// </summary>
    protected SelectionByType SelectedInternal
    {
      get
      {
        if (selected == null)
          return SelectionByType.Empty;

        return selected;
      }
    }
    #endregion

    #region IGraphics
    /// <summary>
    /// The base scene returns the shared empty render list; derived scenes override this to supply
    /// their own list.
    /// </summary>
    protected internal virtual RenderList GetRenderList()
    {
      return RenderList.Empty;
    }
    #endregion IGraphics
  }
}
