/*
 * Renders design edges and datum planes through the scene's graphics device, choosing colors and
 * layers from a SelectionStyle and the host window's selection and section settings. The edge
 * drawer fetches the edge polyline from the owning body's display and, depending on the style,
 * draws the adjacent faces with a highlight shader plus thick-line outlines, usually in two passes
 * where the second runs under DepthState2 and a biased render state. The cross-section drawer
 * hands an edge to each body section of its face, and the datum drawer fills the plane, draws its
 * boundary and adds a selection outline. Blend, depth, render, program and texture states are
 * saved from each setter's return value and put back afterwards, and each PushTransform is paired
 * with a PopTransform in the same method.
 */
#pragma warning disable 1591
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DxWrapper;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Array = System.Array;
using Control = System.Windows.Forms.Control;
using Matrix = OblaLio.Geometry.Matrix;
using Object = System.Object;
using Path = System.IO.Path;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        /// <summary>
        /// Picks one of five branches from the selection style, tested in order: primary highlight
        /// after a preselection change, any highlight after a preselection change or a custom
        /// highlight, primary selection, secondary selection, and everything else. Most branches
        /// draw the edge twice, the second time with DepthState2 and
        /// RenderStateBiasN4096Slope0Cullnone active. For example, a highlighted primary style
        /// while IsPreselectionChanged is false skips the first two branches unless it is also a
        /// custom highlight, and falls through to the yellow primary branch.
        /// </summary>
        private void DrawDesignEdgeNew(IDesignEdge designEdge, SelectionStyle selectionStyle)
        {
            IEdge edge = designEdge.ModelerEdge;
            IDesignBody designBody = designEdge.Parent;
            // Drawing stops when the body has no display; EnsureGraphics runs before
            // TryGetEdgeDxRendering so the edge polyline is looked up only after the body's
            // graphics are prepared, and a missing edge rendering also ends the call.
            IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(designBody);
            if (bodyDisplay == null)
                return;
            bodyDisplay.EnsureGraphics();

            Vector3[] vectors;
            if (!bodyDisplay.TryGetEdgeDxRendering(edge, out vectors))
                return;          
            // Records whether a transform was pushed so the PopTransform at the end runs only in
            // that case; the early returns above happen before anything is pushed.
            bool transformPending = false;

            if (bodyDisplay.IsTransformPending)
            {
                transformPending = true;
                PushTransform();
                AddTransform(bodyDisplay.PendingTransform);
            }

            // Captured once because several branches below draw custom lines and resolve colors
            // from these same values.
            ICustomLine customLine = this.CustomLine;           
            var visualOverride = ((IHasVisualOverrideProvider)HostWindow).VisualOverrides;

            var overlayAppearance = HostWindow.GetOverlayAppearance(designBody);

            // Stays Color.Empty unless a face highlight pass assigns it; the last branch passes it
            // to GetBodyColor as the starting edge color.
            Color faceColor = Color.Empty;

            // Primary highlight branch, drawn in fixed order: adjacent face fill, edge outline,
            // the same face fill under DepthState2, then the outline again under DepthState2 plus
            // the biased render state.
            if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
            {
                // The returned blend state is kept and set again at the end of this branch, after
                // the render and depth states are restored in reverse order of setting.
                var savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                //main highlight
                if (selectionStyle.IsHighlight &&
                    IsShowAdjacentEnabled &&
                    CanSelect3DGeometry &&
                    HostWindow.IsShowFaceHighlightEnabled)
                {
                    // The face fill runs only when IsHighlight, IsShowAdjacentEnabled,
                    // CanSelect3DGeometry and the host's face highlight setting all hold; a
                    // per-face override color wins, and faces without one use the body's resolved
                    // color.
                    var faceFillColorOverrides = overlayAppearance == null ? null : overlayAppearance.ColorOverrides;
                    faceColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));

                    // Program and texture are swapped for the highlight shader and restored right
                    // after EndProgram, so the line drawing that follows sees the previous program
                    // and texture.
                    var savedProgram = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);

                    Gx.Device.SetSpotSize(0.0f);
                    Gx.Device.BeginProgram();


                    // Starting at Color.Empty makes the first face with a non-empty color upload
                    // highlight parameters, and following faces that share that color reuse them
                    // without another SetHighlightParams call.
                    var currentColor = Color.Empty;
                    foreach (var face in designEdge.ModelerEdge.Faces)
                    {
                        if (faceFillColorOverrides == null || 
                            !faceFillColorOverrides.TryGetColor(face, out Color itemColor))
                        {
                            itemColor = faceColor;
                        }

                        if (currentColor != itemColor)
                        {
                            currentColor = itemColor;

                            //we do here the opposite to other situation. here we need a light face color
                            ColorHls shade = (ColorHls)itemColor;
                            // Worked case: a gray input with saturation below 0.0001 keeps its
                            // saturation and gets hue 120, while a colored input keeps its hue
                            // with saturation forced to 1; either way the front color is taken at
                            // lightness 0.85 and the back color at 0.2.
                            if (shade.Saturation < 0.0001)
                                shade.Hue = 120;
                            else
                                shade.Saturation = 1;

                            shade.Light = 0.85f;
                            Color frontFaceColor = (Color)shade;

                            shade.Light = 0.2f;
                            Color backFaceColor = (Color)shade;

                            Gx.Device.SetSpotSize(0.0f);

                            // backColor and frontColor are scene fields, not locals, so the last
                            // values written remain on the scene after this method; both get alpha
                            // 0.2 before being sent as highlight parameters.
                            backColor = Vector4.FromColor(backFaceColor);
                            frontColor = Vector4.FromColor(frontFaceColor);
                            backColor.W = 0.2f;
                            frontColor.W = 0.2f;
                            Gx.Device.SetHighlightParams(frontColor, backColor);
                        }

                        // Every face of the modeler edge is drawn while the highlight program is
                        // active, whether or not its color changed from the previous face.
                        bodyDisplay.DrawFace(face);
                    }

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedProgram);

                }

                // The outline color follows the host's next selection type, not the style: with
                // secondary selection next, a blue base with a 100-alpha white line drawn after
                // it, otherwise 200-alpha black with 200-alpha orange after it.
                if ((HostWindow.NextSelectionType & SelectionType.Secondary) != 0)
                {
                    Color secondaryColor = System.Drawing.Color.FromArgb(0, 148, 255);
                    Gx.Device.BeginThickLine();

                    DrawEdgeInternal(vectors, -5,
                        Color.FromArgb(255, secondaryColor));

                    DrawEdgeInternal(vectors, -3, Color.FromArgb(100, 255, 255, 255));

                    Gx.Device.EndThickLine();
                }
                else
                {
                    Gx.Device.BeginThickLine();

                    DrawEdgeInternal(vectors, -5,
                        Color.FromArgb(200, Color.Black));

                    DrawEdgeInternal(vectors, -4,
                        Color.FromArgb(200, Color.Orange));

                    Gx.Device.EndThickLine();
                }

                //xray face hihlight
                int savedState2 = Gx.Device.SetDepthState(Device.DepthState2);

                //main highlight
                if (selectionStyle.IsHighlight &&
                    IsShowAdjacentEnabled &&
                    CanSelect3DGeometry &&
                    HostWindow.IsShowFaceHighlightEnabled)
                {
                    // Second copy of the face fill, run with DepthState2 set just above; it
                    // repeats the gating, color resolution and per-face loop of the first fill.
                    var faceFillColorOverrides = overlayAppearance == null ? null : overlayAppearance.ColorOverrides;
                    faceColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));

                    var savedProgram = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);

                    Gx.Device.SetSpotSize(0.0f);
                    Gx.Device.BeginProgram();


                    var currentColor = Color.Empty;
                    foreach (var face in designEdge.ModelerEdge.Faces)
                    {
                        if (faceFillColorOverrides == null || 
                            !faceFillColorOverrides.TryGetColor(face, out Color itemColor))
                        {
                            itemColor = faceColor;
                        }

                        if (currentColor != itemColor)
                        {
                            currentColor = itemColor;

                            //we do here the opposite to other situation. here we need a light face color
                            ColorHls shade = (ColorHls)itemColor;
                            if (shade.Saturation < 0.0001)
                                shade.Hue = 120;
                            else
                                shade.Saturation = 1;

                            shade.Light = 0.85f;
                            Color frontFaceColor = (Color)shade;

                            shade.Light = 0.2f;
                            Color backFaceColor = (Color)shade;

                            backColor = Vector4.FromColor(backFaceColor);
                            frontColor = Vector4.FromColor(frontFaceColor);
                            backColor.W = 0.2f;
                            frontColor.W = 0.2f;
                            Gx.Device.SetHighlightParams(frontColor, backColor);

                        }

                        bodyDisplay.DrawFace(face);
                    }

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedProgram);

                }

                // The biased render state is set only for this second outline, whose layers use
                // alpha 255 instead of the 100 and 200 of the first outline; on the non-secondary
                // path the orange layer also moves from -4 to -3.
                int oldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                if ((HostWindow.NextSelectionType & SelectionType.Secondary) != 0)
                {
                    Color secondaryColor = System.Drawing.Color.FromArgb(0, 148, 255);
                    Gx.Device.BeginThickLine();

                    DrawEdgeInternal(vectors, -5,
                        Color.FromArgb(255, secondaryColor));

                    DrawEdgeInternal(vectors, -3, Color.FromArgb(255, 255, 255, 255));

                    Gx.Device.EndThickLine();
                }
                else
                {
                    Gx.Device.BeginThickLine();

                    DrawEdgeInternal(vectors, -5,
                        Color.FromArgb(255, Color.Black));

                    DrawEdgeInternal(vectors, -3,
                        Color.FromArgb(255, Color.Orange));

                    Gx.Device.EndThickLine();
                }

                // Restored in reverse order of setting: render state, then depth state, then blend
                // state.
                Gx.Device.SetRenderState(oldState);
                Gx.Device.SetDepthState(savedState2);
                Gx.Device.SetBlendState(savedBlendState);
            }
            else if ((selectionStyle.IsHighlight && IsPreselectionChanged) || selectionStyle.IsCustomHighlight)
            {
                // Computed once from the host's next selection type; it picks the fixed face
                // highlight color and the outline color below, independently of whether the style
                // itself is secondary.
                var isSecondary = ((HostWindow.NextSelectionType & SelectionType.Secondary) > 0);
                var savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                //main highlight
                if (selectionStyle.IsHighlight &&
                    IsShowAdjacentEnabled &&
                    CanSelect3DGeometry &&
                    HostWindow.IsShowFaceHighlightEnabled)
                {
                    var faceFillColorOverrides = overlayAppearance?.ColorOverrides;

                    // With the Preselect scheme the fill uses the fixed primary or secondary
                    // highlight color instead of the body color; faceFillColorOverrides is read
                    // with a null-conditional here, so a null overlay gives no overrides.
                    if (HighlightColorScheme == HighlightColorScheme.Preselect)
                    {
                        faceColor = isSecondary ? faceSecondaryHighlightColor : facePrimaryHighlightColor;
                    }
                    else
                    {
                        faceColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));
                    }
                    
                    var currentColor = Color.Empty;
                    var savedProgram = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);

                    Gx.Device.SetSpotSize(0.0f);
                    Gx.Device.BeginProgram();

                    foreach (var face in designEdge.ModelerEdge.Faces)
                    {
                        if (faceFillColorOverrides == null || 
                            !faceFillColorOverrides.TryGetColor(face, out Color itemColor))
                        {
                            itemColor = faceColor;
                        }

                        if (currentColor != itemColor)
                        {
                            currentColor = itemColor;

                            //we do here the opposite to other situation. here we need a light face color
                            ColorHls shade = (ColorHls)itemColor;
                            if (shade.Saturation < 0.0001)
                                shade.Hue = 120;
                            else
                                shade.Saturation = 1;

                            shade.Light = 0.85f;
                            Color frontFaceColor = (Color)shade;

                            shade.Light = 0.2f;
                            Color backFaceColor = (Color)shade;

                            backColor = Vector4.FromColor(backFaceColor);
                            frontColor = Vector4.FromColor(frontFaceColor);
                            backColor.W = 0.2f;
                            frontColor.W = 0.2f;
                            Gx.Device.SetHighlightParams(frontColor, backColor);
                        }

                        bodyDisplay.DrawFace(face);
                    }

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedProgram);

                }
                {

                    // The block below draws the first outline pass. Custom styles draw through
                    // custom line pens: a white line at alpha 64, then the body color reshaded to
                    // lightness 0.35 at alpha 64.
                    if (selectionStyle.IsCustom)
                    {
                        // Same saturation rule as the face shading but with lightness 0.35: a gray
                        // keeps its saturation and gets hue 120, a colored input keeps its hue
                        // with saturation 1.
                        ColorHls colorHls = (ColorHls)overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));
                        if (colorHls.Saturation < 0.0001)
                            colorHls.Hue = 120;
                        else
                            colorHls.Saturation = 1;

                        colorHls.Light = 0.35f;
                        Color color = (Color)colorHls;

                        // Each pen is created for one DrawEdgeInternal call and disposed at the
                        // end of its using block, before the next pen is built.
                        using (var pen = new CustomLine.Pen(customLine, -3, -1, 1))
                        {
                            DrawEdgeInternal(customLine, vectors, Color.FromArgb(64, 255, 255, 255));
                        }

                        using (var pen = new CustomLine.Pen(customLine, -1, -1, 1))
                        {
                            DrawEdgeInternal(customLine, vectors, Color.FromArgb(64, color));
                        }
                    }
                    else
                    {
                        Color colorToHighlight;
                        // A custom highlight with a non-empty highlightColor field draws that
                        // color with white after it; otherwise the color is blue when secondary
                        // selection is next and orange when not.
                        if (selectionStyle.IsCustomHighlight && !highlightColor.IsEmpty)
                        {
                            colorToHighlight = highlightColor;
                            Gx.Device.BeginThickLine();

                            DrawEdgeInternal(vectors, -5,
                                Color.FromArgb(255, colorToHighlight));

                            DrawEdgeInternal(vectors, -3,
                                Color.FromArgb(100, 255, 255, 255));

                            Gx.Device.EndThickLine();
                        }
                        else
                        {
                            colorToHighlight = isSecondary ? System.Drawing.Color.FromArgb(0, 148, 255) : System.Drawing.Color.Orange;
                            // Only when the style is secondary and secondary selection is next is
                            // the outline a -5.5 black line followed by a -4 colored line, both at
                            // alpha 200; every other case draws the highlight color at -5 with a
                            // 100-alpha white line at -3.
                            if (selectionStyle.IsSecondary && isSecondary)
                            {
                                Gx.Device.BeginThickLine();

                                DrawEdgeInternal(vectors, -5.5f, Color.FromArgb(200, Color.Black));
                                DrawEdgeInternal(vectors, -4, Color.FromArgb(200, colorToHighlight));

                                Gx.Device.EndThickLine();
                            }
                            else
                            {
                                Gx.Device.BeginThickLine();

                                DrawEdgeInternal(vectors, -5,
                                    Color.FromArgb(255, colorToHighlight));

                                DrawEdgeInternal(vectors, -3,
                                    Color.FromArgb(100, 255, 255, 255));

                                Gx.Device.EndThickLine();
                            }
                        }
                    }

                    // DepthState2 stays set for the whole second pass, covering the face fill,
                    // custom lines and thick-line outlines, and is restored together with the
                    // blend state at the end of the branch.
                    var savedDepthSate = Gx.Device.SetDepthState(Device.DepthState2);
                    //xray face hihlight
                    if (selectionStyle.IsHighlight &&
                        IsShowAdjacentEnabled &&
                        CanSelect3DGeometry &&
                        HostWindow.IsShowFaceHighlightEnabled)
                    {
                        var faceFillColorOverrides = overlayAppearance?.ColorOverrides;
                        // Unlike the first fill, this one always resolves the body color and
                        // ignores HighlightColorScheme, so the Preselect fixed colors appear only
                        // in the first fill.
                        faceColor = (overlayAppearance).ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));
                        {

                            var savedProgram = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                            var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);

                            Gx.Device.SetSpotSize(0.0f);
                            Gx.Device.BeginProgram();
                            var currentColor = Color.Empty;
                            foreach (var face in designEdge.ModelerEdge.Faces)
                            {
                                if (faceFillColorOverrides == null || 
                                    !faceFillColorOverrides.TryGetColor(face, out Color itemColor))
                                {
                                    itemColor = faceColor;
                                }

                                if (currentColor != itemColor)
                                {
                                    currentColor = itemColor;
                                    //we do here the opposite to other situation. here we need a light face color
                                    ColorHls shade = (ColorHls)itemColor;
                                    if (shade.Saturation < 0.0001)
                                        shade.Hue = 120;
                                    else
                                        shade.Saturation = 1;

                                    shade.Light = 0.85f;
                                    Color frontFaceColor = (Color)shade;

                                    shade.Light = 0.2f;
                                    Color backFaceColor = (Color)shade;

                                    backColor = Vector4.FromColor(backFaceColor);
                                    frontColor = Vector4.FromColor(frontFaceColor);
                                    backColor.W = 0.2f;
                                    frontColor.W = 0.2f;
                                    Gx.Device.SetHighlightParams(frontColor, backColor);

                                }

                                bodyDisplay.DrawFace(face);
                            }

                            Gx.Device.EndProgram();
                            Gx.Device.SetTexture(0, savedTexture);
                            Gx.Device.SetProgram(savedProgram);

                        }
                    }

                    // Second custom line pass: the same pens, but white at alpha 128 and the
                    // reshaded body color at full alpha, with the biased render state set around
                    // both draws.
                    if (selectionStyle.IsCustom)
                    {
                        ColorHls colorHls = (ColorHls)overlayAppearance.ResolveColor(AppearanceHelper.GetColor(designBody, visualOverride));
                        if (colorHls.Saturation < 0.0001)
                            colorHls.Hue = 120;
                        else
                            colorHls.Saturation = 1;

                        colorHls.Light = 0.35f;
                        Color color = (Color)colorHls;

                        var oldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                        using (var pen = new CustomLine.Pen(customLine, -3, -1, 1))
                        {
                            DrawEdgeInternal(customLine, vectors, Color.FromArgb(128, 255, 255, 255));
                        }

                        using (var pen = new CustomLine.Pen(customLine, -1, -1, 1))
                        {
                            DrawEdgeInternal(customLine, vectors, color);
                        }

                        Gx.Device.SetRenderState(oldState);
                    }
                    else
                    {
                        Color colorToHighlight;
                        // The biased render state wraps every non-custom outline in this pass; the
                        // color choices mirror the first pass but every alpha is 255.
                        int oldState3 = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                        if (selectionStyle.IsCustomHighlight && !highlightColor.IsEmpty)
                        {
                            colorToHighlight = highlightColor;
                            Gx.Device.BeginThickLine();

                            DrawEdgeInternal(vectors, -5,
                                Color.FromArgb(255, colorToHighlight));

                            DrawEdgeInternal(vectors, -3,
                                Color.FromArgb(255, 255, 255, 255));

                            Gx.Device.EndThickLine();
                        }
                        else
                        {
                            colorToHighlight = isSecondary ? System.Drawing.Color.FromArgb(0, 148, 255) : System.Drawing.Color.Orange;
                            if (selectionStyle.IsSecondary && isSecondary)
                            {
                                Gx.Device.BeginThickLine();

                                DrawEdgeInternal(vectors, -5.5f, Color.FromArgb(255, Color.Black));
                                DrawEdgeInternal(vectors, -4, Color.FromArgb(255, colorToHighlight));

                                Gx.Device.EndThickLine();
                            }
                            else
                            {
                                Gx.Device.BeginThickLine();

                                DrawEdgeInternal(vectors, -5,
                                    Color.FromArgb(255, colorToHighlight));

                                DrawEdgeInternal(vectors, -3,
                                    Color.FromArgb(255, 255, 255, 255));

                                Gx.Device.EndThickLine();
                            }
                        }

                        Gx.Device.SetRenderState(oldState3);
                    }

                    Gx.Device.SetDepthState(savedDepthSate);
                    Gx.Device.SetBlendState(savedBlendState);
                }
            }
            else if (selectionStyle.IsPrimary)
            {
                // Primary selection without the highlight cases: a yellow line at -5 and a
                // 100-alpha black line at -2, then the same pair again under DepthState2 and the
                // biased render state with opaque black.
                var savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                Color yellow = Color.FromArgb(255, 216, 0);
                Gx.Device.BeginThickLine();

                DrawEdgeInternal(vectors, -5,
                    Color.FromArgb(255, yellow));

                DrawEdgeInternal(vectors, -2,
                    Color.FromArgb(100, 0, 0, 0));

                // FlushThickLine sits between the two passes, before the depth and render states
                // change, while a single BeginThickLine and EndThickLine pair spans both.
                Gx.Device.FlushThickLine();
                int savedState2 = Gx.Device.SetDepthState(Device.DepthState2);
                int oldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                DrawEdgeInternal(vectors, -5,
                        Color.FromArgb(255, yellow));
                DrawEdgeInternal(vectors, -2,
                        Color.FromArgb(255, Color.Black));

                Gx.Device.EndThickLine();

                Gx.Device.SetRenderState(oldState);
                Gx.Device.SetDepthState(savedState2);

                Gx.Device.SetBlendState(savedBlendState);
            }
            else if (selectionStyle.IsSecondary)
            {
                // Secondary selection follows the same two-pass pattern with a blue base and an
                // 80-alpha black line in the first pass.
                var savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                Color blue = System.Drawing.Color.FromArgb(0, 148, 255);
                Gx.Device.BeginThickLine();

                DrawEdgeInternal(vectors, -5, blue);

                DrawEdgeInternal(vectors, -2,
                    Color.FromArgb(80, 0, 0, 0));

                Gx.Device.FlushThickLine();

                int savedState2 = Gx.Device.SetDepthState(Device.DepthState2);
                int oldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                DrawEdgeInternal(vectors, -5, blue);
                DrawEdgeInternal(vectors, -2,
                        Color.FromArgb(255, Color.Black));

                Gx.Device.EndThickLine();

                Gx.Device.SetRenderState(oldState);
                Gx.Device.SetDepthState(savedState2);

                Gx.Device.SetBlendState(savedBlendState);
            }
            else
            {
                // On this path no face pass has run, so faceColor is still Color.Empty and
                // GetBodyColor starts from it; whatever color it leaves is drawn once in each
                // pass.
                var savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

                Color edgecolor = faceColor;
                GetBodyColor(designBody, overlayAppearance, selectionStyle, ref edgecolor); 

                Gx.Device.BeginThickLine();
                DrawEdgeInternal(vectors, -5, edgecolor);

                Gx.Device.FlushThickLine();

                int savedState2 = Gx.Device.SetDepthState(Device.DepthState2);
                int oldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                DrawEdgeInternal(vectors, -5, edgecolor);
                Gx.Device.EndThickLine();

                Gx.Device.SetRenderState(oldState);
                Gx.Device.SetDepthState(savedState2);

                Gx.Device.SetBlendState(savedBlendState);
            }

            // Pops only the transform pushed near the top, keeping the transform stack balanced on
            // this path.
            if (transformPending)
            {
                PopTransform();
            }
        }
        /// <summary>
        /// Uses the first member of the edge's faces as the sketch face; GetFaceSectionDisplayData
        /// supplies the face used for selection, the cross-sections and a transform, and the call
        /// ends on an Error status or when no sections come back.
        /// </summary>
        private void DrawDesignEdgeCrossSection(bool isExplicit, IDesignEdge designEdge, SelectionStyle selectionStyle)
        {
            IDesignFace sketchFace = (designEdge.Faces).GetFirstMember();
            Matrix transform;
            IDesignFace selectionFace;
            IBodySection[] crossSections;
            if (this.GetFaceSectionDisplayData(isExplicit, sketchFace, out selectionFace, out crossSections, out transform) == FaceSectionDisplayStatus.Error)
                return;
            if (crossSections == null)
                return;
            bool pushedAndTransform = false;
            // The transform is applied only when the selection face is a different object from the
            // sketch face; the flag lets the finally block pop exactly what was pushed, even if a
            // section throws.
            if (sketchFace != selectionFace)
            {
                PushTransform();
                AddTransform(transform);
                pushedAndTransform = true;
            }

            // The edge is mapped to its master and then to the equivalent occurrence in the
            // selection face's context, and that occurrence, not the edge passed in, is what the
            // sections are asked to draw.
            IDesignEdge masterEdge = designEdge.GetMaster();
            IDesignEdge designEdge1 = Occurrence.GetEquivalentOccurrence(selectionFace, masterEdge);
            try
            {
                IDesignBody designBody = masterEdge.Parent;
                Color edgecolor = Color.Empty;
                // Uses the three-argument GetBodyColor overload with the master edge's body,
                // starting from Color.Empty.
                GetBodyColor(designBody, selectionStyle, ref edgecolor);
                foreach (IBodySection crossSection in crossSections)
                {
                    // Each section gets a one-element edge list, so it draws only this edge in the
                    // shared color.
                    crossSection.DrawEdges(this, selectionStyle, edgecolor, new INominalEdge[] { (INominalEdge)designEdge1 });
                }
            }
            finally
            {
                if (pushedAndTransform)
                    PopTransform();
            }

            return;
        }
        /// <summary>
        /// Draws an optional section-plane intersection line, the filled interior, a boundary
        /// colored by the datum's role, and a selection outline; nothing is drawn while
        /// printGraphics is set or when no datum display is available.
        /// </summary>
        public void DrawDatum(IDatumPlanarBase datum, SelectionStyle selectionStyle)
        {
            if (printGraphics != null)
                return;
            DatumPlaneDisplay datumPlaneDisplay = this.DemandDatumDisplay(datum);
            if (datumPlaneDisplay == null)
                return;
            IPlane sectionPlane = ((IHasSectionSiteReadOnly)this.HostWindow).SectionPlane;
            Matrix transform = Matrix.Identity;
            // For an occurrence datum the section plane is brought into the master's frame with
            // the inverse of TransformFromMaster; with no section plane or an identity transform
            // it is left unchanged and no copy is made.
            if (datum is ITransformOcc)
            {
                transform = ((ITransformOcc)datum).TransformFromMaster;
                if (sectionPlane != null && !transform.IsIdentity)
                    sectionPlane = sectionPlane.CreateTransformedCopy(transform.Inverse);
            }

            Color interiorColor = DatumHelper.GetSelectedDatumInteriorColor(datum, selectionStyle);
            // Inflation comes from the current pixel size and is passed to every interior,
            // boundary and vertex call below, so they all use the same inflated outline.
            double inflation = this.CalculateDatumInflation(this.PixelSize);
            if (((IHasSectionSiteReadOnly)this.HostWindow).ShowSection)
            {
                // With sections shown, the datum's intersection with the section plane is drawn as
                // a wire polyline in the interior color at the scene's tessellation quality; a
                // null curve draws nothing.
                ITrimmedCurve curve = datumPlaneDisplay.SectionPlaneIntersection(this, transform);
                if (curve != null)
                    this.HighLightLine(curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), interiorColor, RenderingType.Wire);
            }

            // The interior is filled with the datum interior shader; the program is restored right
            // after the fill, and the blend state at the end of the method.
            int savedBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            EffectHandle savedProgram = Gx.Device.SetProgram(DxWrapper.Device.ShaderDatumInterior);
            Gx.Device.SetFillColor(interiorColor);
            Gx.Device.BeginProgram();
            datumPlaneDisplay.DrawInterior(this, inflation);
            // Only a primary datum with DeferSection on is filled a second time under DepthState2,
            // keeping the interior color's RGB with alpha set to 150.
            if (selectionStyle.IsPrimary && this.HostWindow.DeferSection)
            {
                int savedDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                interiorColor = System.Drawing.Color.FromArgb(150, interiorColor);
                Gx.Device.SetFillColor(interiorColor);
                datumPlaneDisplay.DrawInterior(this, inflation);
                Gx.Device.SetDepthState(savedDepthState);
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(savedProgram);
            // interiorColor is reused for the boundary: opaque red when the active datum lies on
            // the same plane, 64-alpha red when the datum is a clip datum, otherwise the grid line
            // color at alpha 64. The active-plane test comes first, so a clip datum on the active
            // plane is drawn red.
            if (this.HostWindow.ActiveDatum != null && !SectionHelper.PlanesDiffer(datum.Plane, this.HostWindow.ActiveDatum.Plane))
                interiorColor = System.Drawing.Color.Red;
            else if (this.HostWindow.ClipDatums.ContainsKey(datum))
                interiorColor = System.Drawing.Color.FromArgb(64, System.Drawing.Color.Red);
            else
                interiorColor = System.Drawing.Color.FromArgb(64, this.GridLineColor);
            Gx.Device.BeginThickLine();
            datumPlaneDisplay.DrawBoundary(this, sectionPlane, inflation, -3.0, interiorColor);
            // The outline runs when the style is highlighted or custom highlighted, or primary or
            // secondary; any other style gets only the interior and boundary.
            if (selectionStyle.IsHighlightOrCustomHighlight | selectionStyle.IsPrimaryOrSecondary)
            {
                // True only for highlight styles while secondary selection is next, so a style
                // that is only selected never takes the secondary highlight colors.
                bool isSecondary = (this.HostWindow.NextSelectionType & SelectionType.Secondary) != 0 && selectionStyle.IsHighlightOrCustomHighlight;
                // Starts at -6 and becomes -7 when a highlight coincides with a selection. Worked
                // cases: a plain highlight keeps -6 with a highlight color; a highlighted primary
                // selection gets -7 with a highlight-selected color; a custom highlight with its
                // own color gets -7 only if it is also selected.
                float offset = -6f;
                Color faceColor;
                if (selectionStyle.IsHighlightOrCustomHighlight)
                {
                    if (selectionStyle.IsCustomHighlight && !selectionStyle.Color.IsEmpty)
                    {
                        faceColor = selectionStyle.Color;
                        if (selectionStyle.IsPrimaryOrSecondary)
                            offset = -7f;
                    }
                    else if (selectionStyle.IsPrimary)
                    {
                        offset = -7f;
                        if (selectionStyle.IsSecondary)
                            faceColor = isSecondary ? GraphicsScene.faceSecondaryHighlightSelected : GraphicsScene.facePrimaryHighlightSelected;
                        else
                            faceColor = isSecondary ? GraphicsScene.faceSecondaryHighlightSelected : GraphicsScene.facePrimaryHighlightSelected;
                    }
                    else if (selectionStyle.IsSecondary)
                    {
                        offset = -7f;
                        faceColor = isSecondary ? GraphicsScene.faceSecondaryHighlightSelected : GraphicsScene.facePrimaryHighlightSelected;
                    }
                    else
                        faceColor = isSecondary ? GraphicsScene.faceSecondaryHighlightColor : GraphicsScene.facePrimaryHighlightColor;
                }
                else if (selectionStyle.IsPrimary)
                {
                    if (selectionStyle.IsSecondary)
                        faceColor = GraphicsScene.facePrimarySecondarySelectColor;
                    else
                        faceColor = GraphicsScene.facePrimarySelectColor;
                }
                else if (selectionStyle.IsSecondary)
                    faceColor = GraphicsScene.faceSecondarySelectColor;
                else
                    faceColor = facePrimaryHighlightColor;
                // Vertices use the identity matrix and the same inflation; the pending boundary
                // lines are flushed before the outline polygon is drawn with the chosen color at
                // alpha 130.
                Point3D[] polygon = datumPlaneDisplay.GetVertices(this, inflation, Matrix.Identity, true);
                Gx.Device.FlushThickLine();
                Gx.Device.DrawThickPolyLine(polygon, offset, Color.FromArgb(130, faceColor));
            }

            // One thick-line batch spans both the boundary and the outline, and the saved blend
            // state is restored last.
            Gx.Device.EndThickLine();
            Gx.Device.SetBlendState(savedBlendState);
        }
    }
}
