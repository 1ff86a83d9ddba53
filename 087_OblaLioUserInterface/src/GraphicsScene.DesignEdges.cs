#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

using OblaLio;
using OblaLio.Api.V20;
using OblaLio.Geometry;
using OblaLio.Modeler;
#if !NCWIN32
#endif

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An idealization of a 3D view on a scene. One implementation is the <c>BitmapScene</c> which allows offscreen rendering.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// The scheme of how to highlight custom highlight.
        /// </summary>
        public static HighlightColorScheme HighlightColorScheme { get; internal set; }

        #region Private helpers
        private void CheckUpdateShaderSettings(Keys keyData)
        {
            bool changed = false;
            if (GraphicsSceneContext.IsMultiTouchEnabled)
            {
                if (keyData == (Keys.F2 | Keys.Shift | Keys.Control))
                    ResetMultiTouch();
                else if (keyData == (Keys.K | Keys.Shift | Keys.Control) && GraphicsSceneContext.IsScreenKeysAvailable)
                {
                    if (GraphicsSceneContext.IsScreenKeysVisible)
                        GraphicsSceneContext.CloseScreenKeys();
                    else
                        GraphicsSceneContext.ShowScreenKeys();
                }
            }

            if (keyData == (Keys.M | Keys.Shift | Keys.Control))
            {
                GraphicsSceneContext.MinimalMoveWidget = !GraphicsSceneContext.MinimalMoveWidget;
                changed = true;
            }
            else if (keyData == (Keys.M | Keys.Shift | Keys.Control | Keys.Alt))
            {
                GraphicsSceneContext.MinimalMoveWidgetForSr = !GraphicsSceneContext.MinimalMoveWidgetForSr;
                changed = true;
            }

            if (Session.ShowDebugOptions)
            {
                if (keyData == (Keys.S | Keys.Shift | Keys.Control | Keys.Alt))
                {
                }
                else if (keyData == (Keys.F6 | Keys.Shift | Keys.Control))
                {
                    graphicsDevice.ReLoadEffects();
                    changed = true;
                }
                if (changed)
                {
                    SetupCameraInternal(Geometry.Vector.Zero);
                    UpdateScene(UpdateSceneType.RedrawAll, false, false);
                }
            }
        }
        #endregion

        #region Graphics chache

        /// <summary>
        /// Draw the section body faces for a specific <c>IDesignFace</c>.
        /// </summary>
        /// <param name="isExplicit">If section body is shown explicitly.</param>
        /// <param name="desFace">The IDesignFace.</param>
        /// <param name="selectionStyle">The selection style.</param>
        void DrawDesignFaceSection(bool isExplicit, IDesignFace desFace, SelectionStyle selectionStyle)
        {
            IDesignFace itemFace;
            IBodySection[] sections;
            Matrix matrix;
            FaceSectionDisplayStatus status = GetFaceSectionDisplayData(isExplicit, desFace, out itemFace, out sections, out matrix);
            if (status != FaceSectionDisplayStatus.Error && sections != null)
            {
                IDesignBody parent = desFace.Parent;
                var master = Occurrence.GetMaster(parent);
                Color bodyColor = Color.Empty;
                IHasVisualOverride visualOverrides = HostWindow.VisualOverrides;
                var isHandleFace = (HostWindow.NextSelectionType & SelectionType.Face) != 0;
                bool transformed = false;
                if (desFace != itemFace)
                {
                    PushTransform();
                    AddTransform(matrix);
                    transformed = true;
                }

                try
                {
                    GetBodyColor(master, selectionStyle, ref bodyColor);
                    if (!bodyColor.IsEmpty)
                    {
                        var overlayAppearance = HostWindow.GetOverlayAppearance(parent);

                        // Hilight / PrimaryHilight
                        ColorHls resultColor = (isHandleFace || selectionStyle.IsSecondary) ? bodyColor : overlayAppearance.ResolveColor(bodyColor);

                        if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
                        {
                            // >>>------------ preselection with External Design Body
                            {
                                resultColor.Light = 0.5f;
                                if (resultColor.Saturation < 0.0001)
                                    resultColor.Hue = 120;
                                else
                                    resultColor.Saturation = 0.75f;

                                var resCol = Color.FromArgb(120, resultColor);
                                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -8, -1, 1.0f, false))
                                    foreach (var s in sections)
                                        s.DrawFaces(this, customLine, resCol, new INominalFace[] { (INominalFace)itemFace });

                                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -3, -1, 1.0f, false))
                                    foreach (var b in sections)
                                        b.DrawFaces(this, customLine, Color.Black, new INominalFace[] { (INominalFace)itemFace });
                            }
                            return;  //preHighlight
                        }
                        
                        if (selectionStyle.IsHighlight && IsPreselectionChanged)
                        {
                            // >>>------------ hilighting with External Design Body
                            {
                                bool isSaturation = false;
                                resultColor.Light = 0.6f;
                                if (resultColor.Saturation < 0.0001)
                                {
                                    resultColor.Hue = 120;
                                    isSaturation = true;
                                }
                                else
                                    resultColor.Saturation = 0.75f;

                                var resCol = Color.FromArgb(120, resultColor);
                                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -8, -1, 1.0f, false))
                                    foreach (var s in sections)
                                        s.DrawFaces(this, customLine, resCol, new INominalFace[] { (INominalFace)itemFace });

                                resultColor.Light = 0.25f;
                                if (!isSaturation)
                                    resultColor.Saturation = 0.875f;

                                using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -1, -1, 1.0f, false))
                                    foreach (var b in sections)
                                        b.DrawFaces(this, customLine, resultColor, new INominalFace[] { (INominalFace)itemFace });
                            }
                            return;  //Highlight
                        }

                        // >>>------------ selection with External Design Body
                        {
                            resultColor.Light = 0.75f;
                            if (resultColor.Saturation < 0.0001)
                                resultColor.Hue = 120;
                            else
                                resultColor.Saturation = 0.875f;

                            using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -6, -1, 1.0f, false))
                                foreach (var s in sections)
                                    s.DrawFaces(this, customLine, resultColor, new INominalFace[] { (INominalFace)itemFace });

                            using (CustomLine.Pen pen = new CustomLine.Pen(customLine, -2, -1, 1.0f, false))
                                foreach (var b in sections)
                                    b.DrawFaces(this, customLine, Color.Black, new INominalFace[] { (INominalFace)itemFace });
                        }
                    }
                } finally
                {
                    if (transformed)
                        PopTransform();
                }
            }
        }
        #endregion

        #region GDI+ Surface painting

        /// <summary>
        /// Sets hilight shaders.
        /// </summary>
        /// <param name="shader">Shader.</param>
        /// <param name="frontColor">Color.</param>
        /// <param name="backColor">BackColor.</param>
        /// <returns>Previous shader.</returns>
        public EffectHandle SetHighLightShader(EffectHandle shader, Color frontColor, Color backColor)
        {
            this.frontColor = Vector4.FromColor(frontColor);
            this.backColor = Vector4.FromColor(backColor);

            return Gx.Device.SetProgram(shader);
        }

        internal void DrawDesignEdge(IDesignEdge designEdge, SelectionStyle selectionStyle)
        {
            if (HighlightColorScheme == HighlightColorScheme.OldColor)
                DrawDesignEdgeOld(designEdge, selectionStyle);
            else
                DrawDesignEdgeNew(designEdge, selectionStyle);
        }

        private void DrawDesignEdgeOld(IDesignEdge designEdge, SelectionStyle selectionStyle)
        {
            IDesignBody parent = designEdge.Parent;
            IBodyDisplay display = GraphicsSceneContext.GetBodyDisplay(parent);
            if (display != null)
            {
                display.EnsureGraphics();

                Vector3[] renderingPoints;
                if (display.TryGetEdgeDxRendering(designEdge.ModelerEdge, out renderingPoints))
                {
                    bool transformed = false;
                    if (display.IsTransformPending)
                    {
                        transformed = true;
                        PushTransform();
                        AddTransform(display.PendingTransform);
                    }

                    ICustomLine ln = CustomLine;
                    IHasVisualOverride visualOverrides = HostWindow.VisualOverrides;
                    Color bodyColor = Color.Empty;
                    var overlayAppearance = HostWindow.GetOverlayAppearance(parent);
                    if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
                    {
                        ColorHls resultColor;

                        int curOldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                        int curOldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                        #region draw adjacent
                        if (selectionStyle.IsHighlight && IsShowAdjacentEnabled && CanSelect3DGeometry && HostWindow.IsShowFaceHighlightEnabled)
                        {
                            OverlayAppearance.ColorOverrideTable colorOverrides = overlayAppearance == null ? null : overlayAppearance.ColorOverrides;
                            bodyColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(parent, visualOverrides));
                            EffectHandle curOldShader = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                            Texture curOldTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
                            Gx.Device.SetSpotSize(0.00f);
                            Gx.Device.BeginProgram();

                            {
                                Color calculatedColor = Color.Empty;
                                foreach (Modeler.IFace face in designEdge.ModelerEdge.Faces)
                                {
                                    Color updatedColor;
                                    if (colorOverrides == null || !colorOverrides.TryGetColor(face, out updatedColor))
                                    {
                                        updatedColor = bodyColor;
                                    }

                                    if (calculatedColor != updatedColor)
                                    {
                                        calculatedColor = updatedColor;
                                        ColorHls possibleBackFace = calculatedColor;
                                        if (possibleBackFace.Saturation < 0.0001)
                                            possibleBackFace.Hue = 120;
                                        else
                                            possibleBackFace.Saturation = 1;
                                        possibleBackFace.Light = 0.85f;

                                        var possibleFrontFace = (Color)possibleBackFace;

                                        possibleBackFace.Light = 0.2f;
                                        backColor = Vector4.FromColor(possibleBackFace);
                                        frontColor = Vector4.FromColor(possibleFrontFace);
                                        backColor.W = 0.4f;
                                        frontColor.W = 0.4f;

                                        Gx.Device.SetHighlightParams(frontColor, backColor);
                                    }
                                    display.DrawFace(face);
                                }
                            }

                            Gx.Device.EndProgram();
                            Gx.Device.SetTexture(0, curOldTexture);
                            Gx.Device.SetProgram(curOldShader);
                        }
                        #endregion

                        resultColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(parent, visualOverrides));
                        resultColor.Light = 0.45f;
                        if (resultColor.Saturation < 0.0001)
                        {
                            resultColor.Hue = 120;
                            resultColor.Light = 0.8f;
                        }
                        else
                            resultColor.Saturation = 1;
                        var curColor = (Color)resultColor;
                        GetBodyColor(parent, overlayAppearance, SelectionStyle.Prehighlight, ref bodyColor);

                        int curOldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                        Gx.Device.BeginThickLine(false, false, false);
                        DrawEdgeInternal(renderingPoints, -6.0f, Color.FromArgb(255, bodyColor));
                        DrawEdgeInternal(renderingPoints, -2.0f, Color.FromArgb(255, curColor));
                        Gx.Device.EndThickLine();

                        Gx.Device.SetDepthState(Device.DepthState0);
                        Gx.Device.SetRenderState(curOldRenderState);

                        if (selectionStyle.IsHighlight && IsShowAdjacentEnabled && CanSelect3DGeometry && HostWindow.IsShowFaceHighlightEnabled)
                        {
                            #region draw faces
                            backColor.W = 0.2f;
                            frontColor.W = 0.2f;
                            Gx.Device.SetHighlightParams(frontColor, backColor);

                            EffectHandle curOldShader = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                            Gx.Device.SetSpotSize(0.00f);
                            Gx.Device.BeginProgram();

                            foreach (Modeler.IFace face in designEdge.ModelerEdge.Faces)
                                display.DrawFace(face);

                            Gx.Device.EndProgram();
                            Gx.Device.SetProgram(curOldShader);
                            #endregion
                        }

                        #region border and edges
                        Gx.Device.BeginThickLine(false, false, false);
                        DrawEdgeInternal(renderingPoints, -6.0f, Color.FromArgb(150, bodyColor));   // preselection
                        DrawEdgeInternal(renderingPoints, -2.0f, Color.FromArgb(200, curColor));
                        Gx.Device.EndThickLine();
                        #endregion

                        Gx.Device.SetDepthState(curOldDepthState);
                        Gx.Device.SetBlendState(curOldBlendState);
                    }
                    else if ((selectionStyle.IsHighlight && IsPreselectionChanged) || selectionStyle.IsCustomHighlight)
                    {
                        // Hilight / PrimaryHilight
                        int curOldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                        int curOldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                        #region draw adjacent
                        if (selectionStyle.IsHighlight && IsShowAdjacentEnabled && CanSelect3DGeometry && HostWindow.IsShowFaceHighlightEnabled)
                        {
                            OverlayAppearance.ColorOverrideTable colorOverrides = overlayAppearance == null ? null : overlayAppearance.ColorOverrides;
                            bodyColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(parent, visualOverrides));
                            EffectHandle curOldShader = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                            Texture curOldTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
                            Gx.Device.SetSpotSize(0.00f);
                            Gx.Device.BeginProgram();

                            {
                                Color calculatedColor = Color.Empty;
                                foreach (Modeler.IFace face in designEdge.ModelerEdge.Faces)
                                {
                                    Color updatedColor;
                                    if (colorOverrides == null || !colorOverrides.TryGetColor(face, out updatedColor))
                                    {
                                        updatedColor = bodyColor;
                                    }

                                    if (calculatedColor != updatedColor)
                                    {
                                        calculatedColor = updatedColor;
                                        ColorHls possibleBackFace = calculatedColor;
                                        if (possibleBackFace.Saturation < 0.0001)
                                            possibleBackFace.Hue = 120;
                                        else
                                            possibleBackFace.Saturation = 1;
                                        possibleBackFace.Light = 0.85f;

                                        var possibleFrontFace = (Color)possibleBackFace;

                                        possibleBackFace.Light = 0.2f;
                                        backColor = Vector4.FromColor(possibleBackFace);
                                        frontColor = Vector4.FromColor(possibleFrontFace);
                                        backColor.W = 0.4f;
                                        frontColor.W = 0.4f;

                                        Gx.Device.SetHighlightParams(frontColor, backColor);
                                    }
                                    display.DrawFace(face);
                                }
                            }

                            Gx.Device.EndProgram();
                            Gx.Device.SetTexture(0, curOldTexture);
                            Gx.Device.SetProgram(curOldShader);
                        }
                        #endregion

                        if (selectionStyle.IsCustom)
                        {
                            ColorHls resultColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(parent, visualOverrides));
                            if (resultColor.Saturation < 0.0001)
                                resultColor.Hue = 120;
                            else
                                resultColor.Saturation = 1;
                            resultColor.Light = 0.35f;
                            var curColor = (Color)resultColor;

                            int curOldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                            Gx.Device.BeginThickLine(false, false, false);
                            DrawEdgeInternal(renderingPoints, -3.0f, Color.FromArgb(128, 255, 255, 255));
                            DrawEdgeInternal(renderingPoints, -1.0f, curColor);
                            Gx.Device.FlushThickLine();

                            Gx.Device.SetDepthState(Device.DepthState0);
                            Gx.Device.SetRenderState(curOldRenderState);

                            DrawEdgeInternal(renderingPoints, -3.0f, Color.FromArgb(64, 255, 255, 255));
                            DrawEdgeInternal(renderingPoints, -1.0f, Color.FromArgb(64, curColor));
                            Gx.Device.EndThickLine();
                        }
                        else
                        {
                            Color curColor;

                            int curOldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                            #region edge color
                            if (selectionStyle.IsCustomHighlight && !highlightColor.IsEmpty)
                                curColor = highlightColor;
                            else
                            {
                                GetBodyColor(parent, overlayAppearance, selectionStyle, ref bodyColor);
                                curColor = bodyColor;
                            }
                            #endregion

                            Gx.Device.BeginThickLine(false, false, false);
                            DrawEdgeInternal(renderingPoints, -5.0f, Color.FromArgb(255, curColor));
                            DrawEdgeInternal(renderingPoints, -3.0f, Color.FromArgb(255, 255, 255, 255));
                            Gx.Device.EndThickLine();

                            Gx.Device.SetDepthState(Device.DepthState0);
                            Gx.Device.SetRenderState(curOldRenderState);
                            #region draw faces
                            if (selectionStyle.IsHighlight && IsShowAdjacentEnabled && CanSelect3DGeometry && HostWindow.IsShowFaceHighlightEnabled)
                            {
                                backColor.W = 0.2f;
                                frontColor.W = 0.2f;
                                Gx.Device.SetHighlightParams(frontColor, backColor);
                                EffectHandle curOldShader = Gx.Device.SetProgram(graphicsDevice.ShaderHighLight);
                                Gx.Device.SetSpotSize(0.00f);
                                Gx.Device.BeginProgram();
                                foreach (Modeler.IFace face in designEdge.ModelerEdge.Faces)
                                {
                                    display.DrawFace(face);
                                }
                                Gx.Device.EndProgram();
                                Gx.Device.SetProgram(curOldShader);
                            }
                            #endregion
                            #region draw border and edges
                            if (selectionStyle.IsCustomHighlight && !highlightColor.IsEmpty)
                                curColor = Color.FromArgb(50, highlightColor);
                            else
                                curColor = Color.FromArgb(50, curColor);
                            Gx.Device.BeginThickLine(false, false, false);
                            DrawEdgeInternal(renderingPoints, -4.0f, Color.FromArgb(100, curColor));
                            DrawEdgeInternal(renderingPoints, -3.0f, Color.FromArgb(180, 255, 255, 255));
                            Gx.Device.EndThickLine();
                            #endregion
                        }
                        Gx.Device.SetDepthState(curOldDepthState);
                        Gx.Device.SetBlendState(curOldBlendState);
                    }
                    else
                    {
                        if (selectionStyle.IsPrimary)
                        {
                            /* Selected part
                        | --- region color
                        | --- black border
                        |  --- faded region color
                        |  --- faded border
                        */
                            int curOldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                            int curOldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                            int curOldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);

                            ColorHls borderColor = overlayAppearance.ResolveColor(AppearanceHelper.GetColor(parent, visualOverrides));
                            borderColor.Light = 0.5f;
                            if (borderColor.Saturation < 0.0001)
                                borderColor.Hue = 120;
                            else
                                borderColor.Saturation = 1;
                            var lineColor = (Color)borderColor;
                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -6, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, Color.FromArgb(160, lineColor));
                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -1.5f, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, Color.FromArgb(255, 0, 0, 0));

                            Gx.Device.SetDepthState(Device.DepthState0);
                            Gx.Device.SetRenderState(curOldRenderState);

                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -6, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, Color.FromArgb(50, lineColor));
                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -1.5f, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, Color.FromArgb(50, 0, 0, 0));

                            Gx.Device.SetDepthState(curOldDepthState);
                            Gx.Device.SetBlendState(curOldBlendState);
                        }
                        else
                        {
                            /*
                             * Other selected parts
                             * --------------------------
                             * | --- body color border
                             * |  --- faded body color border
                             * */
                            int curOldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                            int curOldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                            int curOldState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                            GetBodyColor(parent, overlayAppearance, selectionStyle, ref bodyColor);
                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -4, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, bodyColor);

                            Gx.Device.SetDepthState(Device.DepthState0);
                            Gx.Device.SetRenderState(curOldState);

                            int penAlpha = System.Math.Max(30, (int)(bodyColor.A * 0.2));
                            using (CustomLine.Pen pen = new CustomLine.Pen(ln, -4, -1, 1.0f, false))
                                DrawEdgeInternal(ln, renderingPoints, Color.FromArgb(penAlpha, bodyColor));

                            Gx.Device.SetDepthState(curOldDepthState);
                            Gx.Device.SetBlendState(curOldBlendState);
                        }
                    }
                    if (transformed)
                        PopTransform();
                }
            }
        }

        static void DrawEdgeInternal(ICustomLine customLine, Vector3[] rendering, Color color)
        {
            for (int i = 0; i < rendering.Length; i+=2)
            {
                customLine.Draw(rendering, i, 2, color);
            }
        }

        static void DrawEdgeInternal(Vector3[] rendering, float w, Color color)
        {
            Gx.Device.DrawThickLines(rendering, w, color, 0, 1);
        }

        static void DrawFaceEdges(EdgesRanges edgesRanges, FacetsVertices facetsVertices, EdgesIndices edgesIndices, float width, Color color)
        {
            for (int i = 0; i < edgesRanges.Count; i++)
            {
                EdgeRange edgeRange = edgesRanges[i];
                for (int jj = 0, ii = edgeRange.Start; jj < edgeRange.Count; jj++)
                {
                    Gx.Device.DrawThickLine(facetsVertices[edgesIndices[ii++]], facetsVertices[edgesIndices[ii++]], width, color);
                }
            }
        }

#endregion
    }
}
