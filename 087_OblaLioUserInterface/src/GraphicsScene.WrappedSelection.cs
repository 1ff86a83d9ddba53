/*
 * Draws a reference image wrapped onto a design face as a selection highlight, with optional
 * transform handles, and collects selection hits for reference images and those handles.
 * DrawWrappedSelected reads the image's wrap data and the face's faceting, then draws in two
 * passes. First it sets the device blend, depth and render states, a highlight shader and a packed
 * wrap description, and draws the face. Then, for a selected image under a selection tool, it
 * draws coloured handle quads at points evaluated on the face. SelectRefImages walks the visible
 * reference images, adds helper hits for selected images whose lock does not set both low bits,
 * then adds each image's own hit.
 */
using System;
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using Gx = DxWrapper.Gx;
using Matrix = OblaLio.Geometry.Matrix;
using Modeler = OblaLio.Modeler;
using Vector = OblaLio.Geometry.Vector;
using Vector2 = DxWrapper.Vector2;
using Vector4 = DxWrapper.Vector4;

namespace OblaLio.UserInterface {

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
                                                 ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region Selection

        /// <summary>
        /// Draws nothing unless the wrapped body has a display and that display's faceting has an
        /// entry for the wrapped face. Every device state it changes is saved from the setter's
        /// return value and restored afterwards. The texture and program are restored after each
        /// pass. The depth and blend states are restored only at the very end, so the handles use
        /// the same blend and depth states as the face.
        /// </summary>
        private void DrawWrappedSelected(IRefImage refImage, SelectionStyle style)
        {
            RefImageWrapData wrapData = refImage.WrapData;
            IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody) wrapData.Body);
            if (bodyDisplay != null)
            {
              Modeler.IFace modelerFace = ((IDesignFace) wrapData.Face).ModelerFace;
              // Builds the body's graphics first so that the PerFaceInfo lookup below can find the
              // face.
              bodyDisplay.EnsureGraphics();
              Modeler.IFaceInfo output;
              if (((Modeler.IBodyFaceting) bodyDisplay).PerFaceInfo.TryGetValue(modelerFace, out output))
              {
                bool transformPushed = false;
                // A pending body transform is applied around the face draw only, and it is popped
                // before the handles are drawn.
                if (bodyDisplay.IsTransformPending)
                {
                  transformPushed = true;
                  this.PushTransform();
                  this.AddTransform(bodyDisplay.PendingTransform);
                }
                ISurface surface = ((IHasSurface) modelerFace).Surface;
                // Sets blending with writes on, depth state 0, and a render state whose name says
                // zero bias, slope bias and no culling, so both sides of the face take the
                // highlight.
                int oldBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                int oldDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0SlopeN15Cullnone);
                bool drawHandles = false;
                System.Drawing.Color white = System.Drawing.Color.White;
                System.Drawing.Color black = System.Drawing.Color.Black;
                Texture texture = null;
                EffectHandle effect = Gx.Device.Program;
                // Preselected or preview gets the highlighted shader and texture with front and
                // back alpha 0.2. Exactly Selected or Parent gets the selected shader with front
                // 0.4 and back 0.2. Any other value that shares a bit with Selected, Parent or
                // PreSelected, such as a combined flag, gets the selected shader with the alphas
                // swapped. If none of these match, the texture stays null, the colours keep their
                // earlier alpha, and no handles are drawn.
                if (style.Type == SelectionType.PreSelected || style.Type == SelectionType.Preview)
                {
                  effect = this.SetHighLightShader(graphicsDevice.RefImageWrappedHighLighted, white, black);
                  texture = GraphicsDevice.HighLightTexture;
                  // frontColor and backColor are fields, so the alpha written here persists on the
                  // scene after this call.
                  this.frontColor.W = 0.2f;
                  this.backColor.W = 0.2f;
                }
                else if (style.Type == SelectionType.Selected || style.Type == SelectionType.Parent)
                {
                  effect = this.SetHighLightShader(graphicsDevice.RefImageWrappedSelected, white, black);
                  texture = GraphicsDevice.SelectTexture;
                  this.frontColor.W = 0.4f;
                  this.backColor.W = 0.2f;
                  // Handles are drawn only for a real selection while the host window's active
                  // tool is a selection tool.
                  drawHandles = this.HostWindow.ActiveTool is ISelectionTool;
                }
                else if ((style.Type & (SelectionType.Selected | SelectionType.Parent | SelectionType.PreSelected)) != 0)
                {
                  effect = this.SetHighLightShader(graphicsDevice.RefImageWrappedSelected, white, black);
                  texture = GraphicsDevice.SelectTexture;
                  this.frontColor.W = 0.2f;
                  this.backColor.W = 0.4f;
                  drawHandles = this.HostWindow.ActiveTool is ISelectionTool;
                }
                // SetTexture returns the previous texture. It is kept in the same variable so it
                // can be put back after the face is drawn.
                texture = Gx.Device.SetTexture(0, texture);
                double centerU = (wrapData.FaceBoxUV.IntervalU.Low + wrapData.FaceBoxUV.IntervalU.High) / 2.0;
                double centerV = (wrapData.FaceBoxUV.IntervalV.Low + wrapData.FaceBoxUV.IntervalV.High) / 2.0;
                // The offset is the face box centre relative to the image origin, measured from
                // the box's low end. For example, with U interval [2,6] and origin U 1, the centre
                // is 4 and the offset is 4 − 1 − 2 = 1.
                double offsetU = centerU - wrapData.ImageOrigin.U - wrapData.FaceBoxUV.IntervalU.Low;
                double offsetV = centerV - wrapData.ImageOrigin.V - wrapData.FaceBoxUV.IntervalV.Low;
                double factorU = wrapData.Factor.U;
                double factorV = wrapData.Factor.V;
                // Periods are scaled by the same factor as the midpoints below. A zero period
                // skips the sign test.
                double periodU = wrapData.Period.U * factorU;
                double periodV = wrapData.Period.V * factorV;
                // The sign of the period depends on which half of the scaled box holds the origin.
                // For example, with U interval [0,4] and factor 1, midU is 2, so an origin U of 3
                // negates periodU. For V the test is reversed: the period is negated when the
                // origin lies below the middle.
                if (periodU != 0.0)
                {
                  double midU = (wrapData.FaceBoxUV.IntervalU.Low + wrapData.FaceBoxUV.IntervalU.High) * factorU / 2.0;
                  if (wrapData.ImageOrigin.U > midU)
                    periodU = -periodU;
                }
                if (periodV != 0.0)
                {
                  double midV = (wrapData.FaceBoxUV.IntervalV.Low + wrapData.FaceBoxUV.IntervalV.High) * factorV / 2.0;
                  if (wrapData.ImageOrigin.V < midV)
                    periodV = -periodV;
                }
                WrappedInfo newInfo = new WrappedInfo();
                newInfo.ImagePeriod = new Vector2((float) periodU, (float) periodV);
                // ImageRotate packs a 2×2 rotation as (cos, sin, −sin, cos). A zero angle uses the
                // identity (1, 0, 0, 1) without calling the trigonometric functions.
                if (wrapData.ImageAngle != 0.0)
                {
                  float cos = (float) Math.Cos(wrapData.ImageAngle);
                  float sin = (float) Math.Sin(wrapData.ImageAngle);
                  newInfo.ImageRotate = new Vector4(cos, sin, -sin, cos);
                }
                else
                  newInfo.ImageRotate = new Vector4(1f, 0.0f, 0.0f, 1f);
                newInfo.ImageOrigin = new Vector2((float) wrapData.ImageOrigin.U, (float) wrapData.ImageOrigin.V);
                newInfo.ImageOffset = new Vector2((float) offsetU, (float) offsetV);
                newInfo.ImageScale = new Vector2((float) wrapData.ImageScale.U, (float) wrapData.ImageScale.V);
                newInfo.FaceSize = new Vector2((float) wrapData.FaceBoxUV.IntervalU.Span, (float) wrapData.FaceBoxUV.IntervalV.Span);
                newInfo.Alpha = 0.5f;
                // The wrap description and highlight colours must be set before BeginProgram so
                // the face draw uses them.
                Gx.Device.SetWrapInfo(ref newInfo);
                Gx.Device.SetHighlightParams(this.frontColor, this.backColor);
                Gx.Device.BeginProgram();
                ((IBodyDisplayBase) bodyDisplay).DrawFace(modelerFace);
                Gx.Device.EndProgram();
                // Restores the texture, program and default render state from the face pass before
                // any handle drawing.
                Gx.Device.SetTexture(0, texture);
                Gx.Device.SetProgram(effect);
                Gx.Device.SetRenderState(DxWrapper.Device.RenderStateDefault);
                if (transformPushed)
                  this.PopTransform();
                if (drawHandles)
                {
                  List<Pair<Point3D, int>> handlePoints = new List<Pair<Point3D, int>>();
                  // The handle pass reads the image's wrap data and face again, but reuses
                  // factorU, factorV and surface from above.
                  RefImageWrapData handleWrapData = refImage.WrapData;
                  Modeler.IFace handleFace = ((IDesignFace) handleWrapData.Face).ModelerFace;
                  Point3D halfU = new Point3D((handleWrapData.FaceBoxUV.IntervalU.High - handleWrapData.FaceBoxUV.IntervalU.Low) / 2.0 * factorU, 0.0, 0.0);
                  Point3D halfV = new Point3D(0.0, (handleWrapData.FaceBoxUV.IntervalV.High - handleWrapData.FaceBoxUV.IntervalV.Low) / 2.0 * factorV, 0.0);
                  // The sign is −1 when the scaled half U span is positive, and the V sign is +1
                  // in that case. For example, with U span 2, factor 1 and scale 1, halfSpanU is
                  // −1, so leftU = origin + 1 and rightU = origin − 1.
                  double signU = Vector.Dot(Direction.DirX, new Vector(halfU.X, halfU.Y, halfU.Z)) > 0.0 ? -1.0 : 1.0;
                  double signV = Vector.Dot(Direction.DirY, new Vector(halfV.X, halfV.Y, halfV.Z)) > 0.0 ? 1.0 : -1.0;
                  // Half spans are in image units, the face span divided by the image scale. So
                  // the handle rectangle is centred on the image origin.
                  double halfSpanU = handleWrapData.FaceBoxUV.IntervalU.Span / handleWrapData.ImageScale.U / 2.0 * signU;
                  double halfSpanV = handleWrapData.FaceBoxUV.IntervalV.Span / handleWrapData.ImageScale.V / 2.0 * signV;
                  double leftU = handleWrapData.ImageOrigin.U - halfSpanU;
                  double rightU = handleWrapData.ImageOrigin.U + halfSpanU;
                  double bottomV = handleWrapData.ImageOrigin.V - halfSpanV;
                  double topV = handleWrapData.ImageOrigin.V + halfSpanV;
                  List<Pair<ParamUV, int>> handleParams = new List<Pair<ParamUV, int>>();
                  // −1 matches no handle, so all handles are kept unless the preselected hit is a
                  // transform helper of this same image.
                  RefImage2DTransformType type = (RefImage2DTransformType) (-1);
                  if (this.HostWindow.PreselectionHit.Target is IRefImage2DTransformHelper target && target.Parent == refImage)
                  {
                    type = target.Type;
                    // Helper types above Center and less than nine above it are shifted down by
                    // nine before the comparisons below. The handle whose position matches the
                    // resulting type is left out.
                    if (type > RefImage2DTransformType.Center && type - 9 < RefImage2DTransformType.Center)
                      type -= 9;
                  }
                  // Green handles are added when lock bit 1 is set and bit 2 is clear. Blue
                  // handles are added when bit 1 is clear. With bits 1 and 2 both set, no handles
                  // are added. In every case the centre handle is red. Eight edge and corner
                  // handles plus the centre make at most nine.
                  if (((int) refImage.Lock & 2) != 2 && ((int) refImage.Lock & 1) == 1)
                  {
                    int argb = System.Drawing.Color.Green.ToArgb();
                    if (type != RefImage2DTransformType.BottomLeft)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, bottomV), argb));
                    if (type != RefImage2DTransformType.Bottom)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, bottomV), argb));
                    if (type != RefImage2DTransformType.BottomRight)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, bottomV), argb));
                    if (type != RefImage2DTransformType.Right)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, (bottomV + topV) / 2.0), argb));
                    if (type != RefImage2DTransformType.TopRight)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, topV), argb));
                    if (type != RefImage2DTransformType.Top)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, topV), argb));
                    if (type != RefImage2DTransformType.TopLeft)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, topV), argb));
                    if (type != RefImage2DTransformType.Left)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, (bottomV + topV) / 2.0), argb));
                    if (type != RefImage2DTransformType.Center)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, (bottomV + topV) / 2.0), System.Drawing.Color.Red.ToArgb()));
                  }
                  if (((int) refImage.Lock & 1) != 1)
                  {
                    int argb = System.Drawing.Color.Blue.ToArgb();
                    if (type != RefImage2DTransformType.BottomLeft)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, bottomV), argb));
                    if (type != RefImage2DTransformType.Bottom)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, bottomV), argb));
                    if (type != RefImage2DTransformType.BottomRight)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, bottomV), argb));
                    if (type != RefImage2DTransformType.Right)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, (bottomV + topV) / 2.0), argb));
                    if (type != RefImage2DTransformType.TopRight)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(rightU, topV), argb));
                    if (type != RefImage2DTransformType.Top)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, topV), argb));
                    if (type != RefImage2DTransformType.TopLeft)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, topV), argb));
                    if (type != RefImage2DTransformType.Left)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV(leftU, (bottomV + topV) / 2.0), argb));
                    if (type != RefImage2DTransformType.Center)
                      handleParams.Add(new Pair<ParamUV, int>(new ParamUV((leftU + rightU) / 2.0, (bottomV + topV) / 2.0), System.Drawing.Color.Red.ToArgb()));
                  }
                  if (handleParams.Count > 0)
                  {
                    // The cosine and sine are only used when the angle is non-zero, and the values
                    // computed here are the ones actually used.
                    double angleCos = 1.0;
                    double angleSin = 1.0;
                    if (handleWrapData.ImageAngle != 0.0)
                    {
                      angleCos = Math.Cos(wrapData.ImageAngle);
                      angleSin = Math.Sin(wrapData.ImageAngle);
                    }
                    foreach (Pair<ParamUV, int> pair in handleParams)
                    {
                      double handleU = pair.First.U;
                      double handleV = pair.First.V;
                      // Rotates the handle about the image origin by the image angle, using the
                      // usual counter-clockwise 2D rotation, matching the rotation passed to the
                      // shader.
                      if (handleWrapData.ImageAngle != 0.0)
                      {
                        double du = handleU - handleWrapData.ImageOrigin.U;
                        double dv = handleV - handleWrapData.ImageOrigin.V;
                        double rotatedU = angleCos * du - angleSin * dv;
                        double rotatedV = angleSin * du + angleCos * dv;
                        handleU = rotatedU + handleWrapData.ImageOrigin.U;
                        handleV = rotatedV + handleWrapData.ImageOrigin.V;
                      }
                      // Dividing by the factor turns scaled image coordinates back into face
                      // parameters. AdjustParamUV then fits them to the face box and the surface
                      // before evaluation.
                      double paramU = handleU / factorU;
                      double paramV = handleV / factorV;
                      ParamUV paramUv = new ParamUV(paramU, paramV);
                      RefImageWrapData.AdjustParamUV(ref paramUv, handleWrapData.FaceBoxUV, (IHasSurface) surface);
                      Point3D point = ((IHasSurface) handleFace).Evaluate(paramUv).Point;
                      Point3D projected = ((IHasSurface) handleFace).ProjectPoint(point).Point;
                      // A handle is kept only if projecting its evaluated surface point back onto
                      // the face gives an equal point. Parameters that do not land on the face
                      // itself drop out.
                      if (point == projected)
                        handlePoints.Add(new Pair<Point3D, int>(point, pair.Second));
                    }
                  }
                  if (handlePoints.Count > 0)
                  {
                    int pointCount = handlePoints.Count;
                    Vector2 pixelSize = new Vector2(4.5f, 4.5f);
                    // Each handle point becomes six vertices, so nine handles give 54 entries.
                    CustomVertex.PositionColoredIndexed[] data = new CustomVertex.PositionColoredIndexed[pointCount * 3 * 2];
                    int pointIndex = 0;
                    int vertexIndex = 0;
                    while (pointIndex < pointCount)
                    {
                      // All six vertices share the handle's position and colour. The last value
                      // runs 0, 1, 2, 2, 3, 0, which forms two triangles over the corners of one
                      // quad drawn by the quad shader at 4.5 × 4.5.
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 0.0f);
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 1f);
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 2f);
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 2f);
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 3f);
                      data[vertexIndex++] = new CustomVertex.PositionColoredIndexed(handlePoints[pointIndex].First.X, handlePoints[pointIndex].First.Y, handlePoints[pointIndex].First.Z, handlePoints[pointIndex].Second, 0.0f);
                      ++pointIndex;
                    }
                    // The previous program and texture are captured again here so they can be
                    // restored once the handles are drawn.
                    effect = Gx.Device.SetProgram(DxWrapper.Device.ShaderQuadColored);
                    Gx.Device.SetQuadSize(pixelSize);
                    texture = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
                    GraphicsBufferPositionColoredIndexed buffer = Gx.Device.DynamicPositionColoredIndexed;
                    // The vertices are written into the shared dynamic buffer between Lock and
                    // Unlock. This must finish before the buffer is bound and drawn.
                    Gx.Device.Dynamic.Lock(data.Length, buffer);
                    buffer.Write(data);
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, data.Length);
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(effect);
                  }
                }
                // Restores the depth and blend states saved before the face pass. These were left
                // in place through the handle pass.
                Gx.Device.SetDepthState(oldDepthState);
                Gx.Device.SetBlendState(oldBlendState);
              }
            }
        }

        #endregion

        /// <summary>
        /// Collects the selection hits of the visible reference images in the renderList,
        /// including the transform handles of selected images that are not fully locked.
        /// </summary>
        /// <param name="renderList">The renderList holding the reference images.</param>
        /// <param name="cursorRay">The cursorRay to intersect with.</param>
        /// <returns>Returns a list of SelectionHit</returns>
        protected virtual SelectionHitList SelectRefImages(RenderList renderList, ICursorRay cursorRay)
        {
          // The selected set for RefImage may be missing, in which case no helper hits are added.
          // An empty render list returns an empty list.
          IDrawMethods extension = DrawMethods.Manager.GetExtension(typeof (IRefImage));
          SelectionHitList hits = new SelectionHitList();
          SelectedByEvalType selectedByEvalType;
          this.HostWindow.Selected.TryGetValue(typeof (RefImage), out selectedByEvalType);
          Matrix rayTransform = Matrix.Identity;
          Matrix partTransform = Matrix.Identity;
          IAbstractView abstractView = null;
          Matrix viewTransform = Matrix.Identity;
          CursorRay sceneRay = (CursorRay) cursorRay;
          Matrix inverseRayTransform = Matrix.Identity;
          CursorRay masterRay = null;
          RenderPartItem part = null;
          foreach (RenderRefImageItem item in renderList.visibleRefImageItemsSorted)
          {
            if (!((IDeleteStateProvider) item.image).IsDeleted)
            {
              // The master ray is recomputed only when an item's part differs from the previous
              // item's. Consecutive items of the same part reuse the ray and the transforms.
              if (part != item.part)
              {
                part = item.part;
                masterRay = part.ComputeMasterRay(sceneRay, ref rayTransform, ref inverseRayTransform, ref partTransform, ref abstractView, ref viewTransform);
              }
              Matrix transform = part.Transform;
              // Hit testing and the selection lookup use the image occurrence found along the
              // part's path, not the item's image.
              IRefImage equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IRefImage, IComponent>((IList<IComponent>) part.path, item.image);
              SelectionType selectionType;
              SelectionHitList helperHits;
              // Lock bits 1 and 2 both set means fully locked and skips helpers. Otherwise helper
              // hits come only for a selected occurrence, with −1 asking for no particular helper
              // type. Helper hits are added before the image's own hit.
              if (((int) equivalentOccurrence.Lock & 3) != 3 && selectedByEvalType != null && (selectedByEvalType.TryGetValue((IEvaluation) equivalentOccurrence, out selectionType) && this.TryGetRefImage2DTransformHelper(equivalentOccurrence, masterRay, transform, (RefImage2DTransformType) (-1), out helperHits)))
                hits.AddRange((IEnumerable<SelectionHit>) helperHits);
              // The image's own hit is computed against the master ray and then mapped by the part
              // transform. A null hit adds nothing.
              SelectionHit selectionHit = extension.GetSelectionHit(equivalentOccurrence, masterRay);
              if (selectionHit != null)
                hits.Add(transform * selectionHit);
            }
          }
          return hits;
        }
    }
}
