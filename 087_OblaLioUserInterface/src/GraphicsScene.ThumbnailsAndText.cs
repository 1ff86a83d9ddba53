/*
 * Captures the scene into bitmaps, resolves selection feedback colours, finds where datums cross
 * the section plane and draws text, notes and custom renderer passes. CreateThumbNail renders once
 * offscreen. CreateSnapshot renders the view in one or more tiles, composes them into one bitmap
 * and can add a watermark. Both follow the same order: save the view, camera and transform fields,
 * switch to offscreen drawing, render, copy the GPU surface into system memory and read it through
 * a lock, then restore every saved field in a finally block. Overlay handlers sit in a static set
 * shared by all scenes and are drawn over finished captures in Z order. Text drawing always
 * brackets ScanLine.BeginText/EndText inside a TextDrawingSettings scope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Rasterizer;

using Format = DxWrapper.Format;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Returns the curves where a datum meets the host window's section plane, in world
        /// coordinates. Transient geometry is handed to its draw-method extension. Other datums go
        /// through their display: first SectionPlaneIntersection is tried, then, for line displays
        /// only, the whole line counts if it lies in the plane. Any other outcome, including a
        /// datum without a display, gives the shared empty collection rather than null.
        /// </summary>
        public ICollection<ITrimmedCurve> GetDatumSection(IDatumBase datum)
        {
            TransientGeometryBase transient = datum as TransientGeometryBase;
            if (transient != null)
                return ((TransientGeometryDrawMethodsBase)DrawMethods.Manager.GetExtension(transient)).GetCrossSectionCurves(datum, HostWindow.SectionPlane);

            // A null display means there is nothing to intersect, so the shared empty collection
            // is returned.
            DatumDisplay datumDisplay = DemandDatumDisplay(datum);
            if (datumDisplay == null)
                return EmptyCollection<ITrimmedCurve>.Default;

            IPlane plane;
            // trans stays Identity for datums that are not transform occurrences, so both result
            // paths below can pass it to TrimmedCurve.Create the same way.
            Matrix trans = Matrix.Identity;
            // For a transform occurrence the datum's own geometry lives in master space. The
            // section plane is moved into that space with the inverse transform so the containment
            // test compares like with like. Results are then mapped back with trans.
            ITransformOcc occ = datum as ITransformOcc;
            if (occ != null)
            {
                trans = occ.TransformFromMaster;
                plane = HostWindow.SectionPlane.CreateTransformedCopy(trans.Inverse);
            }
            else
            {
                plane = HostWindow.SectionPlane;
            }

            // The display receives trans itself, and any curve it returns is still passed through
            // TrimmedCurve.Create with trans before being returned.
            ITrimmedCurve result = datumDisplay.SectionPlaneIntersection(this, trans);
            if (result != null)
                return ArrayHelper.Array(TrimmedCurve.Create(result, trans));

            // This fallback applies only to line displays: a line lying entirely in the plane is
            // its own section. A line that merely crosses the plane yields nothing here.
            DatumLineDisplay line = datumDisplay as DatumLineDisplay;
            if (line != null)
            {
                ITrimmedCurve curve = line.TrimmedCurve;
                if (plane.ContainsCurve(curve))
                    return ArrayHelper.Array(TrimmedCurve.Create(curve, trans));
            }

            return EmptyCollection<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// The body's colour is first resolved against the host window's visual overrides and then
        /// turned into selection feedback by GetColor. The ref color is only written, never read.
        /// </summary>
        public void GetBodyColor(IHasColor body, SelectionStyle selectionStyle, ref Color color)
        {
            Color c = AppearanceHelper.GetColor(body, ((IHasVisualOverrideProvider)HostWindow).VisualOverrides);
            GetColor(c, selectionStyle, ref color);
        }

        /// <summary>
        /// Same as the public overload, except the overlay appearance gets to adjust the
        /// override-resolved colour before selection feedback is applied.
        /// </summary>
        void GetBodyColor(IDesignBody designBody, OverlayAppearance overlayAppear, SelectionStyle selectionStyle, ref Color color)
        {
            Color c = overlayAppear.ResolveColor(AppearanceHelper.GetColor((IHasColor)designBody, ((IHasVisualOverrideProvider)HostWindow).VisualOverrides));
            GetColor(c, selectionStyle, ref color);
        }

        /// <summary>
        /// Turns a base colour into selection feedback, working in HLS. The checks run in a fixed
        /// order: highlight, primary, secondary, custom highlight. A style that matches several
        /// takes the first branch. Every feedback colour uses alpha 100 out of 255. When no flag
        /// matches, the input colour is ignored and selectionStyle.Color is used unchanged.
        /// </summary>
        void GetColor(Color inColor, SelectionStyle selectionStyle, ref Color outColor)
        {
            ColorHls colorHls = (ColorHls)inColor;
            // Colours with saturation below 0.0001 get hue 120 and keep their saturation. Every
            // other colour is pushed to full saturation. The hue and saturation chosen here
            // survive into the primary, highlight and custom-highlight results.
            if (colorHls.Saturation < 0.0001)
                colorHls.Hue = 120;
            else
                colorHls.Saturation = 1;

            if (selectionStyle.IsHighlight)
            {
                // A hover highlight shows the secondary colour when the next selection would be
                // secondary. For example, with the Secondary flag set in NextSelectionType, any
                // body gets secondarySelectionColor at alpha 100 whatever its own colour.
                if ((HostWindow.NextSelectionType & SelectionType.Secondary) != 0)
                    outColor = Color.FromArgb(100, secondarySelectionColor);
                else
                {
                    colorHls.Light = 0.5f;
                    outColor = Color.FromArgb(100, (Color)colorHls);
                }
            }
            else if (selectionStyle.IsPrimary)
            {
                // A primary selection keeps the body's adjusted hue and saturation at lightness
                // 0.5, the same as a non-secondary highlight.
                colorHls.Light = 0.5f;
                outColor = Color.FromArgb(100, (Color)colorHls);
            }
            else if (selectionStyle.IsSecondary)
            {
                outColor = Color.FromArgb(100, secondarySelectionColor);
            }
            else if (selectionStyle.IsCustomHighlight)
            {
                // A custom highlight follows the highlight rule, but in the non-secondary case it
                // also lowers saturation to 0.75, so it is told apart from a plain highlight of
                // the same body.
                if ((HostWindow.NextSelectionType & SelectionType.Secondary) != 0)
                {
                    outColor = Color.FromArgb(100, secondarySelectionColor);
                }
                else
                {
                    colorHls.Light = 0.5f;
                    colorHls.Saturation = 0.75f;
                    outColor = Color.FromArgb(100, (Color)colorHls);
                }
            }
            else
                outColor = selectionStyle.Color;
        }

        /// <summary>
        /// Draws the custom renderer's main pass. Renderers that are IRenderAnalysisTool are
        /// skipped here. Other renderers draw only when UI guides are shown, unless the renderer is
        /// an IAnalysisTool, which always draws. Cut planes are set up around the call only when
        /// the host window reports some, and the depth state is switched to DepthState0 for the
        /// call and then put back.
        /// </summary>
        void DrawCustomRenderer(bool showUiGuide)
        {
            if (customRenderer == null || customRenderer is IRenderAnalysisTool)
                return;

            if (showUiGuide || customRenderer is IAnalysisTool)
            {
                CutPlaneFlags? flags = null;

                IList<ClipDatumPlane> cutPlanes;
                // Sectioned cut planes are requested only while the section view is on and the
                // full body is not being shown.
                bool hasCutPlanes = HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out cutPlanes);
                if (hasCutPlanes)
                {
                    flags = SetCutPlaneFlags();
                    SetCutPlanes(SceneBox, cutPlanes, false);
                }
                // SetDepthState returns the state it replaces. That value is kept so the device's
                // depth state is the same after the renderer as before it.
                int defaultDepth = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                customRenderer.Render(this, PixelSize, false);
                DxWrapper.Gx.Device.SetDepthState(defaultDepth);

                if (hasCutPlanes)
                {
                    // flags has a value here because it was assigned in the matching hasCutPlanes
                    // branch above. The flags are restored before the planes are removed, the
                    // reverse of the setup order.
                    ResetCutPlaneFlags(flags.Value);
                    ResetCutPlane();
                }
            }
        }

        /// <summary>
        /// Runs the after-selection renderer under the same rules as DrawCustomRenderer: UI guides
        /// or an analysis tool, cut planes, and a temporary depth state. Unlike DrawCustomRenderer,
        /// it has no IRenderAnalysisTool exclusion. Afterwards it draws the subdivision
        /// proportional distances whenever the host window has them and the user setting is on,
        /// whether or not a renderer exists.
        /// </summary>
        void DrawAfterSelection(bool showUiGuide)
        {
            if (customRendererAfterSelection != null)
            {
                if( showUiGuide || customRendererAfterSelection is IAnalysisTool )
                {
                    CutPlaneFlags? flags = null;

                    IList<ClipDatumPlane> cutPlanes;
                    bool hasCutPlanes = HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out cutPlanes);
                    if (hasCutPlanes)
                    {
                        flags = SetCutPlaneFlags();
                        SetCutPlanes(SceneBox, cutPlanes, false);
                    }
                    int defaultDepth = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                    customRendererAfterSelection.RenderAfterSelection(this, PixelSize, false);
                    DxWrapper.Gx.Device.SetDepthState(defaultDepth);

                    if (hasCutPlanes)
                    {
                        ResetCutPlaneFlags(flags.Value);
                        ResetCutPlane();
                    }
                }
            }
            if(hostWindow.SubDivProportionalDistancesInfo!= null && UserSettings.Default.ShowProportionalRadius)
            {
                DrawSubDivProportionalDistances(hostWindow.SubDivProportionalDistancesInfo);
            }
        }

        /// <summary>
        /// Renders a single offscreen frame of the requested size and returns it as a bitmap that
        /// owns its pixels, or null. Null comes back when a paint is already running, when the
        /// device is shut, or when an exception occurs. Unless opts.KeepScale is set, the
        /// projection is first replaced by a zoom-extents version of proj. No tiling is done, so
        /// the whole image comes from one render at size.
        /// </summary>
        public Image CreateThumbNail(Size size, Matrix proj, ref CreateThumbNailOptions opts)
        {
            Bitmap result = null;

            // Re-entrancy guard: while any scene is painting, the thumbnail is not drawn and null
            // is returned.
            if (!GraphicsSceneContext.Painting)
            {
                using (GraphicsSceneContext.BeginPaintInternal())
                {
                    if (!graphicsDevice.IsShut)
                    {
                        // Everything changed below is saved here: gradient, grid, background
                        // alpha, graphics box, render matrices, and the view and canvas fields
                        // that NormalizeViewSize overwrites. The finally block writes all of it
                        // back.
                        bool savedClearGradient = clearGradient;
                        bool savedShowExtraGrid = showExtraGrid;
                        int savedBackgroundAlpha = backgroundAlpha;
                        Box savedGraphicsBox = graphicsBox;
                        // savedProjection stays null when proj already is the current projection.
                        // The finally block uses this to decide between re-running camera setup
                        // and restoring the old projection.
                        Matrix savedProjection = null;
                        var savedRenderMatrices = SaveRenderMatrices();
                        var savedViewRect = viewRect;
                        var savedNormalizedWidth = normalizedWidth;
                        var savedNormalizedHeight = normalizedHeight;
                        var savedCanvasWidth = canvasWidth;
                        var savedCanvasHeight = canvasHeight;
                        var savedCanvasOffsetX = canvasOffsetX;
                        var savedCanvasOffsetY = canvasOffsetY;
                        var savedNormalizeViewSizeDone = normalizeViewSizeDone;
                        
                        // The Thumbnail flag marks this paint for the drawing code and is cleared
                        // in the finally block.
                        paintNature |= PaintNature.Thumbnail;
                        try
                        {
                            clearGradient = false;
                            showExtraGrid = false;

                            // Sizing the view to the thumbnail overwrites viewRect and the
                            // normalized and canvas fields. The scene box and matrices are then
                            // rebuilt for that size before the projection is chosen.
                            NormalizeViewSize(size.Width, size.Height);
                            EnsureSceneBoxAndMatrices();

                            if (!opts.KeepScale)
                                proj = GetZoomExtentsProjection(proj, false, true);

                            if (proj == projection)
                                SetupCameraInternal(Vector.Zero);
                            else
                            {
                                savedProjection = projection;
                                SetProjectionInternal(proj, false, false, false, true);
                            }

                            // Opaque thumbnails use 32bpp RGB. A transparent background switches
                            // to premultiplied ARGB and sets background alpha to 0, so the cleared
                            // background reads back as transparent.
                            PixelFormat format = PixelFormat.Format32bppRgb;
                            if (opts.TransparentBack)
                            {
                                backgroundAlpha = 0;
                                format = PixelFormat.Format32bppPArgb;
                            }

                            this.drawPhysicsMarkersInternal = opts.ShowPhysicsMarkers;
                            this.drawSketchConstraintTipsInternal = opts.ShowSketchConstraintsMarkers;

                            // Resources are dropped after switching to offscreen drawing and
                            // dropped again in the finally block, so none created for the
                            // thumbnail size outlive this call.
                            drawOffScreen = true;
                            DeleteGxResources();

                            // The scene is painted at the thumbnail size. The selection,
                            // tool-graphics and datum options come from opts, and the remaining
                            // flags are fixed to false.
                            PaintSceneInternal(size.Width, size.Height,
                                               opts.DrawSelection,false,
                                               opts.ShowToolGraphics,
                                               opts.ShowDatums,
                                               false,
                                               false
                                               );

                            if (deviceSurface != null)
                            {
                                // Render targets are not read by the CPU directly. The colour
                                // buffer is copied into a render-target texture of the same size,
                                // then pulled into an offscreen plain surface that can be locked
                                // for reading.
                                using (Texture offscreenTexture = DxWrapper.Gx.Device.CreateTexture(size.Width, size.Height, 1, Usage.RenderTarget, DxWrapper.Gx.Device.ColorFormat))
                                {
                                    using (Surface offscreenSurface = offscreenTexture.GetSurfaceLevel(0))
                                    {
                                        if (offscreenSurface != null)
                                        {
                                            Rectangle rect = new Rectangle(0, 0, size.Width, size.Height);
                                            DxWrapper.Gx.Device.CopyColorBuffer(deviceSurface, offscreenSurface, rect);

                                            using (Surface offscreenPlainSurface = DxWrapper.Gx.Device.CreateOffscreenPlainSurface(size.Width, size.Height, DxWrapper.Gx.Device.ColorFormat))
                                            {
                                                if (offscreenPlainSurface != null)
                                                {
                                                    DxWrapper.Gx.Device.GetRenderTargetData(offscreenSurface, offscreenPlainSurface);
                                                    GraphicsBuffer dataBuffer = offscreenPlainSurface.Lock(null, LockFlags.ReadOnly);
                                                    try
                                                    {
                                                        if (dataBuffer.Pitch != 0)
                                                        {
                                                            // This Bitmap only points at the locked surface
                                                            // memory, using Pitch as the stride. It becomes
                                                            // invalid once the surface is unlocked, so it is
                                                            // replaced by an independent copy before the Unlock
                                                            // below.
                                                            result = new Bitmap(size.Width, size.Height, dataBuffer.Pitch, format, dataBuffer.DataBuffer);
                                                            result.SetResolution(96f, 96f);
                                                            // Construct equivalent image from Bitmap
                                                            using (var stream = new System.IO.MemoryStream())
                                                            {                                                                
                                                                // Encoding to PNG and decoding into a new Bitmap
                                                                // gives pixels the bitmap owns. The decoded bitmap
                                                                // needs its stream, so it is copied once more,
                                                                // letting the stream and the intermediate bitmap be
                                                                // disposed. The resolution is set again on the final
                                                                // copy.
                                                                result.Save(stream, ImageFormat.Png);
                                                                result.Dispose();
                                                                using (var decoded = new System.Drawing.Bitmap(stream))
                                                                    result = new System.Drawing.Bitmap(decoded);
                                                                result.SetResolution(96f, 96f);
                                                            }

                                                            // Snapshot overlays?
                                                            if (opts.ShowOverlays && snapshotOverlayHandlers.Count > 0)
                                                                TrySnaphotOverlays(size, result, true);

                                                            // When saveThumbNailPng is set, the thumbnail is
                                                            // also written to a fixed file path.
                                                            if (saveThumbNailPng)
                                                                result.Save(@"c:/tmp/thumb.png");
                                                        }
                                                        else
                                                            result = new Bitmap(size.Width, size.Height);
                                                        offscreenPlainSurface.Unlock();
                                                    }
                                                    finally
                                                    {
                                                        // The lock buffer is disposed whether or not the
                                                        // read succeeded. Unlock runs only on the normal
                                                        // path.
                                                        if (dataBuffer != null)
                                                            dataBuffer.Dispose();
                                                    }
                                                }
                                                else
                                                    System.Diagnostics.Trace.WriteLine("offscreenPlainSurface is null");
                                            }
                                        }
                                        else
                                            System.Diagnostics.Trace.WriteLine("offscreenSurface is null");
                                    }
                                }
                            }
                            else
                                System.Diagnostics.Trace.WriteLine("!deviceSurface");
                        }
                        catch (System.Exception ex)
                        {
                            // Any failure is reported through the context's exception handler and
                            // the method returns null instead of throwing.
                            result = null;
                            GraphicsSceneContext.OnException(ex);
                        }
                        finally
                        {
                            // The view and canvas fields are restored before the projection is
                            // re-established, so the camera is rebuilt for the real view size. The
                            // saved render matrices are then reapplied on top, and the remaining
                            // display fields follow.
                            paintNature &= ~PaintNature.Thumbnail;
                            
                            if (drawOffScreen)
                            {
                                DeleteGxResources();
                                drawOffScreen = false;
                            }

                            // restore those modified above based on size
                            viewRect = savedViewRect;
                            normalizedWidth = savedNormalizedWidth;
                            normalizedHeight = savedNormalizedHeight;
                            normalizeViewSizeDone = savedNormalizeViewSizeDone;
                            canvasWidth = savedCanvasWidth;
                            canvasHeight = savedCanvasHeight;
                            canvasOffsetX = savedCanvasOffsetX;
                            canvasOffsetY = savedCanvasOffsetY;

                            if (savedProjection == null)
                                SetupCameraInternal(Vector.Zero);
                            else
                                SetProjectionInternal(savedProjection, false, false, false, true);
                            RestoreRenderMatrices(savedRenderMatrices);

                            clearGradient = savedClearGradient;
                            showExtraGrid = savedShowExtraGrid;
                            backgroundAlpha = savedBackgroundAlpha;
                            graphicsBox = savedGraphicsBox;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>Register a handler to generate an image overlay for often export or snapshot</summary>
        /// <param name="handler">the ISnapshotOverlayHandler to add</param>
        /// <returns>true if handler was added, false if it was already in the set</returns>
        public static bool AddSnapshotOverlayHandler(ISnapshotOverlayHandler handler)
        {
            // The handler set is static, so a handler registered once applies to every scene. It
            // is consulted after each snapshot and, when opts.ShowOverlays is set, after each
            // thumbnail.
            return snapshotOverlayHandlers.Add(handler);
        }

        /// <summary>Unregister the handler to generate an image overlay for often export or snapshot</summary>
        /// <param name="handler">the ISnapshotOverlayHandler to remove</param>
        /// <returns>true if handler as successfully removed, false if it wasn't in the set</returns>
        public static bool RemoveSnapshotOverlayHandler(ISnapshotOverlayHandler handler)
        {
            return snapshotOverlayHandlers.Remove(handler);
        }

        /// <summary>Test for if an ISnapshotOverlayHandler is currently registered</summary>
        /// <param name="handler">the ISnapshotOverlayHandler to check for</param>
        /// <returns>true if handler was in the set, false otherwise</returns>
        public static bool ContainsSnapshotOverlayHandler(ISnapshotOverlayHandler handler)
        {
            return snapshotOverlayHandlers.Contains(handler);
        }

        /// <summary>Draw current scene in a Bitmap, including tiling and size independence</summary>
        /// <remarks>Tiling enables arbitrary-size snapshots even if they are larger than the device can support, e.g. D3D8 supports only 2048</remarks>
        /// <param name="drawSelection">Highlight selection</param>
        /// <param name="showUiGuide">Show ruler, plane, etc.</param>
        /// <param name="showToolGraphics">Show tool graphics</param>
        /// <param name="showDatums">Show datums</param>
        /// <param name="size">Desired output image size in pixels</param>
        /// <param name="proj">Substitute 3D matrix for current IGraphics camera view in scene</param>
        /// <param name="dpi">Override default image resolution</param>
        /// <param name="showWaterMark">Display logo on final image</param>
        /// <param name="showGrid">Draw a grid on the XY, YZ, ZX planes through the origin</param>
        /// <param name="transparentBack">Use alpha channel to render bitmap with transparent background</param>
        /// <returns>Image to return to user</returns>
        public Bitmap CreateSnapshot(bool drawSelection, bool showUiGuide, bool showToolGraphics, bool showDatums, Size size, Matrix proj = null,
            float dpi = -1, bool showWaterMark = true, bool showGrid = true, bool transparentBack = false)
        {
            // Builds the requested image from one or more offscreen renders. When size fits in one
            // tile, the image is rendered once. Otherwise the projection is magnified and shifted
            // so each tile shows one part of the view, and each tile is copied into place in a
            // bitmap of the full size. Transforms, view and canvas fields, grid, gradient and
            // background alpha are saved first and restored in the finally block.
            // ArgumentException is rethrown, while other errors return null.
            Bitmap result = null; // Hold the results of this snapshot operation.

            // If a paint is already under way, nothing is rendered and null is returned.
            if(!GraphicsSceneContext.Painting)
            {
                using(GraphicsSceneContext.BeginPaintInternal())
                {
                    if(!graphicsDevice.IsShut)
                    {
                        // Physics markers and sketch constraint tips are switched on for every
                        // snapshot, whatever their current setting.
                        drawPhysicsMarkersInternal = true;
                        drawSketchConstraintTipsInternal = true;

                        // Initialize backup merge matrices so we can revert our changes below before returning
                        Matrix tempProjection = null;
                        // The tile loop overwrites pixelSize and every projection transform. These
                        // copies let the finally block put the live view back exactly.
                        double tempPixelSize = pixelSize;
                        Transform4 tempTransProj = transProj;
                        Transform4 tempTransProjInv = transProjInv;
                        Transform4 tempTransViewProj = transViewProj;
                        Transform4 tempTransViewProjScreen = transViewProjScreen;
                        Transform4 tempTransViewProjInv = transViewProjInv;
                        var tempViewRect = viewRect;
                        var tempNormalizedWidth = normalizedWidth;
                        var tempNormalizedHeight = normalizedHeight;
                        var tempCanvasWidth = canvasWidth;
                        var tempCanvasHeight = canvasHeight;
                        var tempCanvasOffsetX = canvasOffsetX;
                        var tempCanvasOffsetY = canvasOffsetY;
                        var tempNormalizeViewSizeDone = normalizeViewSizeDone;
                        bool tempShowExtraGrid = showExtraGrid;
                        showExtraGrid = false;
                        bool tempClearGradient = clearGradient;
                        clearGradient = false;
                        int tempBackgroundAlpha = backgroundAlpha;

                        // forceUpdate records whether this call rebuilt the GX resources, so the
                        // finally block deletes them again.
                        bool forceUpdate = false;

                        // Tell drawing methods to highlight tagged geometry/features when drawing to this buffer
                        paintNature |= PaintNature.Snapshot;

                        try
                        {
                            // Image smoothing requires 2x2 supersample, even when using a small tile image.
                            bool supersample = hostWindow.IsShadedEnhanced;
                            int width;                     // Width per tile [1, ImageTileSize]
                            int height;                    // Height per tile [1, ImageTileSize]
                            double zOffset;              // image scaling, if not exactly 1x1:1x1 view to image
                            int nx;                        // number of columns of tiles, if tiling
                            int ny;                        // number of rows of tiles, if tiling
                            int xOffset;                   // Column offset in image from top left
                            int yOffset;                   // Row offset in image from top left
                            // Requests within one tile render untiled at scale 1. Larger ones use
                            // square tiles of the tile size, counted per axis and doubled when
                            // supersampling. For example, with a tile size of 1024 and no
                            // supersampling, 3000x1500 gives sx 2.93 and sy 1.46, so nx 3, ny 2
                            // and zOffset 1.46. The grid then measures 3072x2048, giving xOffset
                            // 36 and yOffset 274.
                            if(size.Width <= ImageTileSizeInternal && size.Height <= ImageTileSizeInternal)
                            {
                                width = size.Width;
                                height = size.Height;
                                zOffset = 1.0;
                                nx = ny = 1;
                                xOffset = yOffset = 0;
                            }
                            else
                            {
                                width = height = ImageTileSizeInternal;

                                double sx = (double)size.Width / (double)ImageTileSizeInternal;
                                double sy = (double)size.Height / (double)ImageTileSizeInternal;
                                int nOverScale = supersample ? 2 : 1;

                                // Calculate the nb of row and column of image tiles.
                                nx = sx < 1.0 ? 1 : (int)Math.Ceiling(sx * nOverScale);
                                // An axis whose ratio is below 1 keeps a single row or column even
                                // though the tile is wider or taller than that side of the image.
                                ny = sy < 1.0 ? 1 : (int)Math.Ceiling(sy * nOverScale);

                                // The smaller ratio is the magnification applied to the
                                // projection, so the view is enlarged evenly in x and y.
                                if(sx < sy)
                                    zOffset = sx;
                                else
                                    zOffset = sy;
                                // The tile grid is at least as large as the image, and half the
                                // excess is cut off on each side, which centres the grid over the
                                // result.
                                xOffset = (width * nx - size.Width) / 2;
                                yOffset = (height * ny - size.Height) / 2;
                            }

                            PixelFormat pixelFormat = PixelFormat.Format32bppRgb;

                            if(transparentBack)
                            {
                                // Use transparent background
                                backgroundAlpha = 0;
                                pixelFormat = PixelFormat.Format32bppPArgb;
                            }

                            // Create finalimage of requested size and resolution.
                            result = new Bitmap(size.Width, size.Height, pixelFormat);
                            if (dpi <= 0)
                                dpi = 96;
                            result.SetResolution(dpi, dpi);

                            // Set up view projection for offscreen rendering.
                            NormalizeViewSize(width, height);

                            // With no substitute proj, or the current one, only the camera is set
                            // up, and tempProjection stays null for the finally block.
                            if(proj == null || proj == projection)
                                SetupCameraInternal(Vector.Zero);
                            else
                            {
                                tempProjection = projection;
                                SetProjectionInternal(proj, false, false, false, true);
                            }

                            // Setup offscreen device rendering (buffer and depth).
                            drawOffScreen = true;

                            // If the backbuffer size is different, release GfxResources
                            if(!updateGxResources)
                            {
                                if(DxWrapper.Gx.Device.Width != width || DxWrapper.Gx.Device.Height != height)
                                    DeleteGxResources();
                            }
                            if(updateGxResources)
                            {
                                UpdateGxResources(viewRect);
                                forceUpdate = true;
                            }

                            // Force full redraw because we resized
                            redrawAll = true;

                            // Create destination buffers for final image
                            Device device = DxWrapper.Gx.Device;
                            Format format = DxWrapper.Gx.Device.ColorFormat;
                            // SourceCopy makes each tile's pixels, alpha included, replace what is
                            // under them instead of blending into the result.
                            using(Graphics graphics = Graphics.FromImage(result))
                            {
                                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

                                // The readback surfaces are created once at tile size and reused
                                // for every tile.
                                using(Surface offscreenPlainSurface = device.CreateOffscreenPlainSurface(width, height, format))
                                {
                                    using(Texture offscreenTexture = DxWrapper.Gx.Device.CreateTexture(width, height, 1, Usage.RenderTarget, format))
                                    {
                                        using(Surface offscreenSurface = offscreenTexture.GetSurfaceLevel(0))
                                        {
                                            // Retained copy
                                            Transform4 transProj0 = transProj;

                                            // Only Scale X, Y
                                            transProj0.A00 *= zOffset;
                                            transProj0.A11 *= zOffset;

                                            int renderWidth = width;
                                            int renderHeight = height;
                                            int xFrom = 0;
                                            int yFrom = 0;
                                            int xTo = 0;
                                            int yTo = 0;
                                            double tileScaleX = 1.0;
                                            double tileScaleY = 1.0;
                                            // With supersampling, each multi-tile axis renders at
                                            // half the tile size and keeps only the centre half.
                                            // The tile shifts by half a step, and xTo/yTo position
                                            // the strips. For example, with a tile size of 1024
                                            // and nx 6: renderWidth is 512, xFrom 256, xTo 1536 -
                                            // 256 = 1280 and xOffset 1572. Column i then lands at
                                            // x = 512*i - 36, so six strips cover -36 to 3036 for
                                            // a 3000-pixel width. A single column copies a full
                                            // tile width.
                                            if(supersample)
                                            {
                                                if(nx == 1)
                                                {
                                                    tileScaleX = 1.0;
                                                    renderWidth = ImageTileSizeInternal;
                                                    xFrom = 0;
                                                    xTo = 0;
                                                }
                                                else
                                                {
                                                    tileScaleX = 0.5;
                                                    renderWidth = ImageTileSizeInternal / 2;
                                                    xFrom = renderWidth / 2;
                                                    xTo = nx / 2 * renderWidth;
                                                    if(nx % 2 == 0)
                                                        xTo -= xFrom;
                                                }

                                                if(ny == 1)
                                                {
                                                    tileScaleY = 1.0;
                                                    renderHeight = ImageTileSizeInternal;
                                                    yFrom = 0;
                                                    yTo = 0;
                                                }
                                                else
                                                {
                                                    tileScaleY = 0.5;
                                                    renderHeight = ImageTileSizeInternal / 2;
                                                    yFrom = renderHeight / 2;
                                                    yTo = ny / 2 * renderHeight;
                                                    if(ny % 2 == 0)
                                                        yTo -= yFrom;
                                                }
                                            }

                                            // The render matrices are set up once before the loop.
                                            // Inside it, only the projection part changes from
                                            // tile to tile.
                                            SetupRenderMatrices();

                                            for(int i = 0; i < nx; i++)
                                            {
                                                // Translate along horizontal direction.
                                                double translateX = (nx - 1 - i * 2) * tileScaleX;
                                                for(int j = 0; j < ny; j++)
                                                {
                                                    // Translate along vertical direction.
                                                    double translateY = (j * 2 - ny + 1) * tileScaleY;

                                                    Transform4 trf = new Transform4(translateX, translateY, 0);
                                                    // The shifted projection, its inverse and the
                                                    // combined view-projection are recomputed for each
                                                    // tile. Pixel size is recomputed too, because the
                                                    // magnified view changes the size of a pixel at the
                                                    // origin.
                                                    transProj = transProj0 * trf;
                                                    transProjInv = transProj;
                                                    transProjInv.Invert();

                                                    TransformViewProj = transView * transProj;

                                                    pixelSize = GetPixelSizeAtOrigin();

                                                    // Only the first scene forwards camera changes to
                                                    // the special results proxy, and only while special
                                                    // results are active.
                                                    if(GraphicsSceneContext.SpecialResultsActive
                                                        && SceneIndex == 1)
                                                    {
                                                            GraphicsSceneContext.SpecialResultsProxy.OnCameraChanged(this);
                                                    }

                                                    redrawAll = true; // Force full redraw
                                                    // If BeginScene fails, this tile is not drawn or
                                                    // copied, so that area of the result keeps the
                                                    // bitmap's initial contents.
                                                    if( BeginScene(true) ) // be sure Shader constants are up to date
                                                    {
                                                        DxWrapper.Gx.Device.SetRenderTarget( 0, this.deviceSurface );
                                                        DxWrapper.Gx.Device.Viewport = this.viewPort;

                                                        // The depth buffer is cleared for each tile, so
                                                        // depths from the previous tile cannot hide geometry
                                                        // in this one.
                                                        SetDepthBuffer( DepthBuffer.TinyBase );
                                                        ClearDepthBuffer();

                                                        DxWrapper.Gx.Device.SetViewProjTransform( transViewProj.Matrix4( ), transViewProjInv.Matrix4( ) );
                                                        DxWrapper.Gx.Device.SetPixelSize( (float)pixelSize );
                                                        RenderScene(           drawSelection, showUiGuide, showToolGraphics, showDatums, showGrid, false, false );
                                                        EndScene();
                                                    
                                                        // copy rendered image back to system memory
                                                        device.CopyColorBuffer(deviceSurface, offscreenSurface, viewRect);
                                                        int xq = 0;
                                                        int yq = 0;
                                                        if(supersample)
                                                        {
                                                            xq = xTo - renderWidth * i + xFrom;
                                                            yq = yTo - renderHeight * j + yFrom;
                                                        }
                                                        device.GetRenderTargetData(offscreenSurface, offscreenPlainSurface);
                                                        GraphicsBuffer graphicsBuffer = offscreenPlainSurface.Lock(null, LockFlags.ReadOnly);
                                                        try
                                                        {
                                                            // The wrapper Bitmap reads straight from the locked
                                                            // memory. It must be drawn into the result and
                                                            // disposed before Unlock. The source rectangle picks
                                                            // the centre strip when supersampling, or the whole
                                                            // tile otherwise.
                                                            using(System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, graphicsBuffer.Pitch, pixelFormat, graphicsBuffer.DataBuffer))
                                                            {
                                                                // Copy image at start of row.
                                                                System.Drawing.Rectangle destRectangle = new System.Drawing.Rectangle(width * i - xOffset + xq, height * j - yOffset + yq, renderWidth, renderHeight);
                                                                graphics.DrawImage(bitmap, destRectangle, xFrom, yFrom, renderWidth, renderHeight, GraphicsUnit.Pixel);
                                                            }
                                                            offscreenPlainSurface.Unlock();
                                                        }
                                                        finally
                                                        {
                                                            if(graphicsBuffer != null)
                                                                graphicsBuffer.Dispose();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The watermark goes on after tiling. The view is resized to the
                                // full image, and printGraphics routes drawing through GDI onto
                                // the result's Graphics. The finally block clears printGraphics
                                // again.
                                if(showWaterMark)
                                {
                                    // Restore screenview in camera.
                                    NormalizeViewSize(size.Width, size.Height);

                                    // Draw water mark and logo
                                    printGraphics = new GdiGraphics(graphics);
                                    DrawWaterMarkOrLogo(Vector.Zero);
                                }
                            }
                        }
                        catch(System.ArgumentException aex)
                        {
                            // Outside range, rethrow this
                            if (result != null)
                                result.Dispose();
                            result = null;
                            throw aex;
                        }
                        catch(System.Exception ex)
                        {
                            // Internal error
                            if (result != null)
                                result.Dispose();
                            result = null;
                            GraphicsSceneContext.OnException(ex);
                        }
                        finally
                        {
                            // restore changes made above
                            paintNature &= ~PaintNature.Snapshot;
                            if(transparentBack)
                                backgroundAlpha = tempBackgroundAlpha;
                            printGraphics = null;
                            drawOffScreen = false;
                            redrawAll = true;

                            viewRect = tempViewRect;
                            normalizedWidth = tempNormalizedWidth;
                            normalizedHeight = tempNormalizedHeight;
                            canvasWidth = tempCanvasWidth;
                            canvasHeight = tempCanvasHeight;
                            canvasOffsetX = tempCanvasOffsetX;
                            canvasOffsetY = tempCanvasOffsetY;
                            normalizeViewSizeDone = tempNormalizeViewSizeDone;
                            showExtraGrid = tempShowExtraGrid;

                            if(forceUpdate)
                                DeleteGxResources();
                            if(tempProjection == null)
                                SetupCameraInternal(Vector.Zero);
                            else
                                SetProjectionInternal(tempProjection, false, false, false, true);

                            pixelSize = tempPixelSize;
                            transProj = tempTransProj;
                            transProjInv = tempTransProjInv;
                            transViewProj = tempTransViewProj;
                            transViewProjScreen = tempTransViewProjScreen;
                            transViewProjInv = tempTransViewProjInv;
                            clearGradient = tempClearGradient;
                            DxWrapper.Gx.Device.SetPixelSize((float)pixelSize);
                        }
                    }
                }

                // Overlays are added only after the paint scope has ended and all state is
                // restored, and only to a successful result.
                if (result != null && snapshotOverlayHandlers.Count > 0)
                    TrySnaphotOverlays(size, result, transparentBack);
            }
            return result;
        }

        /// <summary>
        /// Asks every registered handler for an overlay at the image size. The ones it gets are
        /// drawn onto the bitmap in ascending Z, so a higher Z ends up on top. List.Sort is not
        /// stable, so overlays with equal Z have no fixed order. Each overlay image is disposed
        /// right after it is drawn, so a handler must return a fresh image each time.
        /// </summary>
        private void TrySnaphotOverlays(Size size, Bitmap bmp, bool transparentBack)
        {
            // Create a snapshot overlay handler to notify about the image creation
            var overlayList = new List<SnaphotOverlayInfo>();
            foreach (var snapshotOverlayHandler in snapshotOverlayHandlers)
            {
                SnaphotOverlayInfo snaphotOverlayInfo;
                if (snapshotOverlayHandler.TryGetSnapshotOverlay(this, size.Width, size.Height, out snaphotOverlayInfo))
                    overlayList.Add(snaphotOverlayInfo);
            }

            // Anything to draw over the snapshot?
            if (overlayList.Count > 0)
            {
                // Sort by z index
                overlayList.Sort((a, b) => a.Z < b.Z ? -1 : (a.Z == b.Z ? 0 : +1));

                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    foreach(var overlay in overlayList)
                    {
                        // Copy this overlay and dispose it when done
                        using (overlay.Image)
                            graphics.DrawImage(overlay.Image, overlay.X, overlay.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Each read creates a new TextDrawingSetup bound to this scene. The note-drawing code
        /// below uses the read as a using scope.
        /// </summary>
        public TextDrawingSetup GraphicsTextSetup
        {
            get { return new TextDrawingSetup(this); }
        }

        /// <summary>
        /// Draws the note at block-instance scale 1.
        /// </summary>
        public void DrawNote(INote note, SelectionStyle selectionStyle, Color noteColor)
        {
            DrawNote(note, selectionStyle, noteColor, 1);
        }

        public void DrawNote(INote note, SelectionStyle selectionStyle, Color noteColor, double blockInstanceScale)
        {
            // AddNote is called while the setup created by reading GraphicsTextSetup is alive, and
            // the setup is disposed right after.
            using (GraphicsTextSetup)
                TextDrawingSetup.AddNote(note, selectionStyle, noteColor, blockInstanceScale);
        }

        /// <summary>
        /// The text run without its box.
        /// </summary>
        public void DrawRegularTextRun(IRegularTextRun run, Point3D origin, Matrix transform)
        {
            // Same as the full overload with drawBox false and the default depth rule.
            DrawRegularTextRun(run, origin, transform, false);
        }

        /// <summary>
        /// Draws one text run between BeginText and EndText. A null enableZBuffer falls back to
        /// HideAnnotationsBehindModel. The glyph colour comes from the run's own properties. When
        /// drawBox is set, a translucent blue rectangle of the run's width and height is drawn
        /// after the text session ends, using the same origin and transform.
        /// </summary>
        public void DrawRegularTextRun(IRegularTextRun run, Point3D origin, Matrix transform, bool drawBox, Boolean? enableZBuffer = null)
        {
            using (TextDrawingSetup.TextDrawingSettings.Create(enableZBuffer == null ? HideAnnotationsBehindModel : (Boolean)enableZBuffer))
            {
                RenderInfo renderInfo = new RenderInfo(DxWrapper.Gx.Device, this.printGraphics, Color.FromArgb(64, Color.Blue));
                ScanLine.BeginText(TransformInfo(transform), renderInfo);
                GlyphInfo glyphInfo = new GlyphInfo(run.Properties.Color);
                RenderTextHelper.RenderRegularRun(run, 0, 0, origin, glyphInfo);
                ScanLine.EndText();
                if (drawBox)
                {
                    double width = run.Width;
                    double height = run.Height;
                    RenderTextHelper.DrawAlphaColorRectangle(graphicsDevice, 40, Color.Blue, origin, width, height, transform);
                }
            }
        }

        /// <summary>
        /// Reuses one cached run stored in textRun, created on first use from the default paragraph
        /// text properties. Each call overwrites its font size and text and recomputes the layout
        /// before drawing, so other properties keep their initial values. Depth testing follows
        /// HideAnnotationsBehindModel.
        /// </summary>
        public void DrawText(string text, Point3D origin, double size, Color color, Matrix transform)
        {
            if (this.textRun == null)
            {
                this.textRun = new RegularTextRun();
                this.textRun.Properties.MakeSameAs(TextParagraphProperties.DefaultParagraphProperties.TextProperties);
            }
            this.textRun.Properties.FontSize = size;
            this.textRun.Text = text;
            this.textRun.UpdateLayout();
            using (TextDrawingSetup.TextDrawingSettings.Create(HideAnnotationsBehindModel))
            {
                RenderInfo renderInfo = new RenderInfo(DxWrapper.Gx.Device, this.printGraphics, Color.FromArgb(64, Color.Blue));
                ScanLine.BeginText(TransformInfo(transform), renderInfo);
                GlyphInfo glyphInfo = new GlyphInfo(color);
                RenderTextHelper.RenderRegularRun(this.textRun, 0, 0, origin, glyphInfo);
                ScanLine.EndText();
            }
        }

        /// <summary>
        /// Draws structured text with the given colour inside the same text session and depth rule
        /// as the string overload, but through RenderTextHelper.RenderText instead of a single run.
        /// </summary>
        public void DrawText(IText text, Color color, Point3D origin, Matrix transform)
        {
            using (TextDrawingSetup.TextDrawingSettings.Create(HideAnnotationsBehindModel))
            {
                RenderInfo renderInfo = new RenderInfo(DxWrapper.Gx.Device, this.printGraphics, Color.FromArgb(64, Color.Blue));
                ScanLine.BeginText(TransformInfo(transform), renderInfo);
                GlyphInfo glyphInfo = new GlyphInfo(color);
                RenderTextHelper.RenderText(graphicsDevice, text, origin, glyphInfo, null, null, color, false);
                ScanLine.EndText();
            }
        }
    }
}
