/*
 * Previews one candidate slice while a body is being split. The slice is either a single section
 * face or a group of section edges, and both live in an IntersectionGraphWrapper that several
 * slices can share. Picking and drawing both go through the wrapper in its own coordinate frame:
 * the cursor ray is mapped in by the inverse of the wrapper transform, and drawing multiplies the
 * graphics transform by the wrapper transform. GetFirstHit and Render each build the wrapper's
 * rendering on first use through CreateSliceDisplay. The handler's state and its suspendGraphics
 * flag decide whether the slice can be picked or drawn, and Dispose releases this slice's hold on
 * the shared wrapper.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class LocalSlicePreviewUIObject : AbstractCurvePreviewUIObject
    {
        /// <summary>
        /// Only its State and suspendGraphics flag are read, and they decide whether this object
        /// responds to picking and drawing.
        /// </summary>
        private readonly SplitBodyHandler handler;

        /// <summary>
        /// Never used inside this class; it is stored only so SlicePlaneOrCylinder can return it.
        /// </summary>
        private readonly ISurface slicePlaneOrCyl;

        private readonly INominalBody nomBody;

        /// <summary>
        /// Starts true and is cleared by the first CreateSliceDisplay call, so EnsureRendering is
        /// requested at most once per slice.
        /// </summary>
        private bool tryCreateSliceBody;

        /// <summary>
        /// Not readonly because Dispose sets it to null once the wrapper reports that it has been
        /// disposed.
        /// </summary>
        private IntersectionGraphWrapper wrapper;

        /// <summary>
        /// Null for an edge-only slice. Whether it is null decides which branch picking and drawing
        /// take.
        /// </summary>
        private readonly IFace sliceFace;

        /// <summary>
        /// An empty list for a face slice. The edge branches check IsEmpty, so an empty list makes
        /// the slice neither pickable nor drawn.
        /// </summary>
        private readonly ICollection<IEdge> sliceEdges;

        /// <summary>
        /// A slice of one section face. The slice is picked and drawn through the graph wrapper
        /// (it holds no curves of its own); its display is built on first use.
        /// </summary>
        public LocalSlicePreviewUIObject(UIObject parent, SplitBodyHandler handler, INominalBody nomBody,
            IntersectionGraphWrapper wrapper, IFace sliceFace, ISurface slicePlaneOrCyl)
            : this(parent, handler, nomBody, wrapper, sliceFace, new List<IEdge>(), slicePlaneOrCyl)
        {
        }

        /// <summary>
        /// A slice of one connected group of section edges (a section without faces).
        /// </summary>
        public LocalSlicePreviewUIObject(UIObject parent, SplitBodyHandler handler, INominalBody nomBody,
            IntersectionGraphWrapper wrapper, ICollection<IEdge> sliceEdges, ISurface slicePlaneOrCyl)
            : this(parent, handler, nomBody, wrapper, null, sliceEdges, slicePlaneOrCyl)
        {
        }

        /// <summary>
        /// Both public constructors funnel here. Exactly one of sliceFace or sliceEdges carries the
        /// slice.
        /// </summary>
        private LocalSlicePreviewUIObject(UIObject parent, SplitBodyHandler handler, INominalBody nomBody,
            IntersectionGraphWrapper wrapper, IFace sliceFace, ICollection<IEdge> sliceEdges, ISurface slicePlaneOrCyl)
            : base(parent, new List<ITrimmedCurve>(), true)
        {
            this.handler = handler;
            this.nomBody = nomBody;
            this.wrapper = wrapper;
            // Each slice holds the shared wrapper once; Dispose gives it back.
            if (wrapper != null)
                wrapper.RefCount++;
            this.sliceFace = sliceFace;
            this.sliceEdges = sliceEdges;
            this.slicePlaneOrCyl = slicePlaneOrCyl;
            tryCreateSliceBody = true;
        }

        /// <summary>
        /// When a tool is active, the tool's context is preferred, and the cast requires that tool
        /// to implement IHasCurrentContext. A null context from the tool falls back to the base
        /// context.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get
            {
                if (base.Window.ActiveTool == null)
                {
                    return base.CurrentContext;
                }
                return ((IHasCurrentContext)base.Window.ActiveTool).CurrentContext ?? base.CurrentContext;
            }
        }

        public bool IsBodyAlive => NominalHelper.IsAlive(nomBody);

        /// <summary>
        /// Returns a hit only while the handler is selecting a local slice and graphics are not
        /// suspended. Base curve hits win first, and the wrapper's face or edge selection is tried
        /// only after that.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (handler.State != ToolState.SelectingLocalSlice || handler.suspendGraphics)
            {
                return SelectionHit.Empty;
            }
            SelectionHit firstHit = base.GetFirstHit(graphics, cursorRay);
            if (!firstHit.IsEmpty)
            {
                return firstHit;
            }
            if (tryCreateSliceBody)
            {
                CreateSliceDisplay();
            }
            if (wrapper != null)
            {
                ICursorRay localCursorRay = cursorRay;
                // Skips copying the ray when the wrapper has no transform.
                if (!wrapper.Transform.IsIdentity)
                {
                    localCursorRay = localCursorRay.CreateTransformedCopy(wrapper.Transform.Inverse);
                }
                if (sliceFace != null)
                {
                    Point3D point;
                    // SelectFace can return any face of the wrapper, so only a hit on this slice's
                    // own face counts. A hit on a neighbouring slice's face falls through to
                    // Empty.
                    IFace entity = wrapper.SelectFace(sliceFace, localCursorRay, out point);
                    if (entity == sliceFace)
                    {
                        // The hit point and ray are in the wrapper's local frame, not in window
                        // coordinates.
                        return new SelectionHit(this, point, localCursorRay.Ray);
                    }
                }
                else if (!sliceEdges.IsEmpty() && wrapper.SelectEdge(sliceEdges, localCursorRay, out var edgePoint) != null)
                {
                    return new SelectionHit(this, edgePoint, localCursorRay.Ray);
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Every path returns true. When suspended or in an unrelated tool state, it simply draws
        /// nothing.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (handler.suspendGraphics)
            {
                return true;
            }
            // Drawing is allowed in SelectingTool as well as SelectingLocalSlice, while picking
            // requires SelectingLocalSlice.
            if (handler.State != ToolState.SelectingLocalSlice && handler.State != ToolState.SelectingTool)
            {
                return true;
            }
            if (tryCreateSliceBody)
            {
                CreateSliceDisplay();
            }
            // There are four styles: highlighted and selected, highlighted only, selected only,
            // and none.
            SelectionStyle selectionStyle = (highlight ? (Selected ? new SelectionStyle(SelectionType.LimitedTransparentHighlightSelection) : new SelectionStyle(SelectionType.TransparentHighlightHidden)) : (Selected ? new SelectionStyle(SelectionType.LimitedTransparentStatic) : SelectionStyle.None));
            Color fillColor = (highlight ? Color.FromArgb(80, Color.White) : Color.FromArgb(70, Color.Black));
            IHasVisualOverride visualOverrides = base.Window.VisualOverrides;
            // A deleted body keeps gray; otherwise the color comes from the body's overlay
            // appearance and visual overrides.
            Color bodyColor = Color.Gray;
            if (!((IDeleteStateProvider)nomBody).IsDeleted)
            {
                bodyColor = base.Window.GetOverlayAppearance(nomBody).ResolveColor(nomBody.GetColor(visualOverrides));
            }
            // Builds the edge color from the body color. A near-zero saturation only gets hue 120
            // and keeps its saturation, while any other color is pushed to full saturation.
            // Lightness is then fixed at 0.85 and alpha at 180, so a pure red body gives a pale,
            // fully saturated red edge.
            ColorHls colorHls = (ColorHls)bodyColor;
            if (colorHls.Saturation < 0.0001)
            {
                colorHls.Hue = 120f;
            }
            else
            {
                colorHls.Saturation = 1f;
            }
            colorHls.Light = 0.85f;
            Color edgeColor = (Color)colorHls;
            edgeColor = Color.FromArgb(180, edgeColor);
            Color outlineColor = Color.FromArgb(150, Color.Black);
            if (wrapper != null)
            {
                IGraphics scene = graphics.OriginalScene;
                // The wrapper transform is applied after the current graphics transform, matching
                // the inverse used for the cursor ray in GetFirstHit.
                Matrix matrix = graphics.Transform * wrapper.Transform;
                bool transformPushed = false;
                if (!matrix.IsIdentity)
                {
                    graphics.PushTransform();
                    graphics.AddTransform(matrix);
                    transformPushed = true;
                }
                // Keeps the previous render state so it can be restored after drawing. Every draw
                // between here and the restore uses this bias/no-cull state.
                int renderState = DxWrapper.Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBiasN4096Slope0Cullnone);
                if (sliceFace != null)
                {
                    // Uses the wrapper's SliceDisplay, which EnsureRendering is expected to have
                    // prepared.
                    scene.DrawFace(wrapper.SliceDisplay, sliceFace, fillColor, selectionStyle);
                    Point3D[] positions;
                    foreach (IEdge edge in sliceFace.Edges)
                    {
                        if (wrapper.SliceDisplay.TryGetEdgeRendering(edge, out positions))
                        {
                            // Each edge is drawn three times: a 3-pixel colored line, then a
                            // 2-pixel dark outline, and then the same outline again with the
                            // z-buffer flag set.
                            scene.DrawLines(positions, 3f, edgeColor);
                            scene.DrawLines(positions, 2f, outlineColor);
                            scene.DrawLines(positions, 2f, outlineColor, useZBuffer: true);
                        }
                    }
                }
                else if (!sliceEdges.IsEmpty())
                {
                    // fillColor is reused here as the line color: the highlight color when
                    // highlighted, otherwise the derived edge color.
                    fillColor = (highlight ? GraphicsScene.HighlightColor : edgeColor);
                    Point3D[] positions;
                    foreach (IEdge sliceEdge in sliceEdges)
                    {
                        if (wrapper.TryGetEdgePolyline(sliceEdge, out positions))
                        {
                            scene.DrawLine(positions, 3f, fillColor);
                            scene.DrawLine(positions, 2f, outlineColor);
                            scene.DrawLine(positions, 2f, outlineColor, useZBuffer: true);
                        }
                    }
                }
                // Restores state in reverse order: render state first, then the pushed transform.
                DxWrapper.Gx.Device.SetRenderState(renderState);
                if (transformPushed)
                {
                    graphics.PopTransform();
                }
            }
            return true;
        }

        public ISurface SlicePlaneOrCylinder => slicePlaneOrCyl;

        public IFace SliceFace => sliceFace;

        public INominalBody NomBody => nomBody;

        /// <summary>
        /// Callers get a read-only view, so the edge group cannot be changed from outside.
        /// </summary>
        public ICollection<IEdge> SliceEdges => sliceEdges.AsReadOnly();

        public IntersectionGraphWrapper Wrapper => wrapper;

        /// <summary>
        /// The flag is cleared before the call, so a failing or null wrapper is not retried on
        /// every frame.
        /// </summary>
        private void CreateSliceDisplay()
        {
            tryCreateSliceBody = false;
            wrapper?.EnsureRendering();
        }

        /// <summary>
        /// TryDispose returning true means the shared wrapper is finished with, and only then is
        /// the reference dropped. Otherwise the field keeps pointing at the wrapper.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (wrapper != null && wrapper.TryDispose())
            {
                wrapper = null;
            }
        }
    }
}
