/*
 * Draws a coordinate system as an origin sphere plus three cylinder-and-cone axes with labels that
 * fade, and hit-tests a cursor ray against the same axes. Draw reads the parameters and the axis
 * labels from the subject. For a default coordinate system in a non-perspective view it also moves
 * the drawing point and swaps the render matrices. It then hands everything to DrawRoot, which
 * picks sizes and colors from the selection style, draws the shapes and then the labels.
 * GetSelectionHit repeats DrawRoot's sizing math (axis length setting, cone length 20, DPI scale)
 * so hits line up with what is drawn. DrawRoot and DrawLabel set blend and depth state on the
 * device and put back the values they replaced before returning.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Drawing;
using CustomVertex = DxWrapper.CustomVertex;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drawing and hit-testing for ICoordinateSystem subjects. It relies on helpers inherited from
    /// CoordinateSystemAndAxisDrawMethods: GetParameters, GetAxisEndPoint, IsInvisibleWorldOrigin,
    /// GetPixelSizeAdjust, Origin and axisAlpha.
    /// </summary>
    [Extension(typeof(ICoordinateSystem))]
    public class CoordinateSystemDrawMethods : CoordinateSystemAndAxisDrawMethods, IDrawMethods
    {
        /// <summary>
        /// One text run shared by every call to GetLabelTextRun. It is created on first use and
        /// then refilled for each label, so every label drawn reuses this same object.
        /// </summary>
        private static RegularTextRun labelTextRun;

        /// <summary>
        /// Draws the subject taken from data.Master. It returns early when IsInvisibleWorldOrigin
        /// reports the subject as hidden in the host window.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            ICoordinateSystem subject = data.Master as ICoordinateSystem;
            if (IsInvisibleWorldOrigin(subject, data.Scene.HostWindow))
            {
                return;
            }
            CoordinateSystemAndAxisDrawMethods.CoordinateSystemDrawMethodsParams parameters = CoordinateSystemAndAxisDrawMethods.GetParameters(data);
            // Tests bit value 2 of the host window's NextSelectionType. The result is passed to
            // DrawRoot, where it switches to the blue-tinted highlight colors.
            bool alt = ((int)parameters.scene.HostWindow.NextSelectionType & 2) != 0;
            bool isLeftHanded = subject.IsLeftHanded;
            // A null label makes DrawRoot draw that axis's label as a textured quad instead of a
            // text run.
            string labelX = CoordinateSystemDrawMethods.GetAxisLabel(subject, AxisId.X);
            string labelY = CoordinateSystemDrawMethods.GetAxisLabel(subject, AxisId.Y);
            string labelZ = CoordinateSystemDrawMethods.GetAxisLabel(subject, AxisId.Z);

            double pixelSize;
            // The drawing point starts at the inherited Origin. It stays there unless the
            // default-view branch below moves it.
            OblaLio.Geometry.Point3D dirX = Origin;
            GraphicsScene.RenderMatrices renderMatrices = null;
            GraphicsScene scene = parameters.scene;
            // This branch runs only for a default coordinate system in a non-perspective view.
            // Perspective views always take the else branch and use the precomputed
            // parameters.pixelSize.
            bool isDefault = subject.IsDefault && !scene.IsPerspectiveView;
            if (isDefault)
            {
                // The current matrices are saved first so that they can be restored after
                // DrawRoot. The next steps change them.
                renderMatrices = scene.SaveRenderMatrices();
                // The origin is projected to screen coordinates with the saved matrices, and then
                // the matrices are switched to the projection's rotation element only. Its depth
                // is set to 0.75 and it is unprojected through the rotation-only matrices, so the
                // root is drawn at a fixed screen depth.
                scene.Project(ref dirX);
                scene.SetRenderMatrices(scene.Projection.RotationElement);
                dirX.Z = 0.75;
                scene.Unproject(ref dirX);
                // In this branch the size is derived from the pixel size at the origin, scaled by
                // pixelSizeDiv, instead of the stored parameters.pixelSize.
                pixelSize = scene.GetPixelSizeAtOrigin() * parameters.pixelSizeDiv;
            }
            else
            {
                pixelSize = parameters.pixelSize;
            }
            // drawNormalAxes is always false from here. isDefault is forwarded so that DrawRoot
            // can apply its minimum quad width.
            DrawRoot(dirX, parameters.transformation, scene, parameters.selectionStyle, alt, pixelSize, parameters.pixelSizeDiv, false, isDefault, isLeftHanded, labelX, labelY, labelZ);
            // renderMatrices is non-null only when the default branch saved the matrices, so a
            // restore happens only after a swap.
            if (renderMatrices != null)
            {
                scene.RestoreRenderMatrices(renderMatrices);
            }
        }

        /// <summary>
        /// Returns the axis label only when the axis exists and its Label is neither null nor
        /// empty. Otherwise it returns null, which makes DrawRoot fall back to a texture quad.
        /// </summary>
        public static string GetAxisLabel(ICoordinateSystem csys, AxisId id)
        {
            ICoordinateSystemAxis axis = csys.GetAxis(id);
            if (axis != null && !string.IsNullOrEmpty(axis.Label))
            {
                return axis.Label;
            }
            return null;
        }

        /// <summary>
        /// Refills the shared text run with a label, color and size, and returns that same
        /// instance. The caller must draw it before the next call, because the next call overwrites
        /// its text and properties.
        /// </summary>
        public static RegularTextRun GetLabelTextRun(string label, Color color, double pixelSize)
        {
            ITextRunProperties textProperties;
            // Font setup happens only when the run is first created. The paragraph defaults are
            // copied, then the font is set to bold Tahoma. Later calls change only the text, size
            // and color.
            if (labelTextRun == null)
            {
                labelTextRun = new RegularTextRun();
                textProperties = labelTextRun.Properties;
                textProperties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
                textProperties.FontName = "Tahoma";
                textProperties.Bold = true;
            }
            else
            {
                textProperties = labelTextRun.Properties;
            }
            // Updates are suppressed while the text and properties change, then layout runs once.
            // This keeps Width, Ascent and Descent current for DrawRoot's centering math.
            labelTextRun.SuppressUpdate = true;
            labelTextRun.Text = label;
            // The font size grows with the pixel size. For example, a pixelSize of 1.5 gives a
            // 12-point run.
            textProperties.FontSize = 8.0 * pixelSize;
            textProperties.Color = color;
            labelTextRun.SuppressUpdate = false;
            labelTextRun.UpdateLayout();
            return labelTextRun;
        }

        /// <summary>
        /// Draws the sphere, the axes and the labels at origin under transformation. Sizes are in
        /// pixel units: pixelSize is first multiplied by the scene's DPI scale. Each cylinder runs
        /// from the origin to axisLength pixel units out. Each cone runs from there to the end
        /// point given by GetAxisEndPoint, with coneAxisLength 20. Colors and depth buffers come
        /// from one of four selection-style branches.
        /// </summary>
        public static void DrawRoot(Point3D origin, Matrix transformation, GraphicsScene scene, SelectionStyle selectionStyle, bool alt, double pixelSize, double pixelSizeDiv, bool drawNormalAxes, bool isDefault = false, bool leftHanded = false, string labelX = null, string labelY = null, string labelZ = null)
        {
            Color red;
            Color lightPink;
            Color lightGreen;
            double cylRadius;
            double coneLength;
            AxisColor xAxisColors = scene.AxisXColor;
            AxisColor yAxisColors = scene.AxisYColor;
            AxisColor zAxisColors = scene.AxisZColor;
            // For a left-handed system the Z axis is drawn along negative Z. GetSelectionHit makes
            // the same choice, so selection matches the drawing.
            Direction zAxisDir = (leftHanded ? (-Direction.DirZ) : Direction.DirZ);
            // DPI scaling is applied here, before any length is computed. For example, pixelSize
            // 0.5 at DpiScale 1.5 becomes 0.75, so with an axis length setting of 60 the cylinders
            // end 45 units from the origin.
            pixelSize *= scene.DpiScale;
            int axisLength = OblaLio.ApplicationSettings.Default.CoordSysAxisLength;
            int coneAxisLength = 20;
            // dirX, dirY and dirZ are cylinder end points, which are also cone bases, not
            // directions. They are transformed into the target frame here, so the draw calls below
            // use them as given.
            Point3D dirX = transformation * (origin + (double)axisLength * pixelSize * Direction.DirX);
            Point3D dirY = transformation * (origin + (double)axisLength * pixelSize * Direction.DirY);
            Point3D dirZ = transformation * (origin + (double)axisLength * pixelSize * zAxisDir);
            Point3D xAxisEnd = transformation * GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, origin, Direction.DirX);
            Point3D yAxisEnd = transformation * GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, origin, Direction.DirY);
            Point3D zAxisEnd = transformation * GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, origin, zAxisDir);
            // Sets the blend state and keeps the previous value, which is restored as the last
            // step of this method.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Point3D cylStart = transformation * origin;
            // Highlight branch. Everything is drawn into the backup depth buffer, as a wide layer
            // first and then a narrower layer on top.
            if (selectionStyle.IsHighlight || selectionStyle.IsCustomHighlight)
            {
                // Highlighted and selected: wide solid gray, red, green and royal blue shapes
                // (radius 3, cone 5.5 pixel units). Then thinner light overlays (radius 1.5, cone
                // 3.5) are drawn.
                if (selectionStyle.IsPrimary || selectionStyle.IsSecondary)
                {
                    Color gray = Color.Gray;
                    Color highlightRed = Color.Red;
                    Color green = Color.Green;
                    Color royalBlue = Color.RoyalBlue;
                    double wideCylRadius = pixelSize * 3.0;
                    double wideConeLength = pixelSize * 5.5;
                    scene.DrawSphere(cylStart, transformation * (wideCylRadius * 2.0), gray, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirX, transformation * wideCylRadius, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirX, xAxisEnd, transformation * wideConeLength, 0.0, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirY, transformation * wideCylRadius, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirY, yAxisEnd, transformation * wideConeLength, 0.0, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirZ, transformation * wideCylRadius, royalBlue, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirZ, zAxisEnd, transformation * wideConeLength, 0.0, royalBlue, DepthBuffer.Backup, false, false, true);
                    cylRadius = pixelSize * 1.5;
                    coneLength = pixelSize * 3.5;
                    // The overlay is opaque (alpha 255) only for a secondary selection without
                    // alt. Every other case uses alpha 180.
                    if (selectionStyle.IsSecondary && !alt)
                    {
                        gray = Color.FromArgb(255, Color.White);
                        highlightRed = Color.FromArgb(255, Color.LightPink);
                        green = Color.FromArgb(255, Color.LightGreen);
                        royalBlue = Color.FromArgb(255, Color.LightBlue);
                    }
                    else
                    {
                        gray = Color.FromArgb(180, Color.White);
                        highlightRed = Color.FromArgb(180, Color.LightPink);
                        green = Color.FromArgb(180, Color.LightGreen);
                        royalBlue = Color.FromArgb(180, Color.LightBlue);
                    }
                    scene.DrawSphere(cylStart, transformation * (cylRadius * 2.0), gray, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirX, xAxisEnd, transformation * coneLength, 0.0, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirY, yAxisEnd, transformation * coneLength, 0.0, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, royalBlue, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirZ, zAxisEnd, transformation * coneLength, 0.0, royalBlue, DepthBuffer.Backup, false, false, true);
                    // Secondary or alt also adds a wide, translucent blue-tinted sleeve (radius 4,
                    // alpha 100) around each axis. Non-short-circuit | is used, but both operands
                    // are plain booleans.
                    if (selectionStyle.IsSecondary | alt)
                    {
                        cylRadius = pixelSize * 4.0;
                        highlightRed = Color.FromArgb(100, ColorHelper.BlendColors(Color.Red, Color.Blue, 100));
                        green = Color.FromArgb(100, ColorHelper.BlendColors(Color.Green, Color.Blue, 100));
                        royalBlue = Color.FromArgb(100, ColorHelper.BlendColors(Color.RoyalBlue, Color.Blue, 100));
                        scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, highlightRed, DepthBuffer.Backup, false, false, true);
                        scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, green, DepthBuffer.Backup, false, false, true);
                        scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, royalBlue, DepthBuffer.Backup, false, false, true);
                    }
                }
                else
                {
                    // Highlight without selection: a wide translucent layer (radius 3.5, cone 6)
                    // with alpha 190, or a blue blend at alpha 180 when alt. It is topped by thin
                    // solid axes (radius 1.5, cone 3.5) in pure colors, or blue-blended colors
                    // when alt.
                    Color highlightRed;
                    Color green;
                    Color royalBlue;
                    cylRadius = pixelSize * 3.5;
                    coneLength = pixelSize * 6.0;
                    if (alt)
                    {
                        highlightRed = Color.FromArgb(180, ColorHelper.BlendColors(Color.LightPink, Color.Blue, 150));
                        green = Color.FromArgb(180, ColorHelper.BlendColors(Color.LightGreen, Color.Blue, 150));
                        royalBlue = Color.FromArgb(180, ColorHelper.BlendColors(Color.LightBlue, Color.Blue, 150));
                    }
                    else
                    {
                        highlightRed = Color.FromArgb(190, Color.LightPink);
                        green = Color.FromArgb(190, Color.LightGreen);
                        royalBlue = Color.FromArgb(190, Color.LightBlue);
                    }
                    scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirX, xAxisEnd, transformation * coneLength, 0.0, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirY, yAxisEnd, transformation * coneLength, 0.0, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, royalBlue, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirZ, zAxisEnd, transformation * coneLength, 0.0, royalBlue, DepthBuffer.Backup, false, false, true);
                    cylRadius = pixelSize * 1.5;
                    coneLength = pixelSize * 3.5;
                    if (alt)
                    {
                        highlightRed = ColorHelper.BlendColors(Color.Red, Color.Blue, 200);
                        green = ColorHelper.BlendColors(Color.Green, Color.Blue, 200);
                        royalBlue = ColorHelper.BlendColors(Color.RoyalBlue, Color.Blue, 200);
                    }
                    else
                    {
                        highlightRed = Color.Red;
                        green = Color.Green;
                        royalBlue = Color.RoyalBlue;
                    }
                    scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirX, xAxisEnd, transformation * coneLength, 0.0, highlightRed, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirY, yAxisEnd, transformation * coneLength, 0.0, green, DepthBuffer.Backup, false, false, true);
                    scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, royalBlue, DepthBuffer.Backup, false, false, true);
                    scene.DrawCone(dirZ, zAxisEnd, transformation * coneLength, 0.0, royalBlue, DepthBuffer.Backup, false, false, true);
                }
            }
            else if (selectionStyle.IsPrimary || selectionStyle.IsSecondary)
            {
                cylRadius = pixelSize * 2.0;
                coneLength = pixelSize * 5.0;
                red = Color.Red;
                lightPink = Color.Green;
                lightGreen = Color.RoyalBlue;
                scene.DrawSphere(cylStart, transformation * (cylRadius * 2.0), Color.Gray, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, red, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirX, xAxisEnd, transformation * coneLength, 0.0, red, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, lightPink, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirY, yAxisEnd, transformation * coneLength, 0.0, lightPink, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, lightGreen, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirZ, zAxisEnd, transformation * coneLength, 0.0, lightGreen, DepthBuffer.Primary, true, true, true);
                if (selectionStyle.IsSecondary)
                {
                    cylRadius = pixelSize * 4.0;
                    red = Color.FromArgb(100, ColorHelper.BlendColors(Color.Red, Color.Blue, 100));
                    lightPink = Color.FromArgb(100, ColorHelper.BlendColors(Color.Green, Color.Blue, 100));
                    lightGreen = Color.FromArgb(100, ColorHelper.BlendColors(Color.RoyalBlue, Color.Blue, 100));
                    scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, red, DepthBuffer.Primary, true, true, true);
                    scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, lightPink, DepthBuffer.Primary, true, true, true);
                    scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, lightGreen, DepthBuffer.Primary, true, true, true);
                }
            }
            else
            {
                // Plain state: the scene's axis main colors with the inherited axisAlpha for the
                // cylinders. The cones use MainColor unchanged, so they keep that color's own
                // alpha.
                red = Color.FromArgb(axisAlpha, xAxisColors.MainColor);
                lightPink = Color.FromArgb(axisAlpha, yAxisColors.MainColor);
                lightGreen = Color.FromArgb(axisAlpha, zAxisColors.MainColor);
                cylRadius = pixelSize * 1.5;
                coneLength = pixelSize * 3.5;
                scene.DrawSphere(cylStart, transformation * (cylRadius * 2.0), Color.Gray, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirX, transformation * cylRadius, red, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirX, xAxisEnd, transformation * coneLength, 0.0, xAxisColors.MainColor, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirY, transformation * cylRadius, lightPink, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirY, yAxisEnd, transformation * coneLength, 0.0, yAxisColors.MainColor, DepthBuffer.Primary, true, true, true);
                scene.DrawCylinder(cylStart, dirZ, transformation * cylRadius, lightGreen, DepthBuffer.Primary, true, true, true);
                scene.DrawCone(dirZ, zAxisEnd, transformation * coneLength, 0.0, zAxisColors.MainColor, DepthBuffer.Primary, true, true, true);
            }
            // Labels are drawn with depth state 0, with the previous state kept for restoring. The
            // world transform is set to identity because the label points below are already
            // multiplied by transformation.
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            Gx.Device.SetWorldTransform(Matrix4.Identity, Matrix4.Identity);
            Direction xDirection = transformation * Direction.DirX;
            Direction yDirection = transformation * Direction.DirY;
            Direction zDirection = transformation * zAxisDir;
            // Labels sit 30 pixel units past the cylinder end. For example, an axis length of 60
            // at pixelSize 0.75 places them 90 × 0.75 = 67.5 units from the origin.
            double cylLength = (double)(axisLength + coneAxisLength + 10) * pixelSize;
            Point3D xLabelOrigin = transformation * (origin + cylLength * Direction.DirX);
            Point3D yLabelOrigin = transformation * (origin + cylLength * Direction.DirY);
            Point3D zLabelOrigin = transformation * (origin + cylLength * zAxisDir);
            GraphicsBufferPositionColoredIndexed dynamicPositionColoredIndexed = Gx.Device.DynamicPositionColoredIndexed;
            // The inverse rotation is computed only when the first text-run label is drawn, and
            // then shared by all three labels. Quad-only frames never compute it.
            Lazy<Matrix> lazy = new Lazy<Matrix>(() => scene.Projection.RotationElement.Inverse);
            // Quad side length in screen terms. For example, pixelSizeDiv 0.4 at DpiScale 1 gives
            // 2.4. For a default coordinate system that is raised to 3, while other systems keep
            // 2.4. The quad fallback is skipped altogether when the width is 1 or less.
            float quadWidth = (float)(6.0 * pixelSizeDiv * scene.DpiScale);
            if (isDefault && quadWidth < 3.0)
            {
                quadWidth = 3f;
            }
            Vector2 quadSize = new Vector2(quadWidth, quadWidth);
            Color labelColor = xAxisColors.LabelColor;
            // The label starts from the alpha of the axis's label color, and fading only lowers
            // it.
            int alpha = labelColor.A;
            // Measures the angle between the axis and the line from the eye to the label. That
            // angle is small when the axis points nearly along the view line.
            Direction to = (xLabelOrigin - scene.Eye).Direction;
            Vector.TryGetAngleBetween(xDirection, to, out var angle);
            // The two folds map any angle onto 0 to π/2, so "toward" and "away from" the eye are
            // treated alike. For example, 170° becomes 10°.
            if (angle > Math.PI)
            {
                angle = Math.PI * 2.0 - angle;
            }
            if (angle > Math.PI / 2.0)
            {
                angle = Math.PI - angle;
            }
            // Below the threshold the alpha falls with the square of the angle's fraction of it.
            // For example, half the threshold gives alpha × 0.25, so 160 becomes 40.
            if (angle < 0.44879895051282764)
            {
                angle /= 0.44879895051282764;
                alpha = (int)((double)alpha * angle * angle);
            }
            // Labels whose alpha is 5 or less are skipped entirely, with no text run and no quad.
            if (alpha > 5)
            {
                Color color = Color.FromArgb(alpha, xAxisColors.LabelColor);
                int argb = color.ToArgb();
                if (labelX != null)
                {
                    // The matrix translates to the label point and counter-rotates by the inverse
                    // of the projection's rotation element.
                    Matrix transform = Matrix.CreateTranslation(xLabelOrigin - Point3D.Origin) * lazy.Value;
                    RegularTextRun labelTextRun = GetLabelTextRun(labelX, color, pixelSize);
                    // Offsets the run by half its width to the left and down by its descent plus
                    // half its ascent. This centers the text horizontally on the label point.
                    scene.DrawRegularTextRun(labelTextRun, new Point3D((0.0 - labelTextRun.Width) / 2.0, 0.0 - (labelTextRun.Descent + labelTextRun.Ascent / 2.0), 0.0), transform);
                }
                else if (quadWidth > 1f)
                {
                    int xVertex = 0;
                    // The four vertices share the label point and differ only in their last value
                    // (0, 1, 3, 2). Any visible quad size comes from the quad program and
                    // SetQuadSize, not from the positions.
                    Gx.Device.DynamicSmall.Lock(4, dynamicPositionColoredIndexed);
                    dynamicPositionColoredIndexed[xVertex++] = new CustomVertex.PositionColoredIndexed(xLabelOrigin.X, xLabelOrigin.Y, xLabelOrigin.Z, argb, 0f);
                    dynamicPositionColoredIndexed[xVertex++] = new CustomVertex.PositionColoredIndexed(xLabelOrigin.X, xLabelOrigin.Y, xLabelOrigin.Z, argb, 1f);
                    dynamicPositionColoredIndexed[xVertex++] = new CustomVertex.PositionColoredIndexed(xLabelOrigin.X, xLabelOrigin.Y, xLabelOrigin.Z, argb, 3f);
                    dynamicPositionColoredIndexed[xVertex++] = new CustomVertex.PositionColoredIndexed(xLabelOrigin.X, xLabelOrigin.Y, xLabelOrigin.Z, argb, 2f);
                    Gx.Device.DynamicSmall.Unlock();
                    // The program and texture are swapped only around this draw. The previous ones
                    // are put back right after EndProgram, so later drawing keeps its own state.
                    EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
                    Gx.Device.SetQuadSize(quadSize);
                    Texture texture = Gx.Device.SetTexture(0, GraphicsSceneContext.LabelX);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(effectHandle);
                }
            }
            // The Y label repeats the X steps: fold the angle, fade, skip at alpha 5 or less, then
            // draw a text run or a LabelY quad.
            labelColor = yAxisColors.LabelColor;
            alpha = labelColor.A;
            to = (yLabelOrigin - scene.Eye).Direction;
            Vector.TryGetAngleBetween(yDirection, to, out angle);
            if (angle > Math.PI)
            {
                angle = Math.PI * 2.0 - angle;
            }
            if (angle > Math.PI / 2.0)
            {
                angle = Math.PI - angle;
            }
            if (angle < 0.44879895051282764)
            {
                angle /= 0.44879895051282764;
                alpha = (int)((double)alpha * angle * angle);
            }
            if (alpha > 5)
            {
                Color color = Color.FromArgb(alpha, yAxisColors.LabelColor);
                int argb = color.ToArgb();
                if (labelY != null)
                {
                    Matrix transform = Matrix.CreateTranslation(yLabelOrigin - Point3D.Origin) * lazy.Value;
                    RegularTextRun labelTextRun = GetLabelTextRun(labelY, color, pixelSize);
                    scene.DrawRegularTextRun(labelTextRun, new Point3D((0.0 - labelTextRun.Width) / 2.0, 0.0 - (labelTextRun.Descent + labelTextRun.Ascent / 2.0), 0.0), transform);
                }
                else if (quadWidth > 1f)
                {
                    int yVertex = 0;
                    Gx.Device.DynamicSmall.Lock(4, dynamicPositionColoredIndexed);
                    dynamicPositionColoredIndexed[yVertex++] = new CustomVertex.PositionColoredIndexed(yLabelOrigin.X, yLabelOrigin.Y, yLabelOrigin.Z, argb, 0f);
                    dynamicPositionColoredIndexed[yVertex++] = new CustomVertex.PositionColoredIndexed(yLabelOrigin.X, yLabelOrigin.Y, yLabelOrigin.Z, argb, 1f);
                    dynamicPositionColoredIndexed[yVertex++] = new CustomVertex.PositionColoredIndexed(yLabelOrigin.X, yLabelOrigin.Y, yLabelOrigin.Z, argb, 3f);
                    dynamicPositionColoredIndexed[yVertex++] = new CustomVertex.PositionColoredIndexed(yLabelOrigin.X, yLabelOrigin.Y, yLabelOrigin.Z, argb, 2f);
                    Gx.Device.DynamicSmall.Unlock();
                    EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
                    Gx.Device.SetQuadSize(quadSize);
                    Texture texture = Gx.Device.SetTexture(0, GraphicsSceneContext.LabelY);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(effectHandle);
                }
            }
            // The Z label repeats the same steps, using zAxisDir so a left-handed system measures
            // the angle along negative Z.
            labelColor = zAxisColors.LabelColor;
            alpha = labelColor.A;
            to = (zLabelOrigin - scene.Eye).Direction;
            Vector.TryGetAngleBetween(zDirection, to, out angle);
            if (angle > Math.PI)
            {
                angle = Math.PI * 2.0 - angle;
            }
            if (angle > Math.PI / 2.0)
            {
                angle = Math.PI - angle;
            }
            if (angle < 0.44879895051282764)
            {
                angle /= 0.44879895051282764;
                alpha = (int)((double)alpha * angle * angle);
            }
            if (alpha > 5)
            {
                Color color = Color.FromArgb(alpha, zAxisColors.LabelColor);
                int argb = color.ToArgb();
                if (labelZ != null)
                {
                    Matrix transform = Matrix.CreateTranslation(zLabelOrigin - Point3D.Origin) * lazy.Value;
                    RegularTextRun labelTextRun = GetLabelTextRun(labelZ, color, pixelSize);
                    scene.DrawRegularTextRun(labelTextRun, new Point3D((0.0 - labelTextRun.Width) / 2.0, 0.0 - (labelTextRun.Descent + labelTextRun.Ascent / 2.0), 0.0), transform);
                }
                else if (quadWidth > 1f)
                {
                    int zVertex = 0;
                    Gx.Device.DynamicSmall.Lock(4, dynamicPositionColoredIndexed);
                    dynamicPositionColoredIndexed[zVertex++] = new CustomVertex.PositionColoredIndexed(zLabelOrigin.X, zLabelOrigin.Y, zLabelOrigin.Z, argb, 0f);
                    dynamicPositionColoredIndexed[zVertex++] = new CustomVertex.PositionColoredIndexed(zLabelOrigin.X, zLabelOrigin.Y, zLabelOrigin.Z, argb, 1f);
                    dynamicPositionColoredIndexed[zVertex++] = new CustomVertex.PositionColoredIndexed(zLabelOrigin.X, zLabelOrigin.Y, zLabelOrigin.Z, argb, 3f);
                    dynamicPositionColoredIndexed[zVertex++] = new CustomVertex.PositionColoredIndexed(zLabelOrigin.X, zLabelOrigin.Y, zLabelOrigin.Z, argb, 2f);
                    Gx.Device.DynamicSmall.Unlock();
                    EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
                    Gx.Device.SetQuadSize(quadSize);
                    Texture texture = Gx.Device.SetTexture(0, GraphicsSceneContext.LabelZ);
                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(effectHandle);
                }
            }
            // Restores the scene's world transform, then the depth and blend states saved earlier.
            Gx.Device.SetWorldTransform(scene.TransformWorld4, scene.TransformWorldInverse4);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Draws one axis label as a textured quad with a fixed color per label: red for X, green
        /// for Y, blue for Z. Its position is cylLength + coneLength + 10 pixel units along dir,
        /// scaled by the PixelSize of the graphics passed in, and then multiplied by trans. Text
        /// runs are never used here.
        /// </summary>
        public static void DrawLabel(IGraphics gx, TextLabel label, Point3D origin, Direction dir, double cylLength, double coneLength, Matrix trans)
        {
            Texture texture;
            Color color;
            switch (label)
            {
                // Any value outside X, Y and Z returns before any device state changes, so nothing
                // needs restoring.
                default:
                    return;
                case TextLabel.X:
                    texture = GraphicsSceneContext.LabelX;
                    color = Color.Red;
                    break;
                case TextLabel.Y:
                    texture = GraphicsSceneContext.LabelY;
                    color = Color.Green;
                    break;
                case TextLabel.Z:
                    texture = GraphicsSceneContext.LabelZ;
                    color = Color.Blue;
                    break;
            }
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            Direction dirZ;
            // For TransformedGraphics, that object's Transform is applied before trans, and the
            // screen plane comes from OriginalScene instead of the transformed one.
            if (gx is TransformedGraphics)
            {
                trans = gx.Transform * trans;
                dirZ = ((IHasFrame)gx.OriginalScene.ScreenPlane).DirZ;
            }
            else
            {
                dirZ = ((IHasFrame)gx.ScreenPlane).DirZ;
            }
            Direction direction = trans * dir;
            Point3D labelOrigin = trans * (origin + (cylLength + coneLength + 10.0) * gx.PixelSize * dir);
            // The base alpha of 160 and the 6 × 6 quad size are fixed here. Neither the scene's
            // label colors nor its DPI scale affect them.
            Vector2 quadSize = new Vector2(6f, 6f);
            int alpha = 160;
            // Fades the label by the angle between the transformed axis and the screen plane's Z
            // direction, using the same folding and square-law fade as DrawRoot.
            Vector.TryGetAngleBetween(direction, dirZ, out var angle);
            if (angle > Math.PI)
            {
                angle = Math.PI * 2.0 - angle;
            }
            if (angle > Math.PI / 2.0)
            {
                angle = Math.PI - angle;
            }
            if (angle < 0.44879895051282764)
            {
                angle /= 0.44879895051282764;
                alpha = (int)((double)alpha * angle * angle);
            }
            if (alpha > 5)
            {
                int argb = Color.FromArgb(alpha, color).ToArgb();
                GraphicsBufferPositionColoredIndexed dynamicPositionColoredIndexed = Gx.Device.DynamicPositionColoredIndexed;
                Gx.Device.DynamicSmall.Lock(4, dynamicPositionColoredIndexed);
                dynamicPositionColoredIndexed[0] = new CustomVertex.PositionColoredIndexed(labelOrigin.X, labelOrigin.Y, labelOrigin.Z, argb, 0f);
                dynamicPositionColoredIndexed[1] = new CustomVertex.PositionColoredIndexed(labelOrigin.X, labelOrigin.Y, labelOrigin.Z, argb, 1f);
                dynamicPositionColoredIndexed[2] = new CustomVertex.PositionColoredIndexed(labelOrigin.X, labelOrigin.Y, labelOrigin.Z, argb, 3f);
                dynamicPositionColoredIndexed[3] = new CustomVertex.PositionColoredIndexed(labelOrigin.X, labelOrigin.Y, labelOrigin.Z, argb, 2f);
                Gx.Device.DynamicSmall.Unlock();
                EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
                Gx.Device.SetQuadSize(quadSize);
                Texture previousTexture = Gx.Device.SetTexture(0, texture);
                Gx.Device.BeginProgram();
                Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                Gx.Device.EndProgram();
                Gx.Device.SetTexture(0, previousTexture);
                Gx.Device.SetProgram(effectHandle);
            }
            // The blend state and depth state saved at the start are restored whether or not the
            // quad was drawn.
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthState(depthState);
        }

        /// <summary>
        /// Forwards an axis label with the identity matrix. AxisId is shifted down by one to reach
        /// TextLabel, whose X, Y and Z are 0, 1 and 2, so any id that lands outside that range
        /// draws nothing.
        /// </summary>
        public static void DrawLabel(IGraphics gx, AxisId id, Point3D origin, Direction dir, double cylLength, double coneLength)
        {
            TextLabel label = (TextLabel)(id - 1);
            CoordinateSystemDrawMethods.DrawLabel(gx, label, origin, dir, cylLength, coneLength, Matrix.Identity);
        }

        /// <summary>
        /// Tests the cursor ray against the origin first and then against the X, Y and Z axes,
        /// returning the first hit. It returns null when the subject is hidden or nothing is hit.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay frameRay = (CursorRay)cursorRay;
            GraphicsScene view = frameRay.View;
            ICoordinateSystem csys = subject as ICoordinateSystem;
            if (CoordinateSystemAndAxisDrawMethods.IsInvisibleWorldOrigin(csys, view.HostWindow))
            {
                return null;
            }
            IFrame frame = ((IFramedEvaluation)csys).Frame;
            // The pixel size is measured at the frame origin and scaled by the same adjustment
            // rule the base class applies to default coordinate systems.
            double pixelSizeAdjust = CoordinateSystemAndAxisDrawMethods.GetPixelSizeAdjust(view, csys.IsDefault);
            double pixelSize = view.GetPixelSize(frame.Origin) * pixelSizeAdjust;
            // Only ITransformOcc subjects add a TransformFromMaster. Otherwise toWorld stays
            // identity.
            object masterOcc = csys as ITransformOcc;
            OblaLio.Geometry.Matrix toWorld = OblaLio.Geometry.Matrix.Identity;
            if (masterOcc != null)
            {
                toWorld = ((ITransformOcc)masterOcc).TransformFromMaster;
            }
            // The ray is taken into the coordinate system's own frame. This lets the tests below
            // use the inherited Origin and unit axes directly, without the frame transformation.
            OblaLio.Geometry.Matrix matrix = Matrix.CreateTransformToFrame(((IFramedEvaluation)csys).Frame).Inverse * toWorld;
            frameRay = matrix * frameRay;
            Direction direction = (csys.IsLeftHanded ? (-Direction.DirZ) : Direction.DirZ);
            Point3D intPoint;
            // The origin is tested first, before the legacy check and before DPI scaling, so it
            // can be picked in every mode.
            if (CursorRay.IsSelectPoint(frameRay, Origin))
            {
                double param = frameRay.Ray.ProjectPoint(Origin).Param;
                return new SelectionHit(subject, toWorld * matrix.Inverse * Origin, param);
            }
            // In legacy mode only the origin is selectable, and axis hits are never reported.
            if (LegacyBehavior.IsLegacy(1.285))
            {
                return null;
            }
            // The DPI scale is applied here, as in DrawRoot, so each tested segment ends where the
            // drawn cone ends.
            pixelSize *= view.DpiScale;
            int axisLength = OblaLio.ApplicationSettings.Default.CoordSysAxisLength;
            int coneAxisLength = 20;
            // Each axis is tested as a two-point polyline from the origin to its end point. The
            // order is X, then Y, then Z, and the first match returns.
            if (CursorRay.IsSelectPolyline(frameRay, new Point3D[2]
            {
            Origin,
            GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, Origin, Direction.DirX)
            }, out intPoint))
            {
                // The hit parameter is where the hit point projects onto the ray, which allows
                // ordering against other hits along the same ray.
                double param = frameRay.Ray.ProjectPoint(intPoint).Param;
                return new SelectionHit(subject, toWorld * matrix.Inverse * frame.Origin, param);
            }
            if (CursorRay.IsSelectPolyline(frameRay, new Point3D[2]
            {
            Origin,
            GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, Origin, Direction.DirY)
            }, out intPoint))
            {
                double param = frameRay.Ray.ProjectPoint(intPoint).Param;
                return new SelectionHit(subject, toWorld * matrix.Inverse * frame.Origin, param);
            }
            // The Z test uses the same left-handed flip as drawing, so a left-handed system is hit
            // along negative Z.
            if (CursorRay.IsSelectPolyline(frameRay, new Point3D[2]
            {
            Origin,
            GetAxisEndPoint(pixelSize, axisLength, coneAxisLength, Origin, direction)
            }, out intPoint))
            {
                double param = frameRay.Ray.ProjectPoint(intPoint).Param;
                return new SelectionHit(subject, toWorld * matrix.Inverse * frame.Origin, param);
            }
            return null;
        }

        /// <summary>
        /// Always false, so child objects are never skipped when hit-testing.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        /// <summary>
        /// Always false, so this drawing is never reported as clipped.
        /// </summary>
        public bool RenderingIsClipped
        {
            get { return false; }
        }

        /// <summary>
        /// One shared instance that callers can use instead of constructing their own.
        /// </summary>
        public static CoordinateSystemDrawMethods Instance = new CoordinateSystemDrawMethods();

        /// <summary>
        /// Label choices for DrawLabel. Members take the default values 0, 1 and 2, which the
        /// AxisId overload relies on after subtracting one.
        /// </summary>
        public enum TextLabel
        {
            X,
            Y,
            Z
        }
    }
}
