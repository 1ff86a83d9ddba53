/*
 * Draws reference images into the scene in two ways: as a texture wrapped onto one face of a body
 * by a dedicated wrap shader, and as a highlight over a planar reference image's points together
 * with its transform handles. Both methods follow the same device protocol. Each state is set and
 * the value returned by the set call is kept. Drawing happens between BeginProgram and EndProgram,
 * and the kept values are then handed back. Inputs are turned into shader parameters or vertex
 * arrays, and vertex data goes through the shared dynamic vertex buffer via Lock, Write and Unlock
 * before each draw call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface {
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, System.IDisposable {

        #region DrawHelper

        /// <summary>
        /// Draws nothing unless the body has a display and that display has per-face info for the
        /// wrapped face, so a missing body or face is silently skipped.
        /// </summary>
        private void DrawTexture(Texture texture, RefImageWrapData wrapData, float transparency, bool drawBorder, bool useZBuffer) {
            var body = GraphicsSceneContext.GetBodyDisplay(wrapData.Body);
            if (body != null) {
                // Called before the PerFaceInfo lookup so the face table exists when it is
                // searched.
                body.EnsureGraphics();
                IFaceInfo faceInfo;
                var face = wrapData.ModelerFace;
                if (body.PerFaceInfo.TryGetValue(face, out faceInfo)) {

                    var transformPendingChange = false;

                    // When the body carries a pending transform it is pushed and applied for this
                    // draw only; the flag lets the matching PopTransform at the end run just when
                    // the push happened.
                    if (body.IsTransformPending) {
                        transformPendingChange = true;
                        PushTransform();
                        AddTransform(body.PendingTransform);
                    }

                    // Each value returned by these set calls is stored and passed back in the
                    // reset section, so later drawing sees the device as it was before this call.
                    int blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    // Depth testing follows useZBuffer while depth writing keeps whatever the
                    // device currently has enabled.
                    int depthState = Gx.Device.SetDepthState(Gx.DepthState(useZBuffer, Gx.Device.IsDepthWriteEnabled));
                    Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0SlopeN15Cullnone);
                    // The clipping variant of the wrap shader is chosen whenever the scene is
                    // clipping; the variable holds the shader to install, and SetProgram's result
                    // in shader is what gets restored.
                    var prevShader = isClipping ? DxWrapper.Device.ShaderRefImageWrappedClip : DxWrapper.Device.ShaderRefImageWrapped;

                    var shader = Gx.Device.SetProgram(prevShader);

                    // Midpoint of the face's UV box.
                    double imgCenterX = (wrapData.FaceBoxUV.IntervalU.Low + wrapData.FaceBoxUV.IntervalU.High) / 2;
                    double imgCenterY = (wrapData.FaceBoxUV.IntervalV.Low + wrapData.FaceBoxUV.IntervalV.High) / 2;

                    // Subtracting the box low corner and the image origin leaves half the span
                    // minus the origin. Example: U interval [2, 6] and origin U 1 give center 4,
                    // then 4 - 1 - 2 = 1.
                    imgCenterX = imgCenterX - wrapData.ImageOrigin.U - wrapData.FaceBoxUV.IntervalU.Low;
                    imgCenterY = imgCenterY - wrapData.ImageOrigin.V - wrapData.FaceBoxUV.IntervalV.Low;

                    int prevDiffuseSampler;
                    Texture prevDiffuseTexture;
                    // An empty texture falls back to the checkerboard texture with a different
                    // sampler state, so the wrapped area is still visible without an image.
                    if (!texture.IsEmpty) {
                        prevDiffuseTexture = texture;
                        prevDiffuseSampler = DxWrapper.Device.SamplerStateUcVcFlA8;
                    }
                    else
                    {
                        prevDiffuseTexture = GraphicsDevice.checkerBoardTexture;
                        prevDiffuseSampler = DxWrapper.Device.SamplerStateUwVwFlA1;
                    }

                    // The returned previous texture and sampler overwrite the local variables,
                    // which from here on hold the values to restore.
                    prevDiffuseTexture = Gx.Device.SetTexture(0, prevDiffuseTexture);
                    prevDiffuseSampler = Gx.Device.SetSamplerState(0, prevDiffuseSampler);

                    double tilingUFactor = wrapData.Factor.U;
                    double tilingVFactor = wrapData.Factor.V;

                    // Tiling period is the wrap period scaled by the factor; a zero result skips
                    // the sign test below and is sent to the shader as zero.
                    double tilingU = wrapData.Period.U * tilingUFactor;
                    double tilingV = wrapData.Period.V * tilingVFactor;

                    // The U period is negated when the image origin lies beyond the scaled box
                    // midpoint. Example: interval [0, 10], factor 2, period 3 gives tiling 6 and
                    // midpoint 10; origin U 12 turns 6 into -6.
                    if (tilingU != 0) {
                        var x = (wrapData.FaceBoxUV.IntervalU.Low + wrapData.FaceBoxUV.IntervalU.High) * tilingUFactor / 2;
                        if (wrapData.ImageOrigin.U > x)
                            tilingU = -tilingU;
                    }

                    // The V test is the reverse of U: the period is negated when the origin lies
                    // below the scaled midpoint.
                    if (tilingV != 0) {
                        var y = (wrapData.FaceBoxUV.IntervalV.Low + wrapData.FaceBoxUV.IntervalV.High) * tilingVFactor / 2;
                        if (wrapData.ImageOrigin.V < y)
                            tilingV = -tilingV;
                    }

                    var wrapInfo = new WrappedInfo();

                    wrapInfo.ImagePeriod = new Vector2((float)tilingU, (float)tilingV);
                    // The rotation is packed as a 2x2 matrix (cos, sin, -sin, cos); an angle of
                    // exactly zero takes the identity branch without calling the trig functions.
                    if (wrapData.ImageAngle != 0) {
                        var r = (float)System.Math.Cos(wrapData.ImageAngle);
                        var i = (float)System.Math.Sin(wrapData.ImageAngle);
                        wrapInfo.ImageRotate = new Vector4(r, i, -i, r);
                    }
                    else
                        wrapInfo.ImageRotate = new Vector4(1, 0, 0, 1);

                    wrapInfo.ImageOrigin = new Vector2((float)wrapData.ImageOrigin.U, (float)wrapData.ImageOrigin.V);
                    wrapInfo.ImageOffset = new Vector2((float)imgCenterX, (float)imgCenterY);
                    wrapInfo.ImageScale = new Vector2((float)wrapData.ImageScale.U, (float)wrapData.ImageScale.V);
                    // Face size is the span of the UV box on each axis, in the same units as the
                    // origin and offset above.
                    wrapInfo.FaceSize = new Vector2((float)wrapData.FaceBoxUV.IntervalU.Span, (float)wrapData.FaceBoxUV.IntervalV.Span);
                    wrapInfo.Alpha = transparency;

                    // The wrap parameters must be on the device before BeginProgram so the face
                    // draw uses them.
                    Gx.Device.SetWrapInfo(ref wrapInfo);

                    Gx.Device.BeginProgram();

                    body.DrawFace(face);

                    Gx.Device.EndProgram();

                    // reset program
                    Gx.Device.SetSamplerState(0, prevDiffuseSampler);
                    // Texture and sampler are restored before the program, in reverse of the order
                    // they were set.
                    Gx.Device.SetTexture(0, prevDiffuseTexture);
                    Gx.Device.SetProgram(shader);

                    // Render state goes back to the device default rather than to a stored
                    // previous value, because SetRenderState's result was not kept.
                    Gx.Device.SetRenderState(DxWrapper.Device.RenderStateDefault);
                    Gx.Device.SetDepthState(depthState);
                    Gx.Device.SetBlendState(blendState);

                    // Undoes the PushTransform only when the pending transform was applied above.
                    if (transformPendingChange)
                        PopTransform();
                }
            }
        }

        /// <summary>
        /// Draws the reference image's points as a highlighted triangle list styled by the
        /// selection type. When a selection tool is active, it also draws quad handles for rotate,
        /// resize or move depending on the image's lock flags.
        /// </summary>
        private void DrawPlanarSelected(IRefImage refImage, SelectionStyle style) {
            var isDraggingTransformHelper = false;
            // The previous blend state is kept until the last line, after the handle drawing has
            // finished.
            var blendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            var points = refImage.Points;
            var highColor = Color.White;
            var lowColor = Color.Black;
            Texture tex = null;
            // Starts as the current program, so a style that matches none of the branches restores
            // the same program afterwards and binds a null texture.
            DxWrapper.EffectHandle shader = Gx.Device.Program;
            // The branches also write the alpha of the frontColor and backColor fields, so the new
            // alphas remain in those fields after this call returns.
            if (style.Type == SelectionType.HintSelected || style.Type == SelectionType.HintUnselected) {
                shader = SetHighLightShader(graphicsDevice.ShaderHighLight, highColor, lowColor);
                tex = GraphicsDevice.HighLightTexture;
                frontColor.W = 0.2f;
                backColor.W = 0.2f;
            } else if (style.Type == SelectionType.Selected || style.Type == SelectionType.PreSelected) {
                shader = SetHighLightShader(graphicsDevice.ShaderSelect, highColor, lowColor);
                tex = GraphicsDevice.SelectTexture;
                frontColor.W = 0.4f;
                backColor.W = 0.2f;
                // Handles are drawn only for Selected or PreSelected styles and the bitmask
                // branch, and only while the host's active tool is a selection tool.
                isDraggingTransformHelper = HostWindow.ActiveTool is ISelectionTool;
            } else if (((int)style.Type & 7) > 0) {
                shader = SetHighLightShader(graphicsDevice.ShaderSelect, highColor, lowColor);
                tex = GraphicsDevice.SelectTexture;
                frontColor.W = 0.2f;
                backColor.W = 0.4f;
                isDraggingTransformHelper = HostWindow.ActiveTool is ISelectionTool;
            }
            // tex now holds the previous texture so it can be rebound after the highlight draw.
            tex = Gx.Device.SetTexture(0, tex);
            Gx.Device.SetSpotSize(0);

            // One position-only vertex per reference image point, converted to float; the points
            // are drawn directly as a triangle list.
            CustomVertex.PositionOnly[] vtx = new CustomVertex.PositionOnly[points.Length];
            for (int i = 0; i < points.Length; i++)
                vtx[i] = new CustomVertex.PositionOnly((float)points[i].X, (float)points[i].Y, (float)points[i].Z);

            // The dynamic buffer is locked for exactly vtx.Length vertices and unlocked before it
            // is bound as stream 0.
            var handle = Gx.Device.DynamicPosition;
            Gx.Device.Dynamic.Lock(vtx.Length, handle);
            handle.Write(vtx);
            Gx.Device.Dynamic.Unlock();

            // Passes the front and back colours, with the alphas chosen above, to the highlight
            // shader before drawing.
            Gx.Device.SetHighlightParams(frontColor, backColor);

            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vtx.Length);
            Gx.Device.EndProgram();

            // reset program
            Gx.Device.SetTexture(0, tex);
            Gx.Device.SetProgram(shader);

			#region [ TransformHelpers ]

            // Draw TransformHelper struct for planar RefImage
            if (isDraggingTransformHelper) {
                // Twenty pixels in world units; it is used only to place the rotation handle that
                // distance above the top-center of the image box.
                double helperDiameter = this.PixelSize * 20;
                Box imageBox = refImage.Box;
                List<Pair<Point3D, int>> hintPoints = new List<Pair<Point3D, int>>();

                // A value that none of the handle comparisons below can equal, so with no
                // preselected helper every handle is drawn.
                RefImage2DTransformType selectedType = (RefImage2DTransformType)(-1);
                IRefImage2DTransformHelper helper = HostWindow.PreselectionHit.Target as IRefImage2DTransformHelper;
                // Only a helper belonging to this reference image counts; its handle is left out
                // of the list below so the preselected handle is not drawn.
                if (helper != null && helper.Parent == refImage) {
                    selectedType = helper.Type;
                    //-- Resize types map onto the matching move types.
                    if ((int)selectedType > 8 && (int)selectedType < 17) {
                        // Example: type 12 becomes 3, so the comparisons against move types also
                        // catch the preselected resize handle at the same spot.
                        selectedType = (RefImage2DTransformType)((int)selectedType - 9);
                    }
                }

                // Lock bit 2 clear enables the rotation handle, and bit 1 set on top of that adds
                // resize handles. Taken with the move block, Lock & 3 gives: 0 rotation plus move
                // handles, 1 rotation plus resize handles, 2 move handles only, 3 no handles.
                if (((int)refImage.Lock & 2) != 2)   // === Resize helpers ===
                {
                    if (selectedType != RefImage2DTransformType.Rotation)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D((imageBox.Min.X + imageBox.Max.X) / 2, imageBox.Max.Y, imageBox.Min.Z) + helperDiameter * Direction.DirY, GetRefImage2DTransformHelperColor(RefImage2DTransformType.Rotation)));
                    
                    // The eight resize handles sit at the box corners and edge midpoints on the
                    // box's minimum Z plane, and are coloured by their resize type.
                    if (((int)refImage.Lock & 1) == 1)
                    {
                        if (selectedType != RefImage2DTransformType.MoveCenterTop)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D((imageBox.Min.X + imageBox.Max.X) / 2, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeCenterTop)));
                        if (selectedType != RefImage2DTransformType.MoveRightTop)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeRightTop)));
                        if (selectedType != RefImage2DTransformType.MoveRightCenter)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, (imageBox.Min.Y + imageBox.Max.Y) / 2, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeRightCenter)));
                        if (selectedType != RefImage2DTransformType.MoveRightBottom)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeRightBottom)));
                        if (selectedType != RefImage2DTransformType.MoveCenterBottom)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D((imageBox.Min.X + imageBox.Max.X) / 2, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeCenterBottom)));
                        if (selectedType != RefImage2DTransformType.MoveLeftBottom)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeLeftBottom)));
                        if (selectedType != RefImage2DTransformType.MoveLeftCenter)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, (imageBox.Min.Y + imageBox.Max.Y) / 2, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeLeftCenter)));
                        if (selectedType != RefImage2DTransformType.MoveLeftTop)
                            hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.ResizeLeftTop)));
                        // The center handle is placed at the image anchor rather than the box
                        // center, and it keeps the MoveCenter colour even in resize mode.
                        if (selectedType != RefImage2DTransformType.MoveCenter)
                            hintPoints.Add(new Pair<Point3D, int>(refImage.Anchor, GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveCenter)));
                    }
                }
                
                // Lock bit 1 clear shows the same eight positions plus the anchor, coloured as
                // move handles; this block runs whether or not bit 2 is set.
                if (((int)refImage.Lock & 1) != 1) // === Move helpers ===
                {
                    if (selectedType != RefImage2DTransformType.MoveCenterTop)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D((imageBox.Min.X + imageBox.Max.X) / 2, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveCenterTop)));
                    if (selectedType != RefImage2DTransformType.MoveRightTop)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveRightTop)));
                    if (selectedType != RefImage2DTransformType.MoveRightCenter)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, (imageBox.Min.Y + imageBox.Max.Y) / 2, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveRightCenter)));
                    if (selectedType != RefImage2DTransformType.MoveRightBottom)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Max.X, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveRightBottom)));
                    if (selectedType != RefImage2DTransformType.MoveCenterBottom)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D((imageBox.Min.X + imageBox.Max.X) / 2, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveCenterBottom)));
                    if (selectedType != RefImage2DTransformType.MoveLeftBottom)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, imageBox.Min.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveLeftBottom)));
                    if (selectedType != RefImage2DTransformType.MoveLeftCenter)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, (imageBox.Min.Y + imageBox.Max.Y) / 2, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveLeftCenter)));
                    if (selectedType != RefImage2DTransformType.MoveLeftTop)
                        hintPoints.Add(new Pair<Point3D, int>(new Point3D(imageBox.Min.X, imageBox.Max.Y, imageBox.Min.Z), GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveLeftTop)));
                    if (selectedType != RefImage2DTransformType.MoveCenter)
                        hintPoints.Add(new Pair<Point3D, int>(refImage.Anchor, GetRefImage2DTransformHelperColor(RefImage2DTransformType.MoveCenter)));
                }

                // With both lock bits set the list is empty and no handle draw is issued.
                if (hintPoints.Count > 0) {
                    int offset = 0;
                    // Six vertices per handle with corner indices 0, 1, 2, 2, 3, 0, which makes
                    // two triangles of one quad; the quad shader spreads the corners out from the
                    // shared position. Example: nine handles give 54 vertices.
                    CustomVertex.PositionColoredIndexed[] vtxData = new CustomVertex.PositionColoredIndexed[hintPoints.Count * 6];
                    foreach (var pt in hintPoints) {
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 0);
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 1);
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 2);
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 2);
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 3);
                        vtxData[offset++] = new CustomVertex.PositionColoredIndexed(pt.First.X, pt.First.Y, pt.First.Z, pt.Second, 0);
                    }
                    // shader and tex are reused here; their earlier values were already restored
                    // above, so they now keep only the state from before the handle draw.
                    shader = Gx.Device.SetProgram(DxWrapper.Device.ShaderQuadColored);
                    // Quad size and the sphere texture set each handle's on-screen extent and look
                    // in the quad shader.
                    var quardSize = new DxWrapper.Vector2(4.5f, 4.5f);
                    Gx.Device.SetQuadSize(quardSize);
                    tex = Gx.Device.SetTexture(0, GraphicsSceneContext.Sphere16);
                    var handle2 = Gx.Device.DynamicPositionColoredIndexed;
                    Gx.Device.Dynamic.Lock(vtxData.Length, handle2);
                    handle2.Write(vtxData);
                    Gx.Device.Dynamic.Unlock();

                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vtxData.Length);
                    Gx.Device.EndProgram();

                    // reset program
                    Gx.Device.SetTexture(0, tex);
                    // The program and texture from before the handle pass are restored here,
                    // before the blend state is reset.
                    Gx.Device.SetProgram(shader);                    
                }
            
            }
			#endregion [ TransformHelpers ]
            // Restores the blend state kept at the start of the method, after both the highlight
            // and the handle passes.
            Gx.Device.SetBlendState(blendState);
        }

        #endregion DrawHelper

    }
}
