/*
 * Drives an interactive tool that spreads a part's components out along a picked axis. It steps
 * through selecting a component, selecting an axis, dragging along the direction or picking an
 * anchor, and completing. Mouse handlers move the Step state machine forward, record drag rays and
 * anchors, and update the context selection, while the Step setter resets the state that belongs
 * to each step. Render calls PlacementAlongAxis as a dry run on every frame to draw predicted
 * boxes, direction arrows and zoom extents. Complete calls it for real inside a ModifyCommand, so
 * it writes active-configuration transforms. Spacing comes from ExplodeSpacing or
 * ExplodeSpacingValue, and Depth limits how far GetComponents walks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Win32;

#pragma warning disable SA1649  // File name should match first type name
namespace OblaLio.UserInterface
#pragma warning restore SA1649  // File name should match first type name
{
    /// <summary>
    /// The interaction handler for AutoPlacementAlongAxisTool.
    /// </summary>
    internal class AutoPlacementAlongAxisToolHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, IEscapeHandler, ICustomRender
    {
        /// <summary>
        /// Position of the last accepted left mouse-up. Half of int.MaxValue works as a "none yet"
        /// value: it is far enough from any screen coordinate that the 5-pixel repeat test in
        /// OnMouseUp fails, yet small enough that subtracting a screen coordinate cannot overflow.
        /// </summary>
        private int lastMouseUpX = int.MaxValue / 2, lastMouseUpY = int.MaxValue / 2;
        /// <summary>
        /// The picked object whose geometry supplied the axis. It is set once in SelectAxis and
        /// cleared by the Step setter or when Render finds it deleted. Complete and the Complete
        /// button both need it to be non-null.
        /// </summary>
        private IEvaluation evalWithAxis;
        /// <summary>
        /// Part configuration whose active-configuration transforms are read and written.
        /// TryGetConfigurableRootWithActiveConfiguration sets it, and leaves it null when no active
        /// configuration exists.
        /// </summary>
        private IConfigurable configurableRoot;
        /// <summary>
        /// Axis line taken from the geometry of the object picked in SelectAxis. IsValid sets it as
        /// a side effect, so hovering over a candidate during SelectAxis already replaces it.
        /// </summary>
        private ILine axis;
        /// <summary>
        /// Component whose source part is spread out. When it is null, PlacementAlongAxis uses the
        /// whole root part.
        /// </summary>
        private IEvaluation componentToExplode;
        /// <summary>
        /// Drag offset produced by the latest PlacementAlongAxis call that had a non-identity
        /// translation. OnMouseUp copies it into startShiftTransform so that the next drag starts
        /// from it.
        /// </summary>
        private Matrix lastShiftTransform;
        /// <summary>
        /// Offset carried over from earlier drags. PlacementAlongAxis composes it with the current
        /// drag, so repeated drags accumulate instead of restarting from zero.
        /// </summary>
        private Matrix startShiftTransform;
        /// <summary>
        /// Face, edge or component picked during a move step. PlacementAlongAxis keeps the group
        /// that contains it fixed instead of the middle group.
        /// </summary>
        private IEvaluation anchorSelection;
        /// <summary>
        /// Cursor rays at the press and at the latest drag position. Their origins, projected onto
        /// the axis, give the drag translation. Both are null when no drag is under way.
        /// </summary>
        private ILine startRay;
        private ILine endRay;
        /// <summary>
        /// Cursor position at the left press. OnMouseMove ignores movement until the cursor is at
        /// least 5 pixels away from it on either axis.
        /// </summary>
        private int? lastMouseX, lastMouseY;
        /// <summary>
        /// Union of every box drawn for moved components on the last Render. It is reset at the
        /// start of each Render and is returned by GetRenderingBoundBox.
        /// </summary>
        private Box renderingBoundBox = Box.Empty;
        /// <summary>
        /// Flag that ProcessEscape reports and then resets.
        /// </summary>
        private bool processEscape = false;
        /// <summary>
        /// Requests that the next Render moves every scene projection to the zoom extents of
        /// renderingBoundBox. The second flag forces the change even when it would zoom in.
        /// </summary>
        private bool setNewRenderingBoundBoxExtentsProjection = false;
        private bool enforceNewRenderingBoundBoxExtentsProjectio = false;
        private AutoPlacementAlongAxisToolStep step;
        /// <summary>
        /// Static, so it is shared by every handler instance. It guards AbortTool against being
        /// entered again while CancelTool pumps messages.
        /// </summary>
        private static bool abortAutoPlacementAlongAxisToolInProgress = false;
        /// <summary>
        /// Hovered object, kept only when it is valid for the current step.
        /// </summary>
        private IEvaluation currentContextPreselection;
        /// <summary>
        /// Preset or custom spacing kind, together with the numeric value that PlacementAlongAxis
        /// divides by 10 and uses as a multiple of the average group length. The two properties
        /// below keep the pair in step.
        /// </summary>
        private ExplodeSpacingType explodeSpacing;
        private int explodeSpacingValue;

        /// <summary>
        /// Data for one component, measured once per PlacementAlongAxis call: its world box center,
        /// that center projected onto the axis and expressed in the axis frame, and the near and
        /// far parameters of its box projected onto the axis line. The near and far parameters give
        /// each group its length.
        /// </summary>
        private class ComponentBBoxInfo
        {
            public IComponent Component { get; private set; }

            public Point3D BoxCenter { get; private set; }

            public Point3D ProjectedBoxCenter { get; private set; }

            public double NearParam { get; private set; }

            public double FarParam { get; private set; }

            public ComponentBBoxInfo(IComponent component, Point3D boxCenter, Point3D projectedBoxCenter, double nearParam, double farParam)
            {
                Component = component;
                BoxCenter = boxCenter;
                ProjectedBoxCenter = projectedBoxCenter;
                NearParam = nearParam;
                FarParam = farParam;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see> <cref>AutoPlacementAlongAxisToolHandler</cref> </see> class.
        ///
        /// Constructor of the handler for processing.
        /// All UI event handling methods and helper methods for this handler are located here.
        /// </summary>
        /// <param name="window">
        /// The target window.
        /// </param>
        public AutoPlacementAlongAxisToolHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// ValidateSelection and process the selected geometrical object or continue move.
        /// </summary>
        /// <param name="eventArgs">MouseHandlerEventArgs.</param>
        /// <param name="cursorRay">ICursorRay.</param>
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // A new press makes the next mouse-up count as fresh, even if it lands near the
            // previous one.
            this.lastMouseUpX = int.MaxValue / 2;
            this.lastMouseUpY = int.MaxValue / 2;
            if (eventArgs.Button == MouseButtons.Left)
            {
                // Start and end rays begin equal, so PlacementAlongAxis applies no drag
                // translation until a move has registered.
                this.startRay = this.endRay = cursorRay.Ray;
                this.lastMouseX = cursorRay.CursorPoint.X;
                this.lastMouseY = cursorRay.CursorPoint.Y;
            }
        }

        /// <summary>
        /// Continue moving of a selected target.
        /// </summary>
        /// <param name="eventArgs">MouseHandlerEventArgs.</param>
        /// <param name="cursorRay">ICursorRay.</param>
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // During the move steps, each mouse move redraws so that the preview follows hover
            // changes.
            if (this.StepIsMoveAlongDirectionOrAnchor)
            {
                this.Window.UpdateScenes(UpdateSceneType.AllGraphics);
            }

            // Returns to axis selection if Complete was reached without an axis and the state has
            // not moved on since.
            if (this.Step == AutoPlacementAlongAxisToolStep.Complete && this.evalWithAxis == null)
            {
                this.Step = AutoPlacementAlongAxisToolStep.SelectAxis;
                return;
            }

            // Divide out movements that are too small to register and invoke commands with a 5 pixel smoothing factor
            if (!this.lastMouseX.HasValue || !this.lastMouseY.HasValue || Math.Abs(this.lastMouseX.Value - eventArgs.X) < 5 && Math.Abs(this.lastMouseY.Value - eventArgs.Y) < 5)
            {
                return;
            }

            // Only a left-button drag in a move step with a known axis updates the end ray. The
            // forced Refresh plus UpdateScenes makes Render's dry run show the new offset at once.
            if (this.startRay != null && eventArgs.Button == MouseButtons.Left && this.StepIsMoveAlongDirectionOrAnchor && this.axis != null)
            {
                this.endRay = cursorRay.Ray;
                this.Window.Control.Refresh(); // show the changes immediately
                this.Window.UpdateScenes(UpdateSceneType.AllGraphics);
            }
        }

        /// <summary>
        /// The mouse up event.
        /// </summary>
        /// <param name="eventArgs"> mouse event args. </param>
        /// <param name="cursorRay"> cursor ray. </param>
        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Treats a mouse-up within 5 pixels of the last accepted one as a repeat and drops it
            // later on.
            bool mouseUpNotChanged = Math.Abs(this.lastMouseUpX - eventArgs.X) < 5 && Math.Abs(this.lastMouseUpY - eventArgs.Y) < 5;

            // A cursor point of (0,0) is treated as having no position: the stored position is
            // reset and the event is never a repeat.
            if (cursorRay.CursorPoint.X != 0 || cursorRay.CursorPoint.Y != 0)
            {
                this.lastMouseUpX = eventArgs.X;
                this.lastMouseUpY = eventArgs.Y;
            }
            else
            {
                mouseUpNotChanged = false;
                this.lastMouseUpX = int.MaxValue / 2;
                this.lastMouseUpY = int.MaxValue / 2;
            }

            // Acts only on a clean left-button release with no other button still held, and not on
            // a repeat.
            if (eventArgs.Button != MouseButtons.Left || ((CursorRay)cursorRay).View.IsAnyMouseButtonDown || mouseUpNotChanged)
            {
                return;
            }

            // The preselection is consumed here and cleared from the context, so the same hover is
            // not reused by a later click.
            IEvaluation selection = this.CurrentContextPreselection;
            this.CurrentContext.Preselection = null;

            if (!NominalHelper.IsAlive(selection))
            {
                selection = null;
            }

            // In a move step, a click that has a target picks a new anchor and drops the last
            // shift. Every click in a move step also stores the current shift as the base for the
            // next drag and ends the drag.
            if (this.StepIsMoveAlongDirectionOrAnchor)
            {
                if (selection != null)
                {
                    this.anchorSelection = selection;
                    if (this.anchorSelection != null)
                    {
                        this.lastShiftTransform = null;
                    }
                }

                this.startShiftTransform = this.lastShiftTransform;
                this.startRay = this.endRay = null;
            }

            try
            {
                // IsValid depends on the current step. In SelectComponent the click becomes the
                // component and the step jumps straight to MoveAlongDirection if an axis is
                // already known. In SelectAxis the click becomes the axis source. Clicks in other
                // steps change no step.
                if (this.IsValid(selection, true))
                {
                    if (this.Step == AutoPlacementAlongAxisToolStep.SelectComponent)
                    {
                        this.componentToExplode = selection;
                        this.Step = this.evalWithAxis != null
                            ? AutoPlacementAlongAxisToolStep.MoveAlongDirection
                            : AutoPlacementAlongAxisToolStep.SelectAxis;
                    }
                    else if (this.Step == AutoPlacementAlongAxisToolStep.SelectAxis && this.evalWithAxis == null)
                    {
                        this.evalWithAxis = selection;
                        this.Step = AutoPlacementAlongAxisToolStep.MoveAlongDirection;
                    }
                }
            }
            finally
            {
                // Runs even if validation or the step change throws, so the context selection
                // always ends up as the clicked object or empty.
                this.SetSelection(selection);
            }
        }

        /// <summary>
        /// Gets a value indicating whether UpdateSelection should be called before this handler.
        ///
        /// Get update selection status.
        /// </summary>
        /// <value>
        /// <c>true</c> if update selection first; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateSelectionFirst
        {
            // Always true, which asks for the selection update before this handler runs.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Process processKeyDown.
        /// </summary>
        /// <param name="e">KeyEventArgs.</param>
        /// <returns>
        /// if to use processKeyDown.
        /// </returns>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            // Escape cancels the whole tool. Every key is reported back as true.
            if (e.KeyCode == Keys.Escape)
            {
                this.AbortTool();
            }

            return true;
        }

        /// <summary>
        /// Process processKeyPress.
        /// </summary>
        /// <param name="e">KeyPressEventArgs.</param>
        /// <returns>
        /// if to use processKeyPress.
        /// </returns>
        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Process processKeyUp.
        /// </summary>
        /// <param name="e">KeyEventArgs.</param>
        /// <returns>
        /// if to use processKeyUp.
        /// </returns>
        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Processes the escape key.
        /// </summary>
        /// <returns>If or not to process the escape key.</returns>
        public bool ProcessEscape()
        {
            // Reports the flag once and clears it, so a second call returns false until the flag
            // is set again.
            try
            {
                return this.processEscape;
            }
            finally
            {
                this.processEscape = false;
            }
        }

        /// <summary>
        /// Unites the display boxes of all visible bodies in every part walked from the component's
        /// source occurrence. Each body box is placed through its transform from master. A dead
        /// component, a dead source or no visible bodies gives Box.Empty.
        /// </summary>
        private static Box GetBoundingBox(IComponent component)
        {
            Box result = Box.Empty;

            if (!NominalHelper.IsAlive(component))
            {
                return result;
            }

            IPartOcc sourcePartOcc = component.SourceOccurrence;
            if (!NominalHelper.IsAlive(sourcePartOcc))
            {
                return result;
            }

            // Visibility is judged against the active window's overrides, not the handler's own
            // window.
            IHasVisualOverride visualOverrides = InteractionWindow.ActiveWindow.VisualOverrides;
            foreach (IPart part in ((IPart)sourcePartOcc).WalkParts)
            {
                foreach (INominalBody body in part.Bodies)
                {
                    if (AppearanceHelper.IsVisible(body, visualOverrides))
                    {
                        IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
                        Matrix bodyTransform = TransformOcc.GetTransformFromMaster(body);
                        result = Box.Unite(result, bodyDisplay.GetBoundingBox(bodyTransform));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Render the geometry whether visibility or in place.
        /// </summary>
        /// <param name="render">
        /// ISelectionGraphics to display. It can be in place, or in the new window.
        /// </param>
        /// <param name="pixelSize">
        /// Size of a pixel.
        /// </param>
        /// <param name="highLight">
        /// It should be false for any component.
        /// </param>
        /// <returns>
        /// false
        /// </returns>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The box is rebuilt from scratch on every frame, so it describes only the current
            // preview.
            this.renderingBoundBox = Box.Empty;
            DesignWindow designWindow = this.Window as DesignWindow;
            if (designWindow != null)
            {
                // Refreshes configurableRoot on every frame from the design window's root part.
                // Drawing then happens only for a non-drawing-view root with an active
                // configuration.
                this.TryGetConfigurableRootWithActiveConfiguration(designWindow.RootPart);
            }

            GraphicsScene scene = this.Window.ActiveView;
            if (this.configurableRoot != null && !(this.configurableRoot is IDrawingView))
            {
                Box boundBoxPart = Box.Empty;
                Color renderColor = Color.FromArgb(25, 10, 10, 255);
                Color color2 = Color.FromArgb(50, 10, 10, 150);
                Color activeArrowColor = Color.FromArgb(80, 10, 10, 150);

                // References to deleted objects are dropped before drawing, so later steps see
                // null instead of a dead object.
                if (this.componentToExplode != null && this.componentToExplode.IsDeleted)
                {
                    this.componentToExplode = null;
                }

                if (this.evalWithAxis != null && this.evalWithAxis.IsDeleted)
                {
                    this.evalWithAxis = null;
                }

                var translations = new List<Tuple<IComponent, Matrix>>();

                // Dry run: collects the per-component world transforms without changing the model.
                // An empty list means the layout could not be built, for example because there
                // were fewer than two usable components.
                if (this.StepIsMoveAlongDirectionOrAnchor)
                {
                    this.PlacementAlongAxis(noop: true, translations: translations);
                }

                if (this.componentToExplode != null || this.CurrentContextPreselection is IComponent)
                {
                    // The chosen component wins over the hovered one. Its child boxes are outlined
                    // only while picking an axis or while a move step has no layout to show.
                    IComponent c = this.componentToExplode as IComponent ?? this.CurrentContextPreselection as IComponent;

                    if (c != null)
                    {
                        boundBoxPart = GetBoundingBox(c);

                        foreach (IComponent comp in c.SourceOccurrence.Components)
                        {
                            Box box = GetBoundingBox(comp);
                            if (this.Step == AutoPlacementAlongAxisToolStep.SelectAxis ||
                                this.StepIsMoveAlongDirectionOrAnchor && translations.Count == 0)
                            {
                                if (!box.IsEmpty)
                                {
                                    scene.DrawBox(box, Color.FromArgb(0, 0, 0, 0), Color.FromArgb(100, 255, 0, 0), -2.0f, true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the hovered object passed the IComponent test above
                        // but the cast gave null. The outline then covers all components of the
                        // root part.
                        IPart part = this.configurableRoot as IPart;
                        foreach (IComponent component in part.Components)
                        {
                            boundBoxPart = Box.Unite(boundBoxPart, GetBoundingBox(component));
                        }
                    }

                    if (!boundBoxPart.IsEmpty)
                    {
                        scene.DrawBox(boundBoxPart, renderColor, color2, -2.0f, true);
                    }
                }
                else if (this.CurrentContextPreselection != null)
                {
                    // Hovering over a non-component object, such as a face carrying an axis,
                    // outlines every root component and their union.
                    IPart part = this.configurableRoot as IPart;
                    foreach (IComponent component in part.Components)
                    {
                        var box = GetBoundingBox(component);
                        if (this.Step == AutoPlacementAlongAxisToolStep.SelectAxis ||
                            this.StepIsMoveAlongDirectionOrAnchor && translations.Count == 0)
                        {
                            if (!box.IsEmpty)
                            {
                                scene.DrawBox(box, Color.FromArgb(0, 0, 0, 0), Color.FromArgb(100, 255, 0, 0), -2.0f, true);
                            }
                        }

                        boundBoxPart = Box.Unite(boundBoxPart, box);
                    }

                    if (!boundBoxPart.IsEmpty)
                    {
                        scene.DrawBox(boundBoxPart, renderColor, color2, -2.0f, true);
                    }
                }

                // Arrows start from the chord that the axis line through the box center cuts
                // through the box. For a chord of length 10 along a unit direction, each arrow
                // runs from 0.5 to 6 units from the center, one pointing each way.
                if (this.StepIsMoveAlongDirectionOrAnchor && !boundBoxPart.IsEmpty)
                {
                    Point3D center = boundBoxPart.Center;
                    Direction dir = this.axis.Direction;
                    var infLine = new Line(center, dir);
                    double minT, maxT;
                    if (boundBoxPart.Intersect(infLine, out minT, out maxT))
                    {
                        var interval = Interval.CreatePositive(minT, maxT);
                        double params1Length = TrimmedCurve.Create(infLine, interval).Length;
                        scene.DrawArrow(boundBoxPart.Center + 0.05 * params1Length * dir, boundBoxPart.Center + 0.6 * params1Length * dir, pixelSize * 3.0, activeArrowColor, true);
                        scene.DrawArrow(boundBoxPart.Center - 0.05 * params1Length * dir, boundBoxPart.Center - 0.6 * params1Length * dir, pixelSize * 3.0, activeArrowColor, true);
                        // The pull-direction hint appears only in MoveAlongDirection, not in
                        // Anchor.
                        if (this.Step == AutoPlacementAlongAxisToolStep.MoveAlongDirection)
                        {
                            scene.DrawPullDirection(
                                boundBoxPart.Center,
                                dir,
                                1.0,
                                CursorHintFlags.Directional,
                                activeArrowColor);
                        }
                    }

                    // Each collected transform is applied to the component's box, and the result
                    // is drawn and added to renderingBoundBox.
                    foreach (var translation in translations)
                    {
                        IComponent component = translation.Item1;
                        Box box = GetBoundingBox(component);
                        if (!box.IsEmpty)
                        {
                            box = translation.Item2 * box;
                            scene.DrawBox(box, Color.FromArgb(0, 0, 0, 0), Color.FromArgb(100, 255, 0, 0), -2.0f, true);

                            this.renderingBoundBox += box;

                            // Other instances of the same master move the same way. The moved box
                            // is taken back into master space through the inverse of this
                            // instance's transform and then placed by each sibling's own transform
                            // from master.
                            ITransformOcc transform = component as ITransformOcc;
                            if (transform != null)
                            {
                                IPart part = this.configurableRoot as IPart;
                                IComponent master = Occurrence.GetMaster(component);

                                Matrix xf = transform.TransformFromMaster;
                                foreach (IComponent comp in ComponentHelper.WalkComponents(part))
                                {
                                    ITransformOcc compXf = comp as ITransformOcc;
                                    if (compXf != null && component != comp && Occurrence.GetMaster(comp) == master)
                                    {
                                        Box masterInstanceBox = xf.Inverse * box;
                                        Box box2 = compXf.TransformFromMaster * masterInstanceBox;
                                        scene.DrawBox(box2, Color.FromArgb(0, 0, 0, 0), Color.FromArgb(100, 255, 0, 0), -2.0f, true);
                                        this.renderingBoundBox += box2;
                                    }
                                }
                            }
                        }
                    }

                    // A one-shot request. The projection changes only when forced or when the new
                    // extents have a smaller scale than the current projection. The rotation is
                    // kept, so the view turns no differently.
                    if (this.setNewRenderingBoundBoxExtentsProjection)
                    {
                        this.setNewRenderingBoundBoxExtentsProjection = false;
                        foreach (GraphicsScene scene2 in this.Window.Scenes)
                        {
                            Matrix rotationMatrix = scene2.Projection.RotationElement;
                            Matrix newZoomMatrix = scene2.GetZoomExtentsProjection(this.renderingBoundBox, rotationMatrix, true);
                            if (this.enforceNewRenderingBoundBoxExtentsProjectio ||
                               (scene2.Projection != newZoomMatrix && scene2.Projection.Scale > newZoomMatrix.Scale))
                            {
                                // Calculate new zoom extents
                                scene2.Projection = newZoomMatrix;
                            }
                        }

                        this.enforceNewRenderingBoundBoxExtentsProjectio = false;
                    }
                }
            }

            // The axis source is drawn as the primary selection in every step once it is known,
            // even when nothing else is drawn.
            if (this.evalWithAxis != null)
            {
                render.DrawObject(this.evalWithAxis, SelectionStyle.Primary);
            }

            // Always false.
            return false;
        }

        /// <summary>
        /// This set the bound box calculated in Render intor Scene.Projection. Call this once after when the user mouses up to complete step. Render does not normally update the Scene.Projection so the user does not get to see the whole result.
        ///
        /// This is called by AutoPlacementAlongAxisTool because Scene.Projection cannot be updated in Render method.
        /// </summary>
        internal void SetNewRenderingBoundBoxExtentsProjection(bool enforceNewRenderingBoundBoxExtentsProjectio = false)
        {
            // The flags are consumed by the next Render in a move step, which moves the
            // projections there.
            this.setNewRenderingBoundBoxExtentsProjection = true;
            this.enforceNewRenderingBoundBoxExtentsProjectio = enforceNewRenderingBoundBoxExtentsProjectio;
        }

        /// <summary>
        /// Get RenderingBoundBox.
        /// </summary>
        /// <param name="trans">
        /// A rotation transform.
        /// </param>
        /// <returns>
        /// RenderingBoundBox.
        /// </returns>
        public override Box GetRenderingBoundBox(Matrix trans)
        {
            // Ignores the rotation and returns the box from the last Render.
            return this.renderingBoundBox;
        }

        /// <summary>
        /// Walks up the parent chain to the first IPart and uses its configurable root. On any
        /// failure the root is left null and false is returned, so callers can rely on the field
        /// matching the result.
        /// </summary>
        private bool TryGetConfigurableRootWithActiveConfiguration(IEvaluation evaluation)
        {
            this.configurableRoot = null;
            IPart part = null;
            for (IEvaluation e = evaluation; e != null; e = e.Parent)
            {
                part = e as IPart;
                if (part != null)
                {
                    break;
                }
            }

            if (!NominalHelper.IsAlive(part))
            {
                return false;
            }

            this.configurableRoot = part.ConfigurableRoot;
            if (!this.configurableRoot.HasActiveConfiguration)
            {
                this.configurableRoot = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rules depend on the step. SelectComponent needs a part or component master source with
        /// more than one component. SelectAxis needs geometry with an axis inside a part with an
        /// active configuration, and stores that axis. Anchor accepts faces, edges and components.
        /// MoveAlongDirection, Complete and dead targets are always rejected.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool preselection)
        {
            if (!NominalHelper.IsAlive(target))
            {
                return false;
            }

            if (this.step == AutoPlacementAlongAxisToolStep.SelectComponent)
            {
                // There must be at least 2 components in the list for this to work, otherwise there isn't much point in exploding.
                IPart part = null;
                // A component is judged by its master's source part, so every instance of the same
                // master passes or fails alike.
                if (target is IComponent comp)
                {
                    part = Occurrence.GetMaster(comp).Source;
                }
                else
                {
                    part = target as IPart;
                }
                return part != null && part.Components.Count > 1;
            }
            else if (this.step == AutoPlacementAlongAxisToolStep.SelectAxis)
            {
                // Cleared first, so a rejected candidate also removes the axis kept from an
                // earlier hover.
                this.axis = null;

                var geometric = target as IGeometric;
                if (geometric == null)
                {
                    return false;
                }

                IGeometry geometry;
                if (!geometric.TryGetGeometry(out geometry))
                {
                    return false;
                }

                var part = geometry as IHasAxis;
                if (part == null)
                {
                    return false;
                }

                // Also refreshes configurableRoot from the target's own part chain.
                if (!this.TryGetConfigurableRootWithActiveConfiguration(target))
                {
                    return false;
                }

                this.axis = part.Axis;
                return true;
            }
            else if (this.step == AutoPlacementAlongAxisToolStep.Anchor)
            {
                if (target is INominalFace || target is INominalEdge || target is IComponent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets or sets Step.
        /// </summary>
        /// <value>
        /// Step set or Get.
        /// </value>
        internal AutoPlacementAlongAxisToolStep Step
        {
            get
            {
                return this.step;
            }

            // The setter is the reset point for each step. Selecting a component clears the
            // component and axis. Selecting an axis clears only the axis. Entering a move step
            // clears the drag, shift and anchor state and forces a zoom to the preview.
            set
            {
                this.step = value;
                if (this.step == AutoPlacementAlongAxisToolStep.SelectComponent)
                {
                    this.componentToExplode = null;
                    this.axis = null;
                    this.evalWithAxis = null;
                }
                else if (this.step == AutoPlacementAlongAxisToolStep.SelectAxis)
                {
                    this.axis = null;
                    this.evalWithAxis = null;
                }
                else if (this.StepIsMoveAlongDirectionOrAnchor)
                {
                    this.lastShiftTransform = this.startShiftTransform = null;
                    this.anchorSelection = null;
                    this.startRay = this.endRay = null;
                    this.SetNewRenderingBoundBoxExtentsProjection(true);
                }
                else if (this.step == AutoPlacementAlongAxisToolStep.Complete)
                {
                    // Complete sets Step back to SelectComponent from inside this setter when its
                    // guard passes, so the final step is SelectComponent rather than Complete.
                    this.Complete();
                }

                // Returns keyboard focus to the view and raises an idle event. Each of the five
                // steps ends with both.
                UnsafeNativeMethods.SetFocus(this.Window.ActiveView.Handle);
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }
        }

        private void Complete()
        {
            // Without a live axis source, an axis and a configured root, nothing is applied and
            // the step stays at Complete. OnMouseMove then moves it back to SelectAxis if the axis
            // source is null.
            if (!NominalHelper.IsAlive(this.evalWithAxis) || this.axis == null || this.configurableRoot == null)
            {
                return;
            }

            // Runs the real placement as one modifying command, so the transforms set on every
            // group land together. The tool then restarts at component selection.
            ModifyCommand.Execute(() => this.PlacementAlongAxis(noop: false), Resources.AutoPlacementAlongAxisToolCommandText);
            this.Step = AutoPlacementAlongAxisToolStep.SelectComponent;
        }

        /// <summary>
        /// Gets hint.
        /// </summary>
        /// <value>
        /// It returns a string to show.
        /// </value>
        internal string Hint
        {
            get
            {
                if (this.Step == AutoPlacementAlongAxisToolStep.SelectComponent)
                {
                    return Resources.AutoPlacementAlongAxisToolSelectComponentHint;
                }

                if (this.Step == AutoPlacementAlongAxisToolStep.SelectAxis)
                {
                    return Resources.AutoPlacementAlongAxisToolSelectAxisHint;
                }

                if (this.Step == AutoPlacementAlongAxisToolStep.MoveAlongDirection)
                {
                    return Resources.AutoPlacementAlongAxisToolMoveAlongDirectionHint;
                }

                if (this.Step == AutoPlacementAlongAxisToolStep.Anchor)
                {
                    return Resources.AutoPlacementAlongAxisToolAnchorHint;
                }

                if (this.Step == AutoPlacementAlongAxisToolStep.Complete)
                {
                    return Resources.AutoPlacementAlongAxisToolCompleteHint;
                }

                // Fallback for any step value not matched above.
                return "?";
            }
        }

        /// <summary>
        /// Abort current step.
        /// </summary>
        internal void AbortTool()
        {
            if (this.Window == null)
            {
                return;
            }

            // The command highlight list is cleared even when the cancel itself is skipped.
            this.Window.ActiveView.ApplyCommandHighlightList.Clear();

            /// Re-entrant Abort is a problem, when a modeless dialog exists (e.g. Properties)
            /// Control.Invoke does a message-pump which processes the Escape key up again.
            if (abortAutoPlacementAlongAxisToolInProgress || InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            try
            {
                abortAutoPlacementAlongAxisToolInProgress = true;
                if (InteractionWindow.ActiveWindow != null && this.Window != null)
                {
                    // Cancels whatever tool is active in this window through the tool manager.
                    ToolManager.Instance.CancelTool(this.Window.ActiveTool, this.Window);
                }
            }
            finally
            {
                abortAutoPlacementAlongAxisToolInProgress = false;
            }
        }

        /// <summary>
        /// Set Selection.
        /// </summary>
        internal void SetSelection(IEvaluation evaluationIn = null)
        {
            // Replaces the context selection with a list holding zero or one object. Validation is
            // suspended while the list is assigned.
            var evaluation = new List<IEvaluation>();

            if (evaluationIn != null)
            {
                evaluation.Add(evaluationIn);
            }

            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                this.CurrentContext.Selection = evaluation;
            }
        }

        internal bool IsCompleteButtonAllowed
        {
            get
            {
                // Completing needs only a known axis source.
                return this.evalWithAxis != null;
            }
        }

        internal bool IsSelectDirectionButtonAllowed
        {
            get
            {
                // Direction selection is offered once a component is chosen and the tool has left
                // component selection.
                return this.componentToExplode != null && this.Step != AutoPlacementAlongAxisToolStep.SelectComponent;
            }
        }

        internal IEvaluation CurrentContextPreselection
        {
            get
            {
                return this.currentContextPreselection;
            }

            set
            {
                // Hovering over the same object again keeps the existing value. Any other object
                // is stored only if IsValid accepts it for the current step, and null otherwise.
                // In SelectAxis, the check also updates the axis.
                if (this.currentContextPreselection == value)
                {
                    return;
                }

                this.currentContextPreselection = null;

                if (!this.IsValid(value, true))
                {
                    return;
                }

                this.currentContextPreselection = value;
            }
        }

        internal ExplodeSpacingType ExplodeSpacing
        {
            get
            {
                return this.explodeSpacing;
            }

            // Close, Normal and Wide set the preset values 7, 39 and 112. For any other kind, a
            // value that still equals a preset is recomputed through the SpacingSliderValue and
            // ExplodeSpacingValue extensions with the slider position plus one. The field is
            // written directly, so the kind stays as set.
            set
            {
                this.explodeSpacing = value;
                if (this.explodeSpacing == ExplodeSpacingType.Close)
                {
                    this.explodeSpacingValue = 7;
                }
                else if (this.explodeSpacing == ExplodeSpacingType.Normal)
                {
                    this.explodeSpacingValue = 39;
                }
                else if (this.explodeSpacing == ExplodeSpacingType.Wide)
                {
                    this.explodeSpacingValue = 112;
                }
                else if (this.explodeSpacingValue == 7 || this.explodeSpacingValue == 39 || this.explodeSpacingValue == 112)
                {
                    this.explodeSpacingValue = (this.ExplodeSpacingValue.SpacingSliderValue() + 1).ExplodeSpacingValue();
                }
            }
        }

        internal int ExplodeSpacingValue
        {
            get
            {
                return this.explodeSpacingValue;
            }

            // Maps values back to kinds: 7, 39 and 112 give the presets and every other value
            // gives Custom. Setting 39 therefore reports Normal.
            set
            {
                this.explodeSpacingValue = value;
                if (value == 7)
                {
                    this.explodeSpacing = ExplodeSpacingType.Close;
                }
                else if (value == 39)
                {
                    this.explodeSpacing = ExplodeSpacingType.Normal;
                }
                else if (value == 112)
                {
                    this.explodeSpacing = ExplodeSpacingType.Wide;
                }
                else
                {
                    this.explodeSpacing = ExplodeSpacingType.Custom;
                }
            }
        }

        /// <summary>
        /// Depth limit passed to GetComponents. At 0 or less, no components are found and placement
        /// does nothing.
        /// </summary>
        internal int Depth { get; set; }

        /// <summary>
        /// Returns a collection of Components in a walking chain.
        /// Not walking beyond the specified depth or including components already traversed.
        /// </summary>
        private static IEnumerable<IComponent> GetComponents(IPart part, int depth, Set<IComponent> components = null)
        {
            // A single set is shared across the whole recursion, so a component is yielded at most
            // once even when it is reached along more than one path.
            if (components == null)
            {
                components = new Set<IComponent>();
            }

            if (depth > 0 && NominalHelper.IsAlive(part))
            {
                using (var enumerator = part.Components.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IComponent component = enumerator.Current;

                        // Components without a source occurrence are skipped along with everything
                        // beneath them.
                        if (component.SourceOccurrence == null)
                        {
                            continue;
                        }

                        // Yields components at the last allowed level or with no children. Every
                        // component is still descended into with one less depth. With depth 2, a
                        // top-level component that has children is not yielded, but each of its
                        // direct children is.
                        if ((depth == 1 || component.SourceOccurrence.Components.Count == 0) && !components.Contains(component))
                        {
                            components.Add(component);
                            yield return component;
                        }

                        using (var subEnumerator = GetComponents(component.SourceOccurrence, depth - 1, components).GetEnumerator())
                        {
                            while (subEnumerator.MoveNext())
                            {
                                IComponent child = subEnumerator.Current;

                                yield return child;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes a spaced layout along the axis and either only reports it into translations
        /// (noop) or writes it into the active configuration. Components are grouped by projected
        /// position, a fixed anchor group is chosen, and the other groups are spaced outward from
        /// it by their lengths plus a spacing buffer. The current drag moves all groups together.
        /// </summary>
        private void PlacementAlongAxis(bool noop = false, List<Tuple<IComponent, Matrix>> translations = null)
        {
            if (!this.configurableRoot.TryGetPart(out IPart part))
            {
                return;
            }

            if (!noop)
            {
                // A real run first updates every configuration of the part, before any transforms
                // are read.
                PartDef.UpdateAllConfigurations(part);
            }

            // When the axis source belongs to a drawing view, the axis is brought into model
            // space, so the projections below use model coordinates.
            ILine axis = this.axis;
            var transform = this.evalWithAxis as ITransformOcc;
            if (transform != null)
            {
                IDrawingView drawingView = transform.RootInstance as IDrawingView;
                if (drawingView != null)
                {
                    axis = axis.CreateTransformedCopy(drawingView.TransformToModel);
                }
            }

            // Frame built on the axis. The code then treats X of each projected center, taken back
            // through the inverse, as the position along the axis for sorting and spacing.
            Matrix worldToLine = Matrix.CreateTransformToFrame(axis.Origin, axis.Direction, axis.Direction.ArbitraryPerpendicular);

            var componentA = this.componentToExplode as IComponent;
            IPart partToExplode = componentA?.SourceOccurrence ?? part;
            // Only components with a non-empty visible box take part.
            var components = new List<IComponent>(GetComponents(partToExplode, this.Depth).Where(c => !GetBoundingBox(c).IsEmpty));

            var componentInfoList = new List<ComponentBBoxInfo>();
            foreach (IComponent component in components)
            {
                if (!NominalHelper.IsAlive(component.SourceOccurrence))
                {
                    continue;
                }

                Box bbox = GetBoundingBox(component);
                if (bbox.IsEmpty)
                {
                    continue;
                }

                Point3D boxCenter = bbox.Center;
                Point3D projectedBoxCenter = worldToLine.Inverse * axis.ProjectPoint(boxCenter).Point;
                // Near and far parameters along the axis give the extent of the component's box on
                // that axis.
                bbox.ProjectToLine(axis, out double nearParam, out double farParam);
                componentInfoList.Add(new ComponentBBoxInfo(component, boxCenter, projectedBoxCenter, nearParam, farParam));
            }

            // Fewer than two measurable components leave nothing to spread out.
            if (componentInfoList.Count < 2)
            {
                return;
            }

            // Sorts by position along the axis. Differences that Accuracy counts as zero length
            // compare as equal.
            componentInfoList.Sort(delegate (ComponentBBoxInfo p1, ComponentBBoxInfo p2)
            {
                double val = p1.ProjectedBoxCenter.X - p2.ProjectedBoxCenter.X;
                if (!Accuracy.LengthIsZero(val))
                {
                    return val >= 0 ? 1 : -1;
                }

                return 0;
            });
            var groups = new List<List<ComponentBBoxInfo>>();
            var groupedInfoList = new List<ComponentBBoxInfo>();
            groups.Add(groupedInfoList);
            groupedInfoList.Add(componentInfoList[0]);
            for (int i = 1; i < componentInfoList.Count; i++)
            {
                // Consecutive components with exactly equal projected centers share a group and
                // move together.
                if (componentInfoList[i].ProjectedBoxCenter != componentInfoList[i - 1].ProjectedBoxCenter)
                {
                    groupedInfoList = new List<ComponentBBoxInfo>();
                    groups.Add(groupedInfoList);
                    groupedInfoList.Add(componentInfoList[i]);
                }
                else
                {
                    groupedInfoList.Add(componentInfoList[i]);
                }
            }

            // If every center coincides, there is one group. Each component then becomes its own
            // group in sorted order, so coincident components are still spread out.
            if (groups.Count < 2)
            {
                groups.Clear();
                groupedInfoList.Clear();
                groups.Add(groupedInfoList);
                groupedInfoList.Add(componentInfoList[0]);
                for (int i = 1; i < componentInfoList.Count; i++)
                {
                    groupedInfoList = new List<ComponentBBoxInfo>();
                    groups.Add(groupedInfoList);
                    groupedInfoList.Add(componentInfoList[i]);
                }

                if (groups.Count < 2)
                {
                    return;
                }
            }

            double totalLength = 0;
            var lengthList = new List<double>();
            // A group's length is the span from the smallest near parameter to the largest far
            // parameter among its members.
            foreach (var list in groups)
            {
                double groupProjectedCenterMin = double.MaxValue;
                double groupProjectedCenterMax = double.MinValue;
                foreach (ComponentBBoxInfo info in list)
                {
                    if (groupProjectedCenterMin > info.NearParam)
                    {
                        groupProjectedCenterMin = info.NearParam;
                    }

                    if (groupProjectedCenterMax < info.FarParam)
                    {
                        groupProjectedCenterMax = info.FarParam;
                    }
                }

                double length = Math.Abs(groupProjectedCenterMax - groupProjectedCenterMin);
                totalLength += length;
                lengthList.Add(length);
            }
            // The middle group stays fixed by default: 5 groups give index 2, and 4 groups also
            // give index 2. A picked anchor overrides this only when it is found in some group.
            int anchorIndex = groups.Count / 2;
            if (this.anchorSelection != null)
            {
                if (this.TryGetAnchorIndex(groups, this.anchorSelection, out int anchorIndex2))
                {
                    anchorIndex = anchorIndex2;
                }
            }

            // Spacing is the value divided by 10, times the average group length. For example,
            // value 39 with a total length of 30 over 3 groups gives 3.9 × 10 = 39. A negative
            // result stops the run.
            double spacingBuffer = (this.ExplodeSpacingValue / 10.0) * (totalLength / groups.Count);
            if (spacingBuffer < 0)
            {
                return;
            }

            Matrix translation = Matrix.Identity;
            // The drag is the difference between the start and end ray origins projected onto the
            // axis, so only the part of the cursor movement along the axis counts.
            if (this.startRay != null && this.endRay != null && this.startRay != this.endRay)
            {
                ILine start = this.startRay;
                ILine end = this.endRay;
                if (transform != null)
                {
                    IDrawingView drawingView = transform.RootInstance as IDrawingView;
                    if (drawingView != null)
                    {
                        start = start.CreateTransformedCopy(drawingView.TransformToModel);
                        end = end.CreateTransformedCopy(drawingView.TransformToModel);
                    }
                }

                Point3D startPoint = axis.ProjectPoint(start.Origin).Point;
                Point3D endPoint = axis.ProjectPoint(end.Origin).Point;
                translation = Matrix.CreateTranslation(endPoint - startPoint);
            }

            // Composes the current drag with the shift kept from earlier drags.
            if (this.startShiftTransform != null)
            {
                translation *= this.startShiftTransform;
            }

            if (!translation.IsIdentity)
            {
                this.lastShiftTransform = translation;
            }

            // Walks from the anchor toward lower positions. Each step moves back by half of each
            // neighbouring length plus the spacing. With the anchor at 0 and length 4, a neighbour
            // of length 2 and spacing 1, the neighbour's target is 0 − 3 − 1 = −4.
            Point3D last = groups[anchorIndex][0].ProjectedBoxCenter;
            for (int i = anchorIndex - 1; i > -1; i--)
            {
                last.X -= (lengthList[i + 1] + lengthList[i]) / 2 + spacingBuffer;
                // Offset along the axis that brings the group's first member to its target. Every
                // member of the group gets the same offset.
                double distanceFromAnchor = last.X - groups[i][0].ProjectedBoxCenter.X;
                foreach (ComponentBBoxInfo bboxInfo in groups[i])
                {
                    Point3D point = bboxInfo.BoxCenter + (distanceFromAnchor * axis.Direction);
                    Matrix frame = Matrix.Identity;
                    var xf = bboxInfo.Component as ITransformOcc;
                    if (xf != null)
                    {
                        frame = xf.TransformFromMaster;
                    }

                    // The world transform combines the drag with the spacing offset. It is
                    // reported before the noop check, so the preview and the real run use the same
                    // numbers.
                    Matrix worldTransform = translation * Matrix.CreateTranslation(point - bboxInfo.BoxCenter);
                    translations?.Add(Tuple.Create<IComponent, Matrix>(bboxInfo.Component, worldTransform));
                    // Conjugating by the transform from master turns the world move into the
                    // component's own frame before it is combined with the existing configuration
                    // transform.
                    Matrix localTransform = frame.Inverse * worldTransform * frame;
                    if (noop)
                    {
                        continue;
                    }

                    this.configurableRoot.TryGetActiveConfigurationTransform(bboxInfo.Component, out Matrix modelMatrix);
                    Matrix configTransform = localTransform * modelMatrix;
                    this.configurableRoot.SetActiveConfigurationTransform(bboxInfo.Component, configTransform);
                }
            }

            // The anchor group gets only the drag, so with no drag it stays where it is.
            foreach (ComponentBBoxInfo bboxInfo in groups[anchorIndex])
            {
                translations?.Add(Tuple.Create<IComponent, Matrix>(bboxInfo.Component, translation));
                if (noop)
                {
                    continue;
                }

                Matrix frame = Matrix.Identity;
                var xf = bboxInfo.Component as ITransformOcc;
                if (xf != null)
                {
                    frame = xf.TransformFromMaster;
                }

                Matrix v = translation;
                v = frame.Inverse * v * frame;
                this.configurableRoot.TryGetActiveConfigurationTransform(bboxInfo.Component, out Matrix m);
                Matrix configTransform = v * m;
                this.configurableRoot.SetActiveConfigurationTransform(bboxInfo.Component, configTransform);
            }

            // Starts from the anchor again and walks toward higher positions, mirroring the
            // earlier loop with the signs reversed.
            last = groups[anchorIndex][0].ProjectedBoxCenter;
            for (int i = anchorIndex + 1; i < groups.Count; i++)
            {
                // Accumulates outward: each group's target is the previous target plus half of
                // both lengths plus the spacing.
                last.X += (lengthList[i - 1] + lengthList[i]) / 2 + spacingBuffer;
                double distanceFromAnchor = last.X - groups[i][0].ProjectedBoxCenter.X;
                foreach (ComponentBBoxInfo bboxInfo in groups[i])
                {
                    Point3D point = bboxInfo.BoxCenter + (distanceFromAnchor * axis.Direction);
                    Matrix frame = Matrix.Identity;
                    var xf = bboxInfo.Component as ITransformOcc;
                    if (xf != null)
                    {
                        frame = xf.TransformFromMaster;
                    }

                    Matrix worldTransform = translation * Matrix.CreateTranslation(point - bboxInfo.BoxCenter);
                    translations?.Add(Tuple.Create<IComponent, Matrix>(bboxInfo.Component, worldTransform));
                    Matrix localTransform = frame.Inverse * worldTransform * frame;
                    if (noop)
                    {
                        continue;
                    }

                    this.configurableRoot.TryGetActiveConfigurationTransform(bboxInfo.Component, out Matrix modelMatrix);
                    Matrix configTransform = localTransform * modelMatrix;
                    this.configurableRoot.SetActiveConfigurationTransform(bboxInfo.Component, configTransform);
                }
            }
        }

        /// <summary>
        /// Finds the index of the group that holds the anchor selection.
        ///
        /// A picked component matches its own group or the group of the component that contains it;
        /// a picked face or edge matches the group whose bodies contain it.
        /// </summary>
        private bool TryGetAnchorIndex(List<List<ComponentBBoxInfo>> groups, IEvaluation anchorSelection, out int anchorIndex)
        {
            /// If we picked the component directly
            anchorIndex = 0;
            // Search follows group order and the first match wins. A false return leaves
            // anchorIndex at 0, but the caller then keeps its default.
            if (anchorSelection is IComponent comp)
            {
                for (int i = 0; i < groups.Count; i++)
                {
                    foreach (ComponentBBoxInfo bboxInfo in groups[i])
                    {
                        /// if picked bbox directly return it
                        if (bboxInfo.Component == comp)
                        {
                            anchorIndex = i;
                            return true;
                        }

                        /// if picked a child of one of the BBoxInfo components anchor on the composite component instead
                        foreach (IComponent child in ComponentHelper.WalkComponents(bboxInfo.Component.SourceOccurrence))
                        {
                            if (child == comp)
                            {
                                anchorIndex = i;
                                return true;
                            }
                        }
                    }
                }
            }

            var face = anchorSelection as INominalFace;
            var edge = anchorSelection as INominalEdge;
            // Finds the group whose walked parts have a body containing the picked face or edge.
            if (face != null || edge != null)
            {
                for (int i = 0; i < groups.Count; i++)
                {
                    foreach (ComponentBBoxInfo bboxInfo in groups[i])
                    {
                        /// match up our graphics components assigned to parts with the picked selection
                        foreach (var part in bboxInfo.Component.SourceOccurrence.WalkParts)
                        {
                            foreach (var body in part.Bodies)
                            {
                                if ((face != null && body.Faces.Contains(face)) ||
                                    (edge != null && body.Edges.Contains(edge)))
                                {
                                    anchorIndex = i;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// It returns if the step set the direction or set the anchor.
        /// </summary>
        private bool StepIsMoveAlongDirectionOrAnchor
        {
            get
            {
                // True for MoveAlongDirection and Anchor, the two steps in which the preview
                // layout is built and a drag moves the groups.
                return this.Step == AutoPlacementAlongAxisToolStep.MoveAlongDirection
                    || this.Step == AutoPlacementAlongAxisToolStep.Anchor;
            }
        }
    }
}
