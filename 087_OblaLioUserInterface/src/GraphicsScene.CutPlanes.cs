/*
 * Derives sketch and grid colours, draws the grid with temporary device state, finishes
 * performance tests and sets up cut-plane clipping for the scene. SetCutPlanes turns each clip
 * datum plane into clip-space plane equations in the shader clip-plane arrays and into a
 * six-vertex quad in clipPlaneRendering, then hands the planes to the device. ResetCutPlane clears
 * the plane count and the clipping state. The CutPlaneFlags value that SetCutPlaneFlags builds
 * before it overwrites the draw flags is the value ResetCutPlaneFlags later passes to Restore, so
 * the two calls are used as a pair.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using System.Collections.Generic;
using OblaLio;
using Color = System.Drawing.Color;
using Matrix = OblaLio.Geometry.Matrix;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        public bool PaintOnRequest
        {
            get
            {
                // Without WPF interop this is always true; otherwise the WPF image decides.
                return !wpfInterop || wpfImage.PaintOnRequest;
            }
        }

        public void SetPaintOnRequest( bool paintOnRequest )
        {
            // Without WPF interop the call does nothing, so the getter keeps returning true.
            if ( wpfInterop )
                wpfImage.SetPaintOnRequest( paintOnRequest );
        }

        public Color RubberBandColor
        {
            get
            {
                return rubberBandColor;
            }
            set
            {
                rubberBandColor = value;
            }
        }

        public void OnApplyToLayerCommand( Color? color, FillStyle? fillStyle )
        {
            // A null colour leaves the rubber band colour unchanged.
            if ( color != null )
                RubberBandColor = (Color)color;
        }


        #region IGraphics Members

        public static Color GetSketchColor( Color original, bool useOriginal,
            bool adjust, bool dim )
        {
            Color retVal = original;
            if ( !useOriginal )
                retVal = GetSketchDarkColor( retVal, adjust );
            // Dimming replaces only the alpha with 130 and keeps the RGB channels.
            if ( dim )
                retVal = Color.FromArgb( 130, retVal );
            return retVal;
        }

        public static Color GetSketchDarkColor( Color color, bool adjust )
        {
            // Lightness is forced to 0.125. Near-grey colours (saturation below 0.0001) keep their
            // saturation and get hue 120. Any other colour gets saturation 0.875.
            ColorHls hls = (ColorHls)color;

            hls.Light = 0.125f;
            if ( hls.Saturation < 0.0001 )
                hls.Hue = 120f;
            else
                hls.Saturation = 0.875f;
            if ( adjust )
            {
                // The bitwise complement inverts every ARGB channel. In HLS this turns lightness L
                // into 1 - L, so 0.125 becomes 0.875, and it moves the hue by 180 degrees. The
                // added 180 on the next lines returns the hue to its original value, modulo 360.
                // Alpha is inverted too, so it is replaced with the input colour's alpha.
                Color negative = Color.FromArgb( ~hls.Color.ToArgb() );
                hls = (ColorHls)Color.FromArgb( color.A, negative );
                hls.Hue += 180;
            }
            return hls;
        }

        public Color GetSketchLightColor( Color color, bool dim )
        {
            // Dimming sets alpha to 130 after the light colour is derived.
            color = GetSketchLightColor( color );
            if ( dim )
                color = Color.FromArgb( 130, color );
            return color;
        }

        public Color GetSketchLightColor( Color color )
        {
            ColorHls hls = (ColorHls)color;

            // This is the same derivation as the dark colour, but with lightness 0.95. The
            // inversion is controlled by the instance's AdjustSketchColor instead of a parameter.
            hls.Light = 0.95f;
            if ( hls.Saturation < 0.0001 )
                hls.Hue = 120f;
            else
                hls.Saturation = 0.875f;

            if ( AdjustSketchColor )
            {
                Color negative = Color.FromArgb( ~hls.Color.ToArgb() );
                hls = (ColorHls)Color.FromArgb( color.A, negative );
                hls.Hue += 180;
            }
            return hls;
        }

        /// <summary>
        /// Returns eight floats in the range 0 to 1: RGBA of a dark start colour (lightness 0.1),
        /// then RGBA of a light end colour (lightness 0.8). Both colours share the input's hue and
        /// alpha, and saturation is raised to full unless the input is near grey.
        /// </summary>
        public static float[] GetColorQuadColors( Color color )
        {
            ColorHls hls = (ColorHls)color;
            if ( hls.Saturation < 0.0001 )
                hls.Hue = 120f;
            else
                hls.Saturation = 1.0f;

            float[] ret = new float[8];

            float a = color.A / 255f;
            //start color
            hls.Light = 0.1f;
            int quadColorStart = hls.Color.ToArgb();
            // The ARGB int is reinterpreted as uint so the shifts pull out bits 16-23, 8-15 and
            // 0-7. For example, 0xFF336699 gives r = 0x33 = 51, which becomes 0.2.
            float r = (float)( ( (uint)quadColorStart >> 16 ) & (uint)0xFF );
            float g = (float)( ( (uint)quadColorStart >> 8 ) & (uint)0xFF );
            float b = (float)( ( (uint)quadColorStart ) & (uint)0xFF );
            ret[0] = r / 255;
            ret[1] = g / 255;
            ret[2] = b / 255;
            ret[3] = a;

            //end color
            hls.Light = 0.8f;
            int quadColorEnd = hls.Color.ToArgb();
            r = (float)( ( (uint)quadColorEnd >> 16 ) & (uint)0xFF );
            g = (float)( ( (uint)quadColorEnd >> 8 ) & (uint)0xFF );
            b = (float)( ( (uint)quadColorEnd ) & (uint)0xFF );
            ret[4] = r / 255;
            ret[5] = g / 255;
            ret[6] = b / 255;
            ret[7] = a;

            return ret;
        }

        private void DrawSectionGrid()
        {
            // HostWindow is cast to IHasSectionSiteReadOnly, so the grid is drawn on the section
            // plane. The cast throws if the host does not implement that interface.
            this.DrawGrid( ( (IHasSectionSiteReadOnly)this.HostWindow ).SectionPlane,
                this.GridExtent,
                this.MinorGridSizeInSceneSpace,
                this.HostWindow.GridStyle,
                this.IsShowExtraGrid );
        }

        public void DrawGrid( IPlane plane, BoxUV extents, double minorGridSize, GridStyle gridStyle, bool drawExtraGrid )
        {
            // Empty extents draw nothing and leave the device state untouched.
            if ( !extents.IsEmpty )
            {
                // Blending and the depth state are changed only for the grid. The previous values
                // are kept so they can be restored after drawing.
                int oldBlendState = Gx.Device.SetBlendState( DxWrapper.Device.BlendStateDoBlendDoWrite );

                int oldDepthState = Gx.Device.SetDepthState( DxWrapper.Device.DepthState0 );

                double newMinorGridSize;
                // The spacing actually drawn is the adjusted value, not the minorGridSize that was
                // passed in.
                this.AdjustDrawGridSpacing( plane, minorGridSize, out newMinorGridSize );

                DrawGrid( plane, gridStyle, extents, newMinorGridSize, drawExtraGrid );

                Gx.Device.SetBlendState( oldBlendState );
                Gx.Device.SetDepthState( oldDepthState );
            }
        }

        private void OnThreadTestPerformanceDone( Matrix proj, double fps, bool showReport )
        {
            // The projection passed back from the test replaces the scene's current projection.
            this.Projection = proj;
            if ( showReport && !Session.Current.IsJournalRunning )
            {
                // An open report is updated directly. Otherwise showing the report is queued
                // through the WPF image's or host's BeginInvoke.
                if ( PerformanceReport.IsOpen )
                    PerformanceReport.ShowReport( this, fps );
                else
                {
                    if ( wpfInterop )
                        wpfImage.BeginInvoke( RefreshPriority.Normal, new Action( () => PerformanceReport.ShowReport( this, fps ) ) );
                    else
                        Host.BeginInvoke( new Action( () => PerformanceReport.ShowReport( this, fps ) ) );
                }
            }
            else
            {
                if ( !PerformanceReport.IsOpen )
                {
                    // When no report is shown, the WPF rendering counters are zeroed and the frame
                    // rate goes to trace output and the debug dump.
                    if ( wpfInterop )
                    {
                        wpfImage.CompositionTargetRenderingCount = 0;
                        wpfImage.CompositionTargetRenderingRenderCount = 0;
                    }
                    Trace.WriteLine( string.Format( "gx: fps: {0:F2}, triangles: {1}\n", fps, this.renderedFacetCnt ) );
                    ApplicationHelper.Instance.IMainForm.DebugDump.UpdateFpsText( fps );
                }
            }
            // These three resets run on both branches and end the test state.
            GraphicsSceneContext.testSpeed = null;
            PerformanceReport.Busy = false;
            this.TestingPerformance = false;
        }


        /// <summary>
        /// Cut-plane clipping applies on screen and, when printing, only in the shaded pass.
        /// </summary>
        protected bool CutPlaneClippingAvailable => !IsPrinting || printPass == PrintPass.Shaded;

        /// <summary>
        /// this flag decides if the full body should be drawn. It is not drawn while
        /// clipping with a datum plane. When the section is shown, the full body is
        /// drawn only if showFullBody is also set.
        /// </summary>
        protected bool IsDrawFullBody
        {
            get
            {
                bool retVal;
                if ( ( (IHasSectionSiteReadOnly)this.HostWindow ).ShowSection )
                {
                    retVal = showFullBody && !ClipWithDatumPlane();
                }
                else
                {
                    retVal = !ClipWithDatumPlane();
                }
                return retVal;
            } //get
        } //IsDrawFullBody

        protected CutPlaneFlags SetCutPlaneFlags()
        {
            bool drawFullBody = this.IsDrawFullBody;
            return SetCutPlaneFlags( drawFullBody );
        }

        protected CutPlaneFlags SetCutPlaneFlags( bool drawFullBody )
        {
            // retval is built from the scene before the fields below are overwritten. It is what
            // ResetCutPlaneFlags passes back to Restore.
            CutPlaneFlags retval = new CutPlaneFlags( this );

            this.drawFullBody = drawFullBody;
            drawCrossSection = true;
            shiftBias = false;
            drawEdges = false;

            return retval;
        }
        protected void ResetCutPlaneFlags( CutPlaneFlags oldFlags )
        {
            oldFlags.Restore( this );
        }

        protected void SetCutPlanes( Box sceneBox, IList<ClipDatumPlane> cutPlanes, bool extra )
        {
            // The count is reset before the empty-box check, so an empty scene box leaves zero
            // planes but does not change isClipping.
            clipPlaneCount = 0;
            this.isLastCutPlaneSection = false;

            if ( sceneBox.IsEmpty )
                return;

            // cutPlanes needs at least one entry, because the last entry is read directly.
            int newCutPlaneCount = cutPlanes.Count;

            this.isLastCutPlaneSection = cutPlanes[newCutPlaneCount - 1].IsSection;

            // The vertex buffer is reused and only grows. Each plane takes six vertices, which
            // form two triangles of its quad.
            if ( clipPlaneRendering == null || clipPlaneRendering.Length < newCutPlaneCount * 6 )
            {
                clipPlaneRendering = new CustomVertex.PositionNormal[newCutPlaneCount * 6];
            }

            // Plane equations are transformed by the transpose of the inverse of the point
            // transform, which carries them into the same view-projection space as transformed
            // points.
            Transform4 transProjDualInv = transViewProjInv;
            transProjDualInv.Transpose();

            int cnt = 0;
            // Union planes are packed from the front: vertices from index 0 and shader slots from
            // 0. Other planes are packed from the back: vertices down from count*6 and slots down
            // from count. For example, with three planes where only the last is a union, the last
            // plane takes vertices 0-5 and slot 0, plane 1 takes vertices 17-12 and slot 2, and
            // plane 0 takes vertices 11-6 and slot 1.
            int planeStart = newCutPlaneCount * 6;
            int shaderPlane = 0;
            int shaderPlane3 = newCutPlaneCount;

            for ( int i = newCutPlaneCount - 1; i > -1; i-- )
            {
                ClipDatumPlane cp = cutPlanes[i];
                IPlane cutPlane = cp.Plane;
                bool autoflip = cp.Autoflip;
                Direction dir = cutPlane.DirZ;

                //move cut out so asymptotic polyhedra don't cause problem

                Vector flat;

                BoxUV uvBox = BoxUV.Empty;
                // The eight corners of the scene box are projected onto the plane. Their UV
                // bounding box gives a quad that covers the scene's footprint on the plane.
                foreach ( Point point in sceneBox.Corners )
                    uvBox = BoxUV.Unite( uvBox, new BoxUV( cutPlane.ProjectPoint( point ).Param ) );

                Point p11 = cutPlane.Evaluate( uvBox[0.0, 0.0] ).Point;
                Point p21 = cutPlane.Evaluate( uvBox[0.0, 1.0] ).Point;
                Point p22 = cutPlane.Evaluate( uvBox[1.0, 1.0] ).Point;
                Point p12 = cutPlane.Evaluate( uvBox[1.0, 0.0] ).Point;

                Point p11View = transViewProj * p11;
                Point p21View = transViewProj * p21;
                Point p22View = transViewProj * p22;
                // The sign of the z component of the view-projection cross product shows which way
                // the quad is wound on screen. dirFlat flips the plane normal when that component
                // is negative.
                flat = Vector.Cross( p21View - p11View, p22View - p11View );
                Direction dirFlat = dir;
                if ( Vector.Dot( flat, Direction.DirZ ) < 0 )
                    dirFlat = -dirFlat;

                // The plane origin is pulled back along the normal by one sixteenth of PixelSize.
                Vector vec = dirFlat * PixelSize / 16;
                Point pOrigin = cutPlane.Origin - vec;

                Plane4 planeFlat = new Plane4( pOrigin, dirFlat );
                planeFlat = transProjDualInv * planeFlat;

                // Autoflip orients dir the same way dirFlat was oriented. Without autoflip,
                // Inverse flips the normal unconditionally.
                if ( autoflip )
                {
                    if ( Vector.Dot( flat, Direction.DirZ ) < 0 )
                        dir = -dir;
                }
                else if ( cp.Inverse )
                {
                    dir = -dir;
                    flat = -flat;
                }
                vec = dir * PixelSize / 16;
                Point pOriginOld = cutPlane.Origin - vec;

                Plane4 plane = new Plane4( pOriginOld, dir );
                plane = transProjDualInv * plane;

                if ( cp.Union )
                {
                    // A union plane also gets a second plane, offset the other way and facing
                    // -dir, which is stored in shaderClipPlaneB. The flat plane and the main plane
                    // use -1 here, while the non-union branch uses +1 for all three.
                    Point pOriginOld2 = cutPlane.Origin + vec;
                    Plane4 plane2 = new Plane4( pOriginOld2, -dir );
                    plane2 = transProjDualInv * plane2;

                    ClipPlane cp3 = new ClipPlane( planeFlat.ToVector4(), -1.0f );
                    shaderClipPlane3[shaderPlane] = cp3;
                    shaderClipPlaneColor[shaderPlane] = cp.Color;
                    cp3 = new ClipPlane( plane2.ToVector4(), 1.0f );
                    shaderClipPlaneB[shaderPlane] = cp3;
                    cp3 = new ClipPlane( plane.ToVector4(), -1.0f );
                    shaderClipPlane[shaderPlane++] = cp3;

                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p11.X, p11.Y, p11.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p21.X, p21.Y, p21.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p22.X, p22.Y, p22.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p22.X, p22.Y, p22.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p12.X, p12.Y, p12.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[cnt++] = new CustomVertex.PositionNormal( p11.X, p11.Y, p11.Z, dir.X, dir.Y, dir.Z );
                }
                else
                {
                    ClipPlane cp3 = new ClipPlane( planeFlat.ToVector4(), 1.0f );
                    //shaderPlane3 gets the highest shader that is greater than newCutPlaneCount so that
                    //TRC stuff doesn't get confused.
                    shaderClipPlane3[--shaderPlane3] = cp3;
                    shaderClipPlaneColor[shaderPlane3] = cp.Color;

                    cp3 = new ClipPlane( plane.ToVector4(), 1.0f );
                    // A non-union plane has no opposite plane, so shaderClipPlaneB receives the
                    // same equation as shaderClipPlane.
                    shaderClipPlaneB[shaderPlane3] = cp3;
                    cp3 = new ClipPlane( plane.ToVector4(), 1.0f );
                    shaderClipPlane[shaderPlane3] = cp3;

                    // The quad is written backwards from the end of this plane's block, with the
                    // same p11, p21, p22 / p22, p12, p11 order as the union branch.
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p11.X, p11.Y, p11.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p21.X, p21.Y, p21.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p22.X, p22.Y, p22.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p22.X, p22.Y, p22.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p12.X, p12.Y, p12.Z, dir.X, dir.Y, dir.Z );
                    clipPlaneRendering[--planeStart] = new CustomVertex.PositionNormal( p11.X, p11.Y, p11.Z, dir.X, dir.Y, dir.Z );
                }
                clipPlaneCount++;
            }
            // Only shaderClipPlane is passed to the device here. The other arrays stay in fields
            // for later use.
            extraPlane = extra;

            Gx.Device.SetClipPlane( clipPlaneCount, clipPlaneCount, 0, shaderClipPlane );
            isClipping = true;
        }

        public void ResetCutPlane()
        {
            // The arrays and the vertex buffer are kept for reuse. Only the count and the clipping
            // flag are cleared.
            clipPlaneCount = 0;
            isClipping = false;
        }

        protected virtual bool IsShowExtraGrid => showExtraGrid;

        protected virtual bool GetGridLineAlpha( GridStyle gridStyle, out int darkAlpha, out int lightAlpha, out int veryLightAlpha )
        {
            // Dimmed views use higher alphas than normal views. Solid lines use lower alphas than
            // other grid styles. For example, a normal view with solid lines gives 32, 16 and 8.
            if ( this.DimView )
            {
                if ( gridStyle == GridStyle.SolidLines )
                {
                    darkAlpha = 0x40;
                    lightAlpha = 32;
                    veryLightAlpha = 12;
                }
                else
                {
                    darkAlpha = 128;
                    lightAlpha = 0x40;
                    veryLightAlpha = 0x18;
                }
            }
            else if ( gridStyle == GridStyle.SolidLines )
            {
                darkAlpha = 32;
                lightAlpha = 16;
                veryLightAlpha = 8;
            }
            else
            {
                darkAlpha = 0x40;
                lightAlpha = 32;
                veryLightAlpha = 16;
            }

            // Every path assigns all three alphas and returns true.
            return true;
        }
        #endregion
    }
}
