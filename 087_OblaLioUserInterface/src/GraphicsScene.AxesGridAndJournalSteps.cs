/*
 * Hit-tests the on-screen handles of a reference image, picks axis colors from the background
 * brightness, answers grid size and grid-extent queries, and replays journaled mouse and keyboard
 * steps into the scene's input handlers. TryGetRefImage2DTransformHelper first builds a list of
 * handle positions, either in the image's own frame or on the face it is wrapped onto. It then
 * tests each position against the cursor ray and returns selection hits. Grid queries read the
 * host window through IHasSectionSiteReadOnly. Each journal step rebuilds a WinForms event
 * argument, updates the journal cursor and calls the matching Impl handler, writing any exception
 * to the trace instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
   public abstract partial class GraphicsScene : ISpinnable, OblaLio.IHasVisualOverrideProvider, OblaLio.IGraphics,
                                      IHasCursorRay,  ICustomSelection, WpfInterop,
                                      INotifyDisposed, IDisposable
   {
      /// <summary>
      /// Returns true when the cursor ray picks at least one handle, and hits holds one
      /// SelectionHit per picked handle. Handles are tested in list order. Scanning stops at the
      /// first hit whose kind equals type, so when a caller asks for a given kind, that hit is the
      /// last one in the list.
      /// </summary>
      protected bool TryGetRefImage2DTransformHelper(IRefImage refImage, ICursorRay cursorRay,
   OblaLio.Geometry.Matrix trans, RefImage2DTransformType type, out SelectionHitList hits)
      {
         hits = new SelectionHitList();
         var localTransToRefImage = OblaLio.Geometry.Matrix.CreateTransformToFrame((IFrame)refImage.Frame);
         trans *= localTransToRefImage;
         // Handles are picked with a copy of the cursor ray whose hit radius is four times larger.
         var ray = new CursorRay(cursorRay as CursorRay, cursorRay.HitRadius * 4);
         var points = new List<OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>>();
         if (refImage.WrapData == null)
         {
            // For a flat image the widened ray is replaced by the original ray moved into the
            // image frame with the inverse transform, and all handles lie on the box's Min.Z
            // plane.
            ray = localTransToRefImage.Inverse * (CursorRay)cursorRay;
            // The rotate handle sits above the top edge by 20 times the pixel size returned for
            // trans, so its distance in scene units grows and shrinks with the view scale.
            double viewSize = this.GetPixelSizeAtOrigin(trans) * 20;
            var box = refImage.Box;
            if ((refImage.Lock & RefImageLock.Anchor) != RefImageLock.Anchor)
            {
               // Edge handles use the midpoint of a box side; for a box with X from 0 to 10, this
               // rotate handle starts at X = 5 on Max.Y and is then pushed up along DirY.
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D((box.Min.X + box.Max.X) / 2, box.Max.Y, box.Min.Z)
                  + viewSize * OblaLio.Geometry.Direction.DirY, RefImage2DTransformType.ChangeAngle));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(refImage.Anchor, RefImage2DTransformType.Move));
               if ((refImage.Lock & RefImageLock.Rectangle) == RefImageLock.Rectangle)
               {
                  // The eight positions run top edge, top-right corner, right edge, bottom-right,
                  // bottom edge, bottom-left, left edge, top-left, each tagged with its own scale
                  // kind.
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D((box.Min.X + box.Max.X) / 2, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleX));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleXY));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z), RefImage2DTransformType.ScaleY));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleYMinusX));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D((box.Min.X + box.Max.X) / 2, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleNegativeX));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleNegativeXY));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z), RefImage2DTransformType.ScaleNegativeY));
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleYPlusX));
               }
            }
            // Same eight positions and order as above, tagged with the master scale kinds instead.
            if ((refImage.Lock & RefImageLock.Rectangle) != RefImageLock.Rectangle)
            {
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D((box.Min.X + box.Max.X) / 2, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterX));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterXY));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z), RefImage2DTransformType.ScaleMasterY));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Max.X, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterYMinusX));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D((box.Min.X + box.Max.X) / 2, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterNegativeX));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, box.Min.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterNegativeXY));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, (box.Min.Y + box.Max.Y) / 2, box.Min.Z), RefImage2DTransformType.ScaleMasterNegativeY));
               points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(new OblaLio.Geometry.Point3D(box.Min.X, box.Max.Y, box.Min.Z), RefImage2DTransformType.ScaleMasterYPlusX));
            }
         }
         else
         {
            // A wrapped image keeps the widened ray in its existing space rather than moving it
            // into the image frame.
            ray = new CursorRay(cursorRay as CursorRay, cursorRay.HitRadius * 4);

            RefImageWrapData wrap = refImage.WrapData;
            // The wrap's face is cast to IDesignFace to reach the modeler face, whose surface,
            // parameter intervals and UV-to-arc-length scales drive handle placement.
            var face = ((IDesignFace)wrap.Face).ModelerFace;
            var surf = face.Surface;
            var intervalU = surf.ParameterizationU;
            var intervalV = surf.ParameterizationV;
            double uScale = 1, vScale = 1;
            BodyDisplay.CalculateUVToArcLengthScales(face, out uScale, out vScale);

            // Find image extents in UV.
            var uDirXya = new OblaLio.Geometry.Point3D((wrap.FaceBoxUV.IntervalU.High - wrap.FaceBoxUV.IntervalU.Low) * 0.5 * uScale, 0, 0);
            var vDirXya = new OblaLio.Geometry.Point3D(0, (wrap.FaceBoxUV.IntervalV.High - wrap.FaceBoxUV.IntervalV.Low) * 0.5 * vScale, 0);
            // uMult and vMult choose which side of ImageOrigin the first corner falls on; with
            // High greater than Low and a positive scale, the dot product is positive, so uMult is
            // -1 and vMult is 1.
            double uMult = OblaLio.Geometry.Vector.Dot(OblaLio.Geometry.Direction.DirX, new OblaLio.Geometry.Vector(uDirXya.X, uDirXya.Y, uDirXya.Z)) > 0 ? -1 : 1;
            double vMult = OblaLio.Geometry.Vector.Dot(OblaLio.Geometry.Direction.DirY, new OblaLio.Geometry.Vector(vDirXya.X, vDirXya.Y, vDirXya.Z)) > 0 ? 1 : -1;
            // Signed half-extent of the image: half the face box span divided by the image scale.
            // A U span of 4 with ImageScale.U of 2 gives 1, and with uMult -1 gives u = -1, so
            // urefimg is Origin.U + 1 and urefimgMax is Origin.U - 1.
            double u = wrap.FaceBoxUV.IntervalU.Span * 0.5 / wrap.ImageScale.U * uMult;
            double v = wrap.FaceBoxUV.IntervalV.Span * 0.5 / wrap.ImageScale.V * vMult;
            var urefimg = wrap.ImageOrigin.U - u; var vrefimg = wrap.ImageOrigin.V - v;
            var urefimgMax = wrap.ImageOrigin.U + u; var vrefimgMax = wrap.ImageOrigin.V + v;
            var uvs = new List<Pair<OblaLio.Geometry.ParamUV, RefImage2DTransformType>>();
            // Unlike the flat case, a wrapped image gets no move or rotate handle; only the scale
            // handles follow the same lock rules.
            if ((refImage.Lock & RefImageLock.Anchor) != RefImageLock.Anchor)
            {
               if ((refImage.Lock & RefImageLock.Rectangle) == RefImageLock.Rectangle)
               {
                  // UV point for the selection point.
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, vrefimgMax), RefImage2DTransformType.ScaleNegativeXY));      // bottom left
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV((urefimg + urefimgMax) / 2, vrefimgMax), RefImage2DTransformType.ScaleNegativeX));      // bottom edge
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, vrefimgMax), RefImage2DTransformType.ScaleYMinusX));      // bottom right
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, (vrefimg + vrefimgMax) / 2), RefImage2DTransformType.ScaleY));      // right edge
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, vrefimg), RefImage2DTransformType.ScaleXY));      // top right
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV((urefimg + urefimgMax) / 2, vrefimg), RefImage2DTransformType.ScaleX));      // top edge
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, vrefimg), RefImage2DTransformType.ScaleYPlusX));      // top left
                  uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, (vrefimg + vrefimgMax) / 2), RefImage2DTransformType.ScaleNegativeY));      // left edge
               }
            }
            // The same eight UV corners and edge midpoints as above, tagged with the master scale
            // kinds, are used when the rectangle lock is clear.
            if ((refImage.Lock & RefImageLock.Rectangle) != RefImageLock.Rectangle)
            {
               // UV point for the selection point.
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, vrefimgMax), RefImage2DTransformType.ScaleMasterNegativeXY));      // bottom left
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV((urefimg + urefimgMax) / 2, vrefimgMax), RefImage2DTransformType.ScaleMasterNegativeX));      // bottom edge
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, vrefimgMax), RefImage2DTransformType.ScaleMasterYMinusX));      // bottom right
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, (vrefimg + vrefimgMax) / 2), RefImage2DTransformType.ScaleMasterY));      // right edge
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimgMax, vrefimg), RefImage2DTransformType.ScaleMasterXY));      // top right
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV((urefimg + urefimgMax) / 2, vrefimg), RefImage2DTransformType.ScaleMasterX));      // top edge
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, vrefimg), RefImage2DTransformType.ScaleMasterYPlusX));      // top left
               uvs.Add(new Pair<ParamUV, RefImage2DTransformType>(new ParamUV(urefimg, (vrefimg + vrefimgMax) / 2), RefImage2DTransformType.ScaleMasterNegativeY));      // left edge
            }

            // st receives the cosine and ct the sine of ImageAngle. Both stay 0 for a zero angle,
            // and in that case the rotation below is skipped.
            double st = 0, ct = 0;
            if (wrap.ImageAngle != 0)
            {
               st = Math.Cos(wrap.ImageAngle);
               ct = Math.Sin(wrap.ImageAngle);
            }

            foreach (var uvMap in uvs)
            {
               double rotU = uvMap.First.U;
               double rotV = uvMap.First.V;
               // 2D rotation of the handle about ImageOrigin: with a 90-degree angle the cosine is
               // 0 and the sine is 1, turning a relative offset of (1, 0) into (0, 1).
               if (wrap.ImageAngle != 0)
               {
                  // Rotate point around anchor.
                  var relativeU = rotU - wrap.ImageOrigin.U;
                  var relativeV = rotV - wrap.ImageOrigin.V;
                  var uprime = st * relativeU - ct * relativeV;
                  var vprime = ct * relativeU + st * relativeV;
                  rotU = uprime + wrap.ImageOrigin.U;
                  rotV = vprime + wrap.ImageOrigin.V;
               }
               // Dividing by the arc-length scales returns the rotated position to the surface's
               // own parameter space.
               rotU = (rotU / uScale);
               rotV = (rotV / vScale);
               // Clamp to face range.
               ParamUV uv = new ParamUV(rotU, rotV);
               // AdjustParamUV may change uv against the face box and surface before it is
               // evaluated.
               RefImageWrapData.AdjustParamUV(ref uv, wrap.FaceBoxUV, surf);

               // Project it to the face to make sure it intersects and is not off a surface bounds.
               var pt = face.Evaluate(uv).Point;
               // A handle is kept only when projecting the evaluated point back onto the face
               // returns an exactly equal point. Positions whose projection lands elsewhere are
               // dropped and can never become hits.
               var actualPt = face.ProjectPoint(pt).Point;
               if (pt == actualPt)
               {
                  // Now, we're set.  The points intersect the face and it's on the refimg.
                  points.Add(new OblaLio.Collections.Pair<OblaLio.Geometry.Point3D, RefImage2DTransformType>(pt, uvMap.Second));
               }
            }
         }

         // Each surviving handle is tested against the ray chosen for its case: the image-frame
         // ray for flat images and the widened ray for wrapped ones.
         foreach (var point in points)
         {
            if (OblaLio.UserInterface.CursorRay.IsSelectPoint(ray, point.First))
            {
               IEvaluation evaluation;
               var screenType = point.Second;
               // For an occurrence, the helper is built on the master image and then mapped to the
               // equivalent occurrence of refImage, so the hit refers to the instance being
               // tested.
               IRefImageOcc occ = refImage as IRefImageOcc;
               if (occ != null)
               {
                  evaluation = new RefImage2DTransformHelper(screenType, occ.Master);
                  evaluation = OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation>((IEvaluation)refImage, evaluation);
               }
               else
               {
                  evaluation = new RefImage2DTransformHelper(screenType, refImage);
               }
               var pt2 = point.First;
               // The hit stores the handle point together with its parameter along the ray.
               var param = ray.Ray.ProjectPoint(pt2).Param;
               SelectionHit hit = new SelectionHit(evaluation, pt2, param);
               hit = trans * hit;
               hits.Add(hit);

               // Once the requested kind has been added, the remaining handles are not examined.
               if (type == screenType)
                  break;

               //Add rectangle select if scale along X or Y axis
               if ((int)screenType < 8 && ((refImage.Lock & RefImageLock.Rectangle) != RefImageLock.Rectangle))
               {
                  // When the rectangle lock is clear, a handle whose kind has an integer value
                  // below 8 also yields a second hit. That hit uses the kind 9 values higher, with
                  // the same point and parameter, and it can also end the scan if it matches type.
                  screenType = screenType + 9;
                  if (occ != null)
                  {
                     evaluation = new RefImage2DTransformHelper(screenType, occ.Master);
                     evaluation = OblaLio.Occurrence.GetEquivalentOccurrence<IEvaluation>((IEvaluation)refImage, evaluation);
                  }
                  else
                  {
                     evaluation = new RefImage2DTransformHelper(screenType, refImage);
                  }
                  hit = new SelectionHit(evaluation, pt2, param);
                  hit = trans * hit;
                  hits.Add(hit);

                  if (type == screenType)
                     break;
               }
            }
         }

         // Success depends only on whether any hit was added, not on whether the requested type
         // was found.
         return !hits.IsEmpty;
      }

      /// <summary>
      /// Assigned by SetAxesColor and read through GetAxisColor.
      /// </summary>
      public AxisColor AxisXColor { get; internal set; }
      public AxisColor AxisYColor { get; internal set; }
      public AxisColor AxisZColor { get; internal set; }

      /// <summary>
      /// Get color when axes are drawn
      /// </summary>
      /// <param name="id">Axis id</param>
      /// <returns>AxisColor</returns>
      public AxisColor GetAxisColor(AxisId id)
      {
         // AXIS_Y and AXIS_X map to their own colors; any other id, including values outside the
         // enum, gets the Z color.
         switch (id)
         {
            case AxisId.AXIS_Y:
               return AxisYColor;
            case AxisId.AXIS_X:
               return AxisXColor;
            default:
               return AxisZColor;
         }
      }


      /// <summary>
      /// Set the Axe defaut colors according to background color
      /// </summary>
      protected void SetAxesColor()
      {
         // GetBrightness returns HSL lightness from 0 to 1. A background below 0.47 gets the Light
         // axis colors, and anything at or above it gets the Dark ones. This method must run again
         // after BackgroundColor changes for the axis properties to follow.
         var brightness = BackgroundColor.GetBrightness();
         if (brightness < 0.47)
         {
            AxisXColor = AxisXColorLight;
            AxisYColor = AxisYColorLight;
            AxisZColor = AxisZColorLight;
         }
         else
         {
            AxisXColor = AxisXColorDark;
            AxisYColor = AxisYColorDark;
            AxisZColor = AxisZColorDark;
         }
      }


      public BoxUV GetGridSceneExtents(IEvalSpace space, IPlane plane)
      {
         // The evaluation traversal lock is held for the whole core computation, and the using
         // block releases it even if that computation throws.
         using (new OblaLio.Document.TraversalLock(LockType.Evaluation))
         {
            return GetGridSceneExtentsCore(space, plane);
         }
      }

      public virtual bool IsReorientable
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Both deletion checks report only whether the scene itself has been disposed.
      /// </summary>
      public bool IsDeleted
      {
         get { return IsDisposed; }
      }

      public bool IsDeletedOrDocumentRemoved
      {
         get { return IsDisposed; }
      }

      /// <summary>
      /// The section extent is invalidated and the redraw and legend flags are set before
      /// UpdateScene is asked for a full redraw, so that redraw runs with all of them already in
      /// place.
      /// </summary>
      public void UpdateDueToGridSettingsChange()
      {
         InvalidateSectionExtent();
         redrawAll = true;
         updateZoomLegend = true;
         updateSizeLegend = true;
         UpdateScene(UpdateSceneType.RedrawAll, false, false);
      }

      /// <summary>
      /// Major spacing is the minor spacing times MinorsInMajor; for example, 5 units with 4 minors
      /// per major gives 20. The host window must implement IHasSectionSiteReadOnly, or the cast
      /// throws.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public double MajorGridSizeInUserUnits { get { return ((IHasSectionSiteReadOnly)HostWindow).MinorGridSizeInUserUnits * ((IHasSectionSiteReadOnly)HostWindow).MinorsInMajor; } }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public double MinorGridSizeInSceneSpace
      {
         get
         {
            // The minor size in user units is multiplied by the section-site-to-scene transform to
            // express it in scene units.
            return ((IHasSectionSiteReadOnly)HostWindow).SectionSiteToSceneTransform * ((IHasSectionSiteReadOnly)HostWindow).MinorGridSizeInUserUnits;
         }
      }


      /// <summary>
      /// Returns false for an empty grid extent. Otherwise the point is projected onto the section
      /// plane, and its UV parameter is tested against GridExtent. The loop body returns on its
      /// first pass.
      /// </summary>
      public bool IsPointOnVisibleGrid(OblaLio.Geometry.Point3D point)
      {
         while (true)
         {
            var extents = GridExtent;
            if (extents.IsEmpty)
               return false;

            // Project point to section plane
            var localPoint = ((IHasSectionSiteReadOnly)HostWindow).SectionPlane.ProjectPoint(point);

            // Check the point is within grid extents.
            var uv = localPoint.Param;
            if (extents.Contains(uv))
               return true;

            return false;
         }
      }

      /// <summary>
      /// Replays a recorded mouse press. The x, y, delta, clicks and button name rebuild the
      /// MouseEventArgs, and time becomes both the press time and the latest mouse time.
      /// </summary>
      [JournalMethod("MouseDown")]
      protected void OnJournalStepMouseDown(int x, int y, int delta, int clicks, string buttonName, string time)
      {
         // StartAVI is called on each replayed press while a journal is running, unless the
         // session was started from a journal file.
         if (Session.Current.IsJournalRunning && !Session.IsStartInJournalFile)
            Session.Current.StartAVI();

         var button = JournalHelper.GetMouseButtonFromString(buttonName);
         var ea = new MouseEventArgs(button, clicks, x, y, delta);
         // Recorded before the handler runs, so code that reads the last journal button sees this
         // press.
         ButtonHelper.LastJournalMouseButtonDown = button;

         try
         {
            this.mouseDownTime = ConvertToDateTime(time);
            mouseTime = mouseDownTime;

            // A screen-space location is passed to the journal cursor only when IsDisco is set;
            // otherwise a null Point? is passed.
            JournalCursor2.Update(this.Host.Control, ea, ApplicationHelper.Instance.IsDisco ? this.PointToScreen(ea.Location) : (new Point?()));
            this.OnMouseDownImpl(ea);
         }
         catch (Exception ex)
         {
            // Replay exceptions are written to the trace with their type name and message and are
            // not rethrown.
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      [JournalMethod("MouseDoubleClick")]
      protected void OnJournalStepMouseDoubleClick(int x, int y, int delta, int clicks, string buttonName, string time)
      {
         var button = JournalHelper.GetMouseButtonFromString(buttonName);
         var ea = new MouseEventArgs(button, clicks, x, y, delta);
         ButtonHelper.LastJournalMouseButtonDown = button;

         try
         {
            JournalCursor2.Update(this.Host.Control, ea, ApplicationHelper.Instance.IsDisco ? this.PointToScreen(ea.Location) : (new Point?()));

            // The time is optional here, and a null time leaves mouseTime unchanged.
            if (time != null)
               mouseTime = ConvertToDateTime(time);

            this.OnMouseDoubleClickImpl(ea);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      [JournalMethod("MouseTripleClick")]
      protected void OnJournalStepMouseTripleClick(int x, int y, int delta, int clicks, string buttonName)
      {
         // A triple click carries no time and does not update mouseTime or the last journal
         // button.
         try
         {
            var ea = new MouseEventArgs(JournalHelper.GetMouseButtonFromString(buttonName), clicks, x, y, delta);
            JournalCursor2.Update(this.Host.Control, ea, ApplicationHelper.Instance.IsDisco ? this.PointToScreen(ea.Location) : (new Point?()));

            this.OnMouseTripleClickImpl(ea);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      [JournalMethod("MouseUp")]
      protected void OnJournalStepMouseUp(int x, int y, int delta, int clicks, string buttonName, string time)
      {
         try
         {
            var button = JournalHelper.GetMouseButtonFromString(buttonName);
            var ea = new MouseEventArgs(button, clicks, x, y, delta);
            ButtonHelper.LastJournalMouseButtonUp = button;
            JournalCursor2.Update(this.Host.Control, ea, ApplicationHelper.Instance.IsDisco ? this.PointToScreen(ea.Location) : (new Point?()));

            mouseTime = ConvertToDateTime(time);

            // The click is dispatched before the mouse-up, and only when the release does not end
            // a double or triple click; mouse-up is dispatched in every case.
            if (!this.IsMouseDoubleClick && !this.IsMouseTripleClick)
               this.OnMouseClickImpl(ea);

            this.OnMouseUpImpl(ea);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      [JournalMethod("KeyPressMethod")]
      protected void OnJournalStepKeyPressMethod(int key)
      {
         try
         {
            // The key press is written to the session under NameToJournal before it is dispatched,
            // and the int key is cast directly to a char.
            Session.WriteKeyPress(key, NameToJournal);
            var eventArgs = new KeyPressEventArgs((char)key);
            OnKeyPressImpl(eventArgs);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      /// <summary>
      /// Both KeyDown overloads share one journal name; the four-argument form passes false for
      /// fromActivate.
      /// </summary>
      [JournalMethod("KeyDown")]
      protected void OnJournalStepKeyDown(int key, bool alt, bool ctrl, bool shft, bool fromActivate)
      {
         KeyUpDown(key, alt, ctrl, shft, fromActivate, true);
      }

      [JournalMethod("KeyDown")]
      protected void OnJournalStepKeyDown(int key, bool alt, bool ctrl, bool shft)
      {
         OnJournalStepKeyDown(key, alt, ctrl, shft, false);
      }

      [JournalMethod("KeyUp")]
      protected void OnJournalStepKeyUp(int key, bool alt, bool ctrl, bool shft, bool fromActivate)
      {
         KeyUpDown(key, alt, ctrl, shft, fromActivate, false);
      }

      [JournalMethod("KeyUp")]
      protected void OnJournalStepKeyUp(int key, bool alt, bool ctrl, bool shft)
      {
         OnJournalStepKeyUp(key, alt, ctrl, shft, false);
      }

      /// <summary>
      /// Shared body of the journaled key-down and key-up steps; isDown selects the handler.
      /// </summary>
      private void KeyUpDown(int key, bool alt, bool ctrl, bool shft, bool fromActivate, bool isDown)
      {
         try
         {
            // Modifier flags are ORed into the key code. The values 262144, 131072 and 65536 are
            // the WinForms Keys.Alt, Keys.Control and Keys.Shift bits, so key 65 with ctrl set
            // becomes 131137.
            var keyData = key;
            if (alt)
               keyData = keyData | 262144;
            if (ctrl)
               keyData = keyData | 131072;
            if (shft)
               keyData = keyData | 65536;

            // Steps that come from activation are not written back to the session. Otherwise the
            // key is written first, followed by each modifier, and a modifier is marked down when
            // its flag is set and up when it is clear.
            if (!fromActivate)
            {
               Session.WriteKeyUpKeyDown(isDown, key, NameToJournal);
               Session.WriteKeyUpKeyDown(alt, 18, NameToJournal);
               Session.WriteKeyUpKeyDown(ctrl, 17, NameToJournal);
               Session.WriteKeyUpKeyDown(shft, 16, NameToJournal);
            }

            // Modifier state is updated before the handler runs, so the handler sees the same
            // modifiers as the combined key data.
            ModifierKeyHelper.SetAlt(alt);
            ModifierKeyHelper.SetCtrl(ctrl);
            ModifierKeyHelper.SetShift(shft);

            var eventArgs = new KeyEventArgs((Keys)keyData);
            if (isDown)
               OnKeyDownImpl(eventArgs, fromActivate);
            else
               OnKeyUpImpl(eventArgs, fromActivate);
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      /// <summary>
      /// Both KeyDownMethod overloads, like the KeyUpMethod pair below, go through
      /// KeyOperationUpOrDown with a direction flag, and the one-argument forms pass false for
      /// fromActivate.
      /// </summary>
      [JournalMethod("KeyDownMethod")]
      protected void OnJournalStepKeyDownMethod(int key, bool fromActivate)
      {
         KeyOperationUpOrDown(key, fromActivate, true);
      }

      [JournalMethod("KeyDownMethod")]
      protected void OnJournalStepKeyDownMethod(int key)
      {
         OnJournalStepKeyDownMethod(key, false);
      }

      [JournalMethod("KeyUpMethod")]
      protected void OnJournalStepKeyUpMethod(int key, bool fromActivate)
      {
         KeyOperationUpOrDown(key, fromActivate, false);
      }

      [JournalMethod("KeyUpMethod")]
      protected void OnJournalStepKeyUpMethod(int key)
      {
         OnJournalStepKeyUpMethod(key, false);
      }

      /// <summary>
      /// Replays mouse enter with empty event arguments, and any error goes only to the trace.
      /// </summary>
      [JournalMethod("MouseEnterMethod")]
      protected void OnJournalStepMouseEnterMethod(string name)
      {
         try
         {
            this.OnMouseEnterImpl(new System.EventArgs());
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }

      /// <summary>
      /// Replays mouse leave with empty event arguments, and any error goes only to the trace.
      /// </summary>
      [JournalMethod("MouseLeaveMethod")]
      protected void OnJournalStepMouseLeaveMethod(string name)
      {
         try
         {
            this.OnMouseLeaveImpl(new System.EventArgs());
         }
         catch (Exception ex)
         {
            Trace.WriteLine(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
         }
      }
   }
}
