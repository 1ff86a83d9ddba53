/*
 * Draws scene overlays and a single design face with selection or highlight styling. World axis
 * arrows and a frame's axis arrows are built from cylinders and cones whose sizes are multiples of
 * GetPixelSize at the world origin. GetFaceSectionDisplayData decides whether a face is drawn
 * unsectioned or against its body's sections. DrawDesignFace first works out an outer and a back
 * colour from the selection style, overlay appearance, highlight scheme and any ColorAttribute. It
 * then draws the face's triangles and edges in one of three styled paths under a temporary
 * transform. Device state it changes (program, texture, depth state, render state, transform) is
 * put back afterwards.
 */
using System;

using DxWrapper;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

using Point = OblaLio.Geometry.Point3D;
using Matrix = OblaLio.Geometry.Matrix;
using Color = System.Drawing.Color;


namespace OblaLio.UserInterface
{
    #region GraphicsScene
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {

        #region Coordinate System

        /// <summary>
        /// A solid cylinder on the main depth buffer: depth tested and written, blended when the colour
        /// is translucent (as DrawSphere(center, radius, color)).
        /// </summary>
        public void DrawCylinder(Point start, Point end, double radius, Color color)
        {
            // The last argument turns blending on only for translucent colours. For example,
            // Color.FromArgb(128, 255, 0, 0) gives 128 < 255, so blending is on, while Color.Red
            // has A = 255, so it is off.
            DrawCylinder(start, end, radius, color, DepthBuffer.Main, true, true, color.A < 255);
        }

        /// <summary>
        /// A solid cone on the main depth buffer, as DrawCone(start, end, startRadius, endRadius, color, useDepthBuffer).
        /// </summary>
        public void DrawCone(Point start, Point end, double startRadius, double endRadius, Color color)
        {
            DrawCone(start, end, startRadius, endRadius, color, DepthBuffer.Main);
        }

        /// <summary>
        /// Draws red, green and blue arrows along world X, Y and Z from the origin. Each shaft has
        /// radius 1.5 and length 40, and each cone has base radius 3, length 15 and tapers to a
        /// point, all in units of the pixel scale. With a scale of 0.01 the shaft runs to 0.4 and
        /// the tip reaches 0.55 along each axis.
        /// </summary>
        private void DrawCoordinateAxes()
        {
            // The scale is read once, at the origin, so all three arrows share it.
            double size = GetPixelSize(Point.Origin);

            double cylinderWidth = size * 1.5;
            double coneWidth = size * 3.0;
            double axisLength = 40 * size;
            double coneLength = 15 * size;
            Point origin = Point.Origin;
            Point endX = origin + axisLength * Direction.DirX;
            Point endY = origin + axisLength * Direction.DirY;
            Point endZ = origin + axisLength * Direction.DirZ;
            // Red, green and blue are assigned to X, Y and Z in that order here and in the frame
            // arrows below.
            DrawCylinder(origin, endX, cylinderWidth, Color.Red);
            DrawCylinder(origin, endY, cylinderWidth, Color.Green);
            DrawCylinder(origin, endZ, cylinderWidth, Color.Blue);
            // Each cone starts where its shaft ends, has radius coneWidth at that end and radius 0
            // at the far end, so it forms the arrow head.
            DrawCone(endX, endX + coneLength * Direction.DirX, coneWidth, 0, Color.Red);
            DrawCone(endY, endY + coneLength * Direction.DirY, coneWidth, 0, Color.Green);
            DrawCone(endZ, endZ + coneLength * Direction.DirZ, coneWidth, 0, Color.Blue);
        }

        /// <summary>
        /// Draws arrows for the frame's three directions from frame.Origin, in the same colours as
        /// the world axes. The shafts are shorter and thicker (length 20, radius 3) and the cones
        /// are length 5 with base radius 5, in pixel-scale units.
        /// </summary>
        private void DrawMassPrincipalFrame(IFrame frame)
        {
            // The scale is taken at the world origin, not at frame.Origin, so these arrows use the
            // same scale as the world axes wherever the frame sits.
            double size = GetPixelSize(Point.Origin);

            double cylinderWidth = size * 3;
            double coneWidth = size * 5;
            double axisLength = 20 * size;
            double coneLength = 5 * size;
            Point origin = frame.Origin;
            // Endpoints scale with the frame's direction vectors, so a non-unit direction
            // stretches or shrinks its arrow.
            Point endX = origin + axisLength * frame.DirX;
            Point endY = origin + axisLength * frame.DirY;
            Point endZ = origin + axisLength * frame.DirZ;
            DrawCylinder(origin, endX, cylinderWidth, Color.Red);
            DrawCylinder(origin, endY, cylinderWidth, Color.Green);
            DrawCylinder(origin, endZ, cylinderWidth, Color.Blue);
            DrawCone(endX, endX + coneLength * frame.DirX, coneWidth, 0, Color.Red);
            DrawCone(endY, endY + coneLength * frame.DirY, coneWidth, 0, Color.Green);
            DrawCone(endZ, endZ + coneLength * frame.DirZ, coneWidth, 0, Color.Blue);
        }

        #endregion
        /// <summary>
        /// How a face is drawn against the scene's sections: Unsectioned when no section applies,
        /// Sectioned with the body's sections, NotSectioned when a section applies but does not
        /// cut its body, Error when the face or its body's section could not be found.
        /// </summary>
        protected internal enum FaceSectionDisplayStatus
        {
            Unsectioned,
            Sectioned,
            /// <summary>
            /// The base GetFaceSectionDisplayData never returns this value; only an override can.
            /// </summary>
            NotSectioned,
            Error
        }

        /// <summary>
        /// Fills the out parameters on every path before returning. It returns Unsectioned, with a
        /// null section face and an identity transform, while the undo manager is rolling or when
        /// isExplicit equals ActuallyShowBodyCrossSections. Otherwise it maps the face into section
        /// space and asks the host window for its body's sections. For example, isExplicit false
        /// with ActuallyShowBodyCrossSections false returns Unsectioned, while isExplicit true with
        /// it false goes on to the lookup.
        /// </summary>
        protected virtual GraphicsScene.FaceSectionDisplayStatus GetFaceSectionDisplayData<TFace>(bool isExplicit, TFace desFace, out TFace sectionFace, out IBodySection[] bodySection, out Matrix transFromSectionSpace, bool wantSectionPlane, out IPlane thisSectionPlane) where TFace : class, IDesignFace
        {
            // Cleared first so that a null section face leaves bodySection null and the method
            // returns Error.
            bodySection = null;
            if (wantSectionPlane)
            {
                // The host window is cast only when a plane is wanted. The cast throws if the host
                // window does not implement IHasSectionSiteReadOnly.
                thisSectionPlane = ((IHasSectionSiteReadOnly)this.HostWindow).SectionPlane;
            }
            else
            {
                thisSectionPlane = null;
            }
            if (UndoManagerBase.Instance.IsRolling || isExplicit == this.ActuallyShowBodyCrossSections)
            {
                sectionFace = default(TFace);
                transFromSectionSpace = Matrix.Identity;
                return GraphicsScene.FaceSectionDisplayStatus.Unsectioned;
            }
            sectionFace = this.GetFaceInSectionSpace<TFace>(desFace, out transFromSectionSpace);
            // A plain reference test; a face that cannot be mapped into section space skips the
            // lookup and ends as Error.
            if ((object)sectionFace != null)
            {
                IDesignBody parent = sectionFace.Parent;
                // The bool result is not used; only whether bodySection ends up null decides
                // between Sectioned and Error.
                HostWindow.TryGetBodySection(isExplicit, parent, out bodySection);
            }
            // A non-null but empty array still counts as Sectioned.
            return bodySection == null ? GraphicsScene.FaceSectionDisplayStatus.Error : GraphicsScene.FaceSectionDisplayStatus.Sectioned;
        }

        /// <summary>
        /// Passes wantSectionPlane as false, so the plane comes back null and is dropped. Because
        /// it calls the virtual overload, overrides still apply.
        /// </summary>
        protected GraphicsScene.FaceSectionDisplayStatus GetFaceSectionDisplayData<TFace>(bool isExplicit, TFace desFace, out TFace sectionFace, out IBodySection[] bodySection, out Matrix transFromSectionSpace) where TFace : class, IDesignFace
        {
            IPlane thisSectionPlane;
            return this.GetFaceSectionDisplayData<TFace>(isExplicit, desFace, out sectionFace, out bodySection, out transFromSectionSpace, false, out thisSectionPlane);
        }

        /// <summary>
        /// Resolves the face's colours, then draws it in one of three styles chosen by
        /// selectionStyle. The first style is a highlighted primary or secondary selection after a
        /// preselection change. The second is a highlight that is not a selection. The third is a
        /// plain primary, secondary or custom selection. Most paths draw the face once, switch to
        /// DepthState2, draw it again with a higher alpha and put back the previous state. With
        /// suppressFaceColorOverride true, overlay colour overrides marked as suppressible are
        /// ignored. Edges are drawn only when drawEdges is true.
        /// </summary>
        internal void DrawDesignFace(IDesignFace desFace, SelectionStyle selectionStyle, bool suppressFaceColorOverride=true, bool drawEdges=true)
        {

            // Graphics come from the master body's display. If none is found the method returns
            // before touching any device state.
            IDesignBody desBody = desFace.Parent;
            IDesignBody masterBody = desBody.GetMaster();
            BodyDisplay bodyDisplay;
            if (!GraphicsSceneContext.TryGetActualBodyDisplay((INominalBody)masterBody, out bodyDisplay))
            {
                return;
            }

            // Color.Empty marks a colour that has not been chosen yet. On the white theme
            // colorBack stays Empty unless a ColorAttribute sets it.
            Color colorOut = Color.Empty;
            Color colorBack = Color.Empty;
           

            IHasVisualOverride visualOverrides = HostWindow.VisualOverrides;
            // test to see if this face is the 'active'/secondary face
            bool isSecondaryFace = (HostWindow.NextSelectionType & SelectionType.SecondaryFace) == SelectionType.SecondaryFace;
            // test to see if the face is a the face being tweaked
            bool isFaceBeingTweaked = false;
            INominalFace nomFace = desFace as INominalFace;
            // wantModifySW is read later. When it is set, the highlight path uses a fixed alpha of
            // 0.2 instead of one derived from alphaScale2.
            if (HostWindow.IsFaceBeingTweaked(nomFace.GetMaster(), out bool wantModifySW))
            {
                isFaceBeingTweaked = true;
            }
            // Must come before any DrawFace or PerFaceInfo use below, since both read the body
            // display's graphics.
            bodyDisplay.EnsureGraphics();

            OverlayAppearance appearance = HostWindow.GetOverlayAppearance(desBody);

            // The overlay's fill style wins when it has one; otherwise the master body's fill
            // style is used.
            FillStyle tempFillStyle = appearance != null && appearance.FillStyle.HasValue ? appearance.FillStyle.Value : AppearanceHelper.GetFillStyle(masterBody, null);
            
            // The biased render state is set only for non-transparent fills. The reset at the end
            // of the method tests the same unchanged tempFillStyle, so set and reset always pair
            // up.
            if (tempFillStyle != FillStyle.Transparent)
            {
                DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
            }

            ColorHls faceColor;
            Color mainColor = Color.Empty;
            // Starts at the style's own alpha scale and is only ever multiplied down by the theme
            // and opacity rules below.
            float alphaScale2 = selectionStyle.AlphaScale;
            bool onWhiteTheme = HighlightColorScheme == HighlightColorScheme.HintColors;




            // An empty selection colour means the colour is derived from overrides, the theme or
            // the body. Otherwise the selection colour is used directly and its alpha is folded
            // into alphaScale2.
            if (selectionStyle.Color.IsEmpty)
            {
                Color overrideColor = Color.Empty;
                bool overridden = false;

                OverlayAppearance.ColorOverride ovColor;
                // Per-face colour overrides are looked up only off the white theme and only when
                // the overlay appearance carries overrides.
                if (!onWhiteTheme && (appearance != null && appearance.ColorOverrides != null) && appearance.ColorOverrides.TryGetColorOverride(desFace.ModelerFace, out ovColor))
                {
                    // With the default suppressFaceColorOverride of true, an override with
                    // CanSuppress set is skipped and the face falls back to body colours. An
                    // override that cannot be suppressed always applies.
                    if (!suppressFaceColorOverride || !ovColor.CanSuppress)
                    {
                        overridden = true;
                        overrideColor = ovColor.Color;
                    }
                }

                ColorHls highlightColors;

                if (overridden)
                {
                    highlightColors = overrideColor;
                }
                else
                {
                    // colorOut becomes the body colour as resolved through the overlay appearance,
                    // and later feeds the shading and the opacity test.
                    colorOut = appearance.ResolveColor(AppearanceHelper.GetColor(desBody, visualOverrides));
                    // This fill style is taken from the face's own body without the overlay,
                    // unlike tempFillStyle, which uses the master body and the overlay.
                    FillStyle tempFillStyle2 = AppearanceHelper.GetFillStyle(desBody, null);

                    if (onWhiteTheme)
                    {
                        // The white theme ignores body colour: a fixed primary or secondary
                        // highlight colour is used, chosen by whether the next selection type is a
                        // secondary face, and alpha is halved.
                        highlightColors = (isSecondaryFace ? faceSecondaryHighlightColor : facePrimaryHighlightColor);
                        alphaScale2 = 0.5f * alphaScale2;
                    }
                    else
                    {
                        // Under BodyColors the alpha scale drops to 0.7 and then by a further 0.3
                        // for a translucent colour or a transparent fill. For example, a start of
                        // 1.0 becomes 0.7, and for a transparent body 0.21.
                        if (HighlightColorScheme == HighlightColorScheme.BodyColors)
                        {
                            // This somewhat odd code is to try to comprehensively work out if the body is opaque or not - it can be transparent just by virtue of its folder.
                            alphaScale2 = 0.7f * alphaScale2;
                            if (appearance != null)
                            {
                                highlightColors = colorOut;
                            }
                            else
                            {
                                // Without an overlay appearance the highlight colour comes from
                                // GraphicsHelper for the nominal face rather than from the
                                // resolved body colour.
                                highlightColors = GraphicsHelper.GetFaceColor(nomFace, visualOverrides);

                            }
                            if (colorOut.A < 255 || (tempFillStyle2 == FillStyle.Transparent))
                            {
                                alphaScale2 = 0.3f * alphaScale2;
                            }
                        } else
                        {
                            highlightColors = colorOut;
                        }
                    }
                }

                colorBack = Color.Empty;
                faceColor = highlightColors;
                
            }
            else
            {
                faceColor = selectionStyle.Color;
                // For example, a selection colour with A = 128 and an alphaScale2 of 1.0 gives 128
                // / 255, about 0.502.
                alphaScale2 = alphaScale2 * selectionStyle.Color.A / 255f;
            }

            // On the white theme the chosen colour is used as is for colorOut; the light and dark
            // shading below is only for other themes.
            if (onWhiteTheme)
            {
                colorOut = faceColor;
            }
            else
            {
                
                // Near-grey colours keep their saturation and are given hue 120; any other colour
                // is pushed to full saturation. colorOut is taken between the two Light
                // assignments, so colorOut (light 0.85) and colorBack (light 0.2) differ only in
                // lightness. For pure red this gives a pale red outer colour and a dark red back
                // colour.
                if (faceColor.Saturation < 1.0E-4)
                {
                    faceColor.Hue = 120f;
                }
                else
                {
                    faceColor.Saturation = 1f;
                }
                faceColor.Light = 0.85f;
                colorOut = faceColor;
                faceColor.Light = 0.2f;
                
                colorBack = faceColor;
                
            }
            
            // The attribute table is reached through the presentation of the face's evaluation
            // context; a null table skips the attribute check.
            IAttributeTable attributeTable = ((IHasAttributeTable)Presentation.GetPresentation(((IEvaluation)desFace).Context)).AttributeTable;
            if (attributeTable != null)
            {
                // A non-empty ColorAttribute replaces the light and dark shades with ones built
                // from the attribute colour in the same way as above. The earlier colorOut is kept
                // in mainColor, and a non-empty mainColor later picks the separate attribute path
                // in the plain selection branch.
                ColorAttribute attribute = attributeTable.GetAttribute<ColorAttribute>((IEvaluation)desFace);
                if (attribute != null && attribute.Color != Color.Empty)
                {
                    mainColor = colorOut;
                    
                    faceColor = new ColorHls(attribute.Color);
                    if (faceColor.Saturation < 1.0E-4)
                    {
                        faceColor.Hue = 120f;
                    }
                    else
                    {
                        faceColor.Saturation = 1f;
                    }
                    faceColor.Light = 0.85f;
                    colorOut = faceColor;
                    faceColor.Light = 0.2f;
                    colorBack = faceColor;
                    // The alpha of the new outer colour is stored in the bodyAlpha field.
                    bodyAlpha = colorOut.A;
                }
            }
            // Stays null for an identity occurrence transform, so no transform is pushed in that
            // case.
            Matrix transformFromMaster = null;
            IDesignFace master;
            // An occurrence is drawn through its master's modeler face, with the occurrence's
            // transform from the master applied on top.
            IDesignFaceOcc designFaceOcc = desFace as IDesignFaceOcc;
            if (designFaceOcc != null)
            {
                master = designFaceOcc.Master;
                if (!((ITransformOcc)designFaceOcc).TransformFromMaster.IsIdentity)
                {
                    transformFromMaster = ((ITransformOcc)designFaceOcc).TransformFromMaster;
                }

            } else
            {
                master = desFace;
            }

            // modeler face
            IFace modelerFace = master.ModelerFace;
            // With no modeler face nothing is drawn, but the render state is still reset at the
            // end.
            if (modelerFace != null)
            {
                // Pending transform
                if (bodyDisplay.IsTransformPending)
                {
                    // A pending transform on the body display is combined with the occurrence
                    // transform as transformFromMaster * pendingTransform, or used alone when
                    // there is no occurrence transform.
                    transformFromMaster = transformFromMaster == null ? bodyDisplay.pendingTransform : (transformFromMaster * bodyDisplay.pendingTransform);
                }

                // Pushed only when there is a transform. The finally block pops under the same
                // condition and transformFromMaster is not reassigned inside the try, so the
                // transform stack stays balanced even if drawing throws.
                if (transformFromMaster != null)
                {
                    PushTransform();
                    AddTransform(transformFromMaster);
                }

                try
                {
                    //Draw Selection

                    ColorHls hlsBack;
                    // A custom highlight style with a non-empty highlightColor replaces colorOut,
                    // so every later use of colorOut in this call sees the custom colour.
                    if (selectionStyle.IsCustomHighlight && !highlightColor.IsEmpty)
                    {
                        hlsBack = highlightColor;
                        colorOut = highlightColor;
                    }
                    else
                    {
                        hlsBack = colorOut;
                    }


                    // Spot size 45 applies only to highlight styles when the face spotlight is on;
                    // every other case uses 0.
                    float spot = 0;
                    if (selectionStyle.IsHighlight && this.HostWindow.IsShowFaceSpotlightEnabled)
                    {
                        spot = 45;
                    }

                    // Selected face after a preselection change. Shader and texture are chosen by
                    // clip view, then by whether face highlight is off for a style not drawn by
                    // parent.
                    if (selectionStyle.IsHighlight && selectionStyle.IsPrimaryOrSecondary && IsPreselectionChanged)
                    {
                        // selected !!!
                        DxWrapper.Texture texture1;
                        DxWrapper.EffectHandle handle1;
                        if (HostWindow.IsClipViewSet && UserSettings.Default.ClipViewClipSelection)
                        {
                            DxWrapper.EffectHandle handle5 = graphicsDevice.ShaderHighLightSelectClipView;
                            DxWrapper.Texture texture2 = GraphicsDevice.HighLightSelectTexture;
                            texture1 = texture2;
                            handle1 = handle5;
                        }
                        else
                        {
                            if (!HostWindow.IsShowFaceHighlightEnabled && !selectionStyle.IsByParent)
                            {
                                DxWrapper.EffectHandle handle6 = graphicsDevice.ShaderSelect;
                                DxWrapper.Texture texture3 = GraphicsDevice.SelectTexture;
                                handle1 = handle6;
                                texture1 = texture3;
                            }
                            else
                            {
                                DxWrapper.EffectHandle handle7 = graphicsDevice.ShaderHighLightSelect;
                                DxWrapper.Texture texture4 = GraphicsDevice.HighLightSelectTexture;
                                texture1 = texture4;
                                handle1 = handle7;
                            }
                        }
                        Color primaryColor;
                        Color secondaryColor;
                        // Colours use the same test as the shader choice. The select shader gets
                        // colorOut and colorBack for primary or custom styles, or the fixed light
                        // and dark secondary pair otherwise. The highlight-select cases that
                        // follow switch roles for a secondary face.
                        if (!HostWindow.IsShowFaceHighlightEnabled && !selectionStyle.IsByParent)
                        {
                            if (selectionStyle.IsPrimary || selectionStyle.IsCustom)
                            {
                                primaryColor = onWhiteTheme ? facePrimarySelectColor : colorOut;
                                secondaryColor = colorBack;
                            }
                            else
                            {
                                secondaryColor = secondarySelectionColorDark;
                                primaryColor = secondarySelectionColorLight;
                            }
                        }
                        else if (selectionStyle.IsPrimaryAndSecondary)
                        {
                            if (isSecondaryFace)
                            {
                                primaryColor = secondarySelectionColor;
                                secondaryColor = colorBack;
                            }
                            else
                            {
                                primaryColor = colorOut;
                                secondaryColor = secondarySelectionColor;
                            }

                        }
                        else if (selectionStyle.IsPrimary)
                        {
                            if (isSecondaryFace)
                            {                                        
                                primaryColor = colorOut;
                                secondaryColor = secondarySelectionColorLight;
                            }
                            else
                            {
                                primaryColor = onWhiteTheme ? facePrimaryHighlightSelected : colorOut;
                                secondaryColor = colorBack;
                            }
                        }
                        else if (isSecondaryFace)
                        {
                            primaryColor = onWhiteTheme ? faceSecondaryHighlightSelected : secondarySelectionColor;
                            secondaryColor = secondarySelectionColorDark;
                        }
                        else if (selectionStyle.IsHighlight)
                        {
                            primaryColor = onWhiteTheme ? facePrimaryHighlightColor : secondarySelectionColor;
                            secondaryColor = colorOut;
                        }
                        else
                        {
                            primaryColor = secondarySelectionColor;
                            secondaryColor = colorOut;
                        }
                        // The face is filled only when face highlight is on or the style is not
                        // drawn by parent. handle1 and texture1 then hold the values returned by
                        // SetHighLightShader and SetTexture, and these are set back after the
                        // second pass under the same condition.
                        if (HostWindow.IsShowFaceHighlightEnabled || !selectionStyle.IsByParent)
                        {
                            handle1 = SetHighLightShader(handle1, primaryColor, secondaryColor);
                            texture1 = DxWrapper.Gx.Device.SetTexture(0, texture1);
                            // The first pass uses alpha 0.6, and the second pass after the
                            // depth-state change uses 0.8.
                            frontColor.W = 0.6f;
                            backColor.W = 0.6f;

                            DxWrapper.Gx.Device.SetSpotSize(spot);
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();
                        }

                        EdgesRanges edgesRange = null;
                        FacetsVertices facetVertices = null;
                        EdgesIndices edgesIndices = null;

                        // Edge data is fetched once, only when drawEdges is set and the face has
                        // per-face info, and is reused for the second edge pass after the depth
                        // change.
                        if (drawEdges && bodyDisplay.PerFaceInfo.TryGetValue(modelerFace, out IFaceInfo faceInfo))
                        {
                            facetVertices = faceInfo.GetFacetsVertices();
                            edgesIndices = faceInfo.GetEdgesIndices();
                            edgesRange = faceInfo.GetEdgesRanges();                                        

                            DxWrapper.Gx.Device.BeginThickLine(false, false, false);    

                            // Edges for a secondary face use a fixed blue; other faces use
                            // colorBack. This first pass uses alpha 100 and the pass after the
                            // depth change uses 255.
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -2, isSecondaryFace ? Color.FromArgb(100, 0, 148, 255) : Color.FromArgb(100, colorBack));
                            
                            DxWrapper.Gx.Device.EndThickLine();
                        }

                        // SetDepthState returns the previous state, which is put back once the
                        // second face and edge passes are done.
                        int changedDepth2 = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

                        if (HostWindow.IsShowFaceHighlightEnabled || (!selectionStyle.IsByParent))
                        {
                            frontColor.W = 0.8f;
                            backColor.W = 0.8f;
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();

                            DxWrapper.Gx.Device.SetTexture(0, texture1);
                            DxWrapper.Gx.Device.SetProgram(handle1);
                        }
                        
                        // start selected edges
                        if (edgesRange != null)
                        {
                            DxWrapper.Gx.Device.BeginThickLine(false, false, false);
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -2, isSecondaryFace ? Color.FromArgb(255, 0, 148, 255) : Color.FromArgb(255, colorBack));
                            DxWrapper.Gx.Device.EndThickLine();
                        }
                        // end selected edges

                        DxWrapper.Gx.Device.SetDepthState (changedDepth2);
                    }
                    else if (selectionStyle.IsHighlightOrCustomHighlight && (!selectionStyle.IsPrimaryOrSecondary))
                    {
                        // Highlighted face
                        DxWrapper.Texture texture1;
                        DxWrapper.EffectHandle handle1;

                        // isSpot decides whether the face itself is filled; without it only edges
                        // and the tweak marker are drawn. The spotlight setting forces it on for
                        // highlight styles.
                        bool isSpot = HostWindow.IsShowFaceHighlightEnabled || selectionStyle.IsCustom || selectionStyle.IsCustomHighlight;
                        if (HostWindow.IsShowFaceSpotlightEnabled && selectionStyle.IsHighlight)
                            isSpot = true;
                        // Custom styles always use their own Technique. Otherwise a clip view
                        // picks the clip-view highlight shader, and face highlight on or off picks
                        // the plain highlight shader or the spot shader.
                        if (HostWindow.IsClipViewSet &&
                            OblaLio.UserSettings.Default.ClipViewClipSelection)
                        {
                            if (selectionStyle.IsCustom)
                            {
                                handle1 = selectionStyle.Technique;
                            }
                            else
                                handle1 = graphicsDevice.ShaderHighLightClipView;
                            texture1 = GraphicsDevice.HighLightTexture;
                        }
                        else
                        {
                            if (selectionStyle.IsCustom)
                            {
                                handle1 = selectionStyle.Technique;
                            }
                            else if (HostWindow.IsShowFaceHighlightEnabled)
                            {
                                handle1 = graphicsDevice.ShaderHighLight;
                            }
                            else
                            {
                                handle1 = graphicsDevice.ShaderHighLightSpot;
                            }
                            texture1 = GraphicsDevice.HighLightTexture;
                        }

                        Color primaryColor;
                        Color secondaryColor;

                        // Colour pairs: both primary and secondary give colorOut over the
                        // secondary selection colour, and a secondary face gets the light and dark
                        // secondary pair. Any other face gets colorOut over colorBack.
                        if (selectionStyle.IsPrimaryAndSecondary)
                        {
                            primaryColor = colorOut;
                            secondaryColor = secondarySelectionColor;
                        }
                        else if (isSecondaryFace)
                        {
                            primaryColor = onWhiteTheme ? faceSecondaryHighlightColor : secondarySelectionColorLight;
                            secondaryColor = secondarySelectionColorDark;
                        }
                        else
                        {
                            primaryColor = colorOut;
                            secondaryColor = colorBack;
                        }
                        handle1 = SetHighLightShader(handle1, primaryColor, secondaryColor);
                        texture1 = DxWrapper.Gx.Device.SetTexture(0, texture1);
                        // First-pass alpha is 0.03 for custom styles and 0.2 while a face is being
                        // modified. Otherwise it is alphaScale2 * 0.6, so a body-colour
                        // transparent face with an alphaScale2 of 0.21 gets about 0.126.
                        if (selectionStyle.IsCustom)
                        {

                            backColor.W = 0.03f;
                            frontColor.W = 0.03f;
                        }
                        else
                        {
                            if (wantModifySW)
                            {
                                backColor.W = 0.2f;
                                frontColor.W = 0.2f;
                            }
                            else
                            {
                                backColor.W = alphaScale2 * 0.6f;
                                frontColor.W = alphaScale2 * 0.6f;
                            }
                        }
                        if (isSpot)
                        {
                            DxWrapper.Gx.Device.SetSpotSize(spot);
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();
                        }

                        EdgesRanges edgesRange = null;
                        FacetsVertices facetVertices = null;
                        EdgesIndices edgesIndices = null;

                        if (drawEdges && bodyDisplay.PerFaceInfo.TryGetValue(modelerFace, out IFaceInfo faceInfo))
                        {
                            facetVertices = faceInfo.GetFacetsVertices();
                            edgesIndices = faceInfo.GetEdgesIndices();
                            edgesRange = faceInfo.GetEdgesRanges();

                            DxWrapper.Gx.Device.BeginThickLine(false, false, false);
                            // Each edge set is drawn twice with different width arguments: first
                            // in colorOut at alpha 100, then in colorBack or blue at a higher
                            // alpha.
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -4, Color.FromArgb(100, colorOut));
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -2, isSecondaryFace ? Color.FromArgb(150, 0, 148, 255) : Color.FromArgb(100, colorBack));
                            DxWrapper.Gx.Device.EndThickLine();
                        }

                        int changedDepth = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

                        // The second-pass alpha rule drops the custom case, so a custom style here
                        // uses alphaScale2 * 0.8 unless the face is being modified.
                        if (wantModifySW)
                        {
                            backColor.W = 0.2f;
                            frontColor.W = 0.2f;
                        }
                        else
                        {
                            backColor.W = alphaScale2 * 0.8f;
                            frontColor.W = alphaScale2 * 0.8f;
                        }

                        if (isSpot)
                        {
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();
                        }
                        if (edgesRange != null)
                        {
                            // The previous render state returned here is put back right after the
                            // edges are drawn.
                            int renderState = DxWrapper.Gx.Device.SetRenderState (DxWrapper.Device.RenderStateBiasN4096Slope0Cullnone);

                            DxWrapper.Gx.Device.BeginThickLine(false, false, false);
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -4, Color.FromArgb(100, colorOut));
                            DrawFaceEdges(edgesRange, facetVertices, edgesIndices, -2, isSecondaryFace ? Color.FromArgb(255, 0, 148, 255) : Color.FromArgb(255, colorBack));

                            DxWrapper.Gx.Device.EndThickLine();
                            DxWrapper.Gx.Device.SetRenderState(renderState);
                        }

                        // Marks the current hit point of a tweaked face with a small textured
                        // quad. The depth state set here is not restored on its own; the restore
                        // of changedDepth at the end of the branch covers it.
                        if (isFaceBeingTweaked)
                        {
                            DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

                            Point center = HostWindow.CurrentHit.ApproximatePoint;
                            int pointColor = Color.FromArgb(120, colorBack).ToArgb();
                            DxWrapper.Vector2 size = new DxWrapper.Vector2(4.5f, 4.5f);



                            DxWrapper.GraphicsBufferPositionColoredIndexed vertices = DxWrapper.Gx.Device.DynamicPositionColoredIndexed;
                            // The dynamic buffer is locked for six vertices and unlocked before it
                            // is bound and drawn.
                            DxWrapper.Gx.Device.DynamicSmall.Lock(6, vertices);
                            // All six vertices share one position and colour and differ only in
                            // the index. Indices 0, 1, 2 and 2, 3, 0 form the two triangles of one
                            // quad, drawn with ShaderQuadColored at quad size 4.5 and textured
                            // with Circle16.
                            vertices[0] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 0);
                            vertices[1] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 1);
                            vertices[2] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 2);
                            vertices[3] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 2);
                            vertices[4] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 3);
                            vertices[5] = new DxWrapper.CustomVertex.PositionColoredIndexed(center.X, center.Y, center.Z, pointColor, 0);
                            DxWrapper.Gx.Device.DynamicSmall.Unlock();

                            DxWrapper.EffectHandle prevHandle = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderQuadColored);
                            DxWrapper.Gx.Device.SetQuadSize(size);
                            DxWrapper.Texture prevTexture = DxWrapper.Gx.Device.SetTexture(0, OblaLio.UserInterface.GraphicsSceneContext.Circle16);

                            DxWrapper.Gx.Device.BeginProgram();
                            DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.PositionColoredIndexed.StrideSize);
                            DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.TriangleList, 0, 6);
                            DxWrapper.Gx.Device.EndProgram();

                            // The texture and program that were active before the marker are put
                            // back, so the highlight restore that follows sees the state it
                            // expects.
                            DxWrapper.Gx.Device.SetTexture(0, prevTexture);
                            DxWrapper.Gx.Device.SetProgram(prevHandle);
                        }

                        // Puts back the texture and program that were in use before
                        // SetHighLightShader and SetTexture at the start of this branch.
                        DxWrapper.Gx.Device.SetTexture(0, texture1);
                        DxWrapper.Gx.Device.SetProgram(handle1);

                        DxWrapper.Gx.Device.SetDepthState(changedDepth);
                    }
                    else if (selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    {
                        DxWrapper.EffectHandle handle1;
                        DxWrapper.Texture texture1;
                        // A non-empty mainColor means a ColorAttribute set the colours. The face
                        // is shaded with mainColor over red, spot size 0, front and back alphas of
                        // 0.1 and 0.3, then 0.5 and 0.3 after DepthState2.
                        if (mainColor != System.Drawing.Color.Empty)
                        {
                            hlsBack = mainColor;
                            hlsBack.Light = 0.325f;
                            hlsBack.Saturation = 0.875f;
                            handle1 = SetHighLightShader(graphicsDevice.ShaderHighLight, mainColor, Color.Red);
                            texture1 = DxWrapper.Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);

                            DxWrapper.Gx.Device.SetSpotSize(0);
                            backColor.W = 0.3f;
                            frontColor.W = 0.1f;
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();

                            // Edges use the edge shader: first with occludedEdgeAlpha and
                            // colorBack, then with full alpha after the depth change.
                            if (drawEdges)
                            {
                                DxWrapper.EffectHandle prog = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
                                DxWrapper.Gx.Device.SetLineColor(ColorValue.FromColor(occludedEdgeAlpha, colorBack));
                                DxWrapper.Gx.Device.BeginProgram();
                                bodyDisplay.DrawFaceEdges(master);
                                DxWrapper.Gx.Device.EndProgram();
                                DxWrapper.Gx.Device.SetProgram(prog);
                            }

                            int depth = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                            backColor.W = 0.3f;
                            frontColor.W = 0.5f;
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();
                            DxWrapper.Gx.Device.SetTexture(0, texture1);

                            if (drawEdges)
                            {
                                DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderEdge);
                                DxWrapper.Gx.Device.SetLineColor(ColorValue.FromColor(255, colorBack));
                                DxWrapper.Gx.Device.BeginProgram();
                                bodyDisplay.DrawFaceEdges(master);
                                DxWrapper.Gx.Device.EndProgram();
                            }

                            // handle1 is the value returned by SetHighLightShader, so this puts
                            // back the earlier program along with the earlier depth state.
                            DxWrapper.Gx.Device.SetProgram(handle1);
                            DxWrapper.Gx.Device.SetDepthState(depth);
                        }
                        else
                        {
                            DxWrapper.EffectHandle handle4;
                            DxWrapper.EffectHandle handle5;
                            DxWrapper.Texture texture2;
                            // Custom styles choose face and edge shaders by active clipping first,
                            // then by clip view; plain selections choose only by clip view. The
                            // texture follows the style.
                            if (selectionStyle.IsCustom)
                            {   
                                if (isClipping)
                                {
                                    handle4 = DxWrapper.Device.ShaderCustomClip;
                                    handle5 = DxWrapper.Device.ShaderEdgeClip;
                                }
                                else if ((HostWindow.IsClipViewSet) && OblaLio.UserSettings.Default.ClipViewClipSelection)
                                {
                                    handle4 = DxWrapper.Device.ShaderCustomClipView;
                                    handle5 = DxWrapper.Device.ShaderEdgeClipView;
                                }
                                else
                                {
                                    handle4 = DxWrapper.Device.ShaderCustom;
                                    handle5 = DxWrapper.Device.ShaderEdge;
                                }
                                texture2 = GraphicsDevice.CustomTexture;
                            }
                            else
                            {
                                if ((HostWindow.IsClipViewSet) && OblaLio.UserSettings.Default.ClipViewClipSelection)
                                {
                                    handle4 = graphicsDevice.ShaderSelectClipView;
                                    handle5 = DxWrapper.Device.ShaderEdgeClipView;
                                }
                                else
                                {
                                    handle4 = graphicsDevice.ShaderSelect;
                                    handle5 = DxWrapper.Device.ShaderEdge;
                                }
                                texture2 = GraphicsDevice.SelectTexture;
                            }

                            Color primaryColor;
                            Color secondaryColor;
                            // A style that is both primary or custom and secondary uses the fixed
                            // primary-secondary pair. Other primary or custom styles use colorOut
                            // or the white-theme select colour over colorBack. Pure secondary
                            // styles use the secondary pair.
                            if (selectionStyle.IsPrimaryOrCustom)
                            {
                                if (selectionStyle.IsSecondary)
                                {
                                    primaryColor = facePrimarySecondarySelectColor;
                                    secondaryColor = facePrimarySelectColor;
                                }
                                else
                                {
                                    primaryColor = onWhiteTheme ? facePrimarySelectColor : colorOut;
                                    secondaryColor = colorBack;
                                }
                            }
                            else
                            {
                                primaryColor = onWhiteTheme ? faceSecondarySelectColor : secondarySelectionColorLight;
                                secondaryColor = secondarySelectionColorDark;
                            }
                            handle4 = SetHighLightShader(handle4, primaryColor, secondaryColor);
                            texture2 = DxWrapper.Gx.Device.SetTexture(0, texture2);
                            DxWrapper.Gx.Device.SetSpotSize(0);
                            int lineColor;
                            // Custom styles use a faint 0.03 alpha and a line alpha of 4. Other
                            // selections use 0.4 and occludedEdgeAlpha for the edges drawn before
                            // the depth change.
                            if (selectionStyle.IsCustom)
                            {
                                backColor.W = 0.03f;
                                frontColor.W = 0.03f;
                                lineColor = 4 /* custom face highlight*/;
                            }
                            else
                            {
                                backColor.W = 0.4f;
                                frontColor.W = 0.4f;
                                lineColor = occludedEdgeAlpha;
                            }
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);

                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();

                            if (drawEdges)
                            {
                                DxWrapper.EffectHandle prog = DxWrapper.Gx.Device.SetProgram(handle5);
                                DxWrapper.Gx.Device.SetLineColor(ColorValue.FromColor(lineColor, colorBack));
                                DxWrapper.Gx.Device.BeginProgram();
                                bodyDisplay.DrawFaceEdges(master);
                                DxWrapper.Gx.Device.EndProgram();
                                DxWrapper.Gx.Device.SetProgram(prog);
                            }

                            // The second pass under DepthState2 uses alpha 0.6 for the face and
                            // full alpha for the edges.
                            int depth = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                            frontColor.W = 0.6f;
                            backColor.W = 0.6f;
                            DxWrapper.Gx.Device.SetHighlightParams(frontColor, backColor);
                            DxWrapper.Gx.Device.BeginProgram();
                            bodyDisplay.DrawFace(modelerFace);
                            DxWrapper.Gx.Device.EndProgram();
                            DxWrapper.Gx.Device.SetTexture(0, texture2);

                            if (drawEdges)
                            {
                                DxWrapper.Gx.Device.SetProgram(handle5);
                                DxWrapper.Gx.Device.SetLineColor(ColorValue.FromColor(255, colorBack));
                                DxWrapper.Gx.Device.BeginProgram();
                                bodyDisplay.DrawFaceEdges(master);
                                DxWrapper.Gx.Device.EndProgram();
                            }

                            // Puts back the program that was active before SetHighLightShader,
                            // then the earlier depth state.
                            DxWrapper.Gx.Device.SetProgram(handle4);
                            DxWrapper.Gx.Device.SetDepthState(depth);
                        }

                    }
                }
                finally
                {
                    // Pops only if a transform was pushed, matching the push above.
                    if (transformFromMaster != null)
                    {
                        PopTransform();
                    }
                }
            }
            
            // Resets the render state changed at the start under the same fill-style test.
            if (tempFillStyle != FillStyle.Transparent)
            {
                DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias0Slope0Cullnone);
            }
        }
    }
    #endregion


}
