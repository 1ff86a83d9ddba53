/*
 * Runs an interactive tool that adds a gusset to a continuous sheet metal bend. Hovering a valid
 * junction sets the angle option, places the two dimensions held in SmtGussetDimensionScheme and
 * has Render draw a blue outline. Either a click or a value entered into a dimension runs
 * CreateSheetMetalGussetCommand with the current option values. Two UI commands switch between
 * flat and cylindrical gussets and show the matching width or radius input. Depth, width, radius
 * and round radius go into static fields when the options panel is disabled and come back when it
 * is enabled, so they carry across handler instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio;

namespace OblaLio.UserInterface
{
    internal partial class SmtGussetHandler : AbstractSmtBaseHandler
    {
        /// <summary>
        /// Built in the constructor with this handler, so edits to its dimensions come back through
        /// OnSetDimension.
        /// </summary>
        private readonly SmtGussetDimensionScheme dimScheme;
        /// <summary>
        /// Starting option values until the options panel has been closed once; after that the
        /// persistent fields hold whatever was last entered.
        /// </summary>
        private const double DefaultDepth = 0.001;
        private const double DefaultWidth = 0.002;
        private const double DefaultRadius = 0.001;
        private const double DefaultRoundRadius = 0.0001;
        /// <summary>
        /// Static, so all handler instances share them; written only when InitializeToolOptions is
        /// called with enable false.
        /// </summary>
        private static double persistentDepth = DefaultDepth;
        private static double persistentWidth = DefaultWidth;
        private static double persistentRadius = DefaultRadius;
        private static double persistentRoundRadius = DefaultRoundRadius;
        /// <summary>
        /// Created by InitializeToolOptions; UpdatePreview, StartClick, Render and OnSetDimension
        /// use it without a null check, so the options panel must be initialized first.
        /// </summary>
        private SmtGussetHandler.GussetOptionsGroup optionsGroup;
        /// <summary>
        /// These three fields are set together by UpdatePreview; OnSetDimension uses
        /// currentJunction to know where to create the gusset.
        /// </summary>
        private INominalEdge currentGussetEdge;
        private Point3D? currentGussetPoint;
        private ISheetMetalJunction currentJunction;
        private SheetMetalGussetType gussetType = SheetMetalGussetType.Flat;
        public SmtGussetHandler(SmtGussetTool tool) : base(tool.Window)
        {
            this.dimScheme = new SmtGussetDimensionScheme(this, tool.Window.RootUIObject);
        }
        /// <summary>
        /// While Shift is held, hover changes are ignored, so the dimensions stay where they were.
        /// </summary>
        private bool IsAnchoringDimension()
        {
            return ModifierKeyHelper.IsPressed(Keys.Shift);
        }
        /// <summary>
        /// With no edge the dimensions are removed; otherwise they are created or updated and the
        /// scenes redrawn.
        /// </summary>
        private void UpdateDimensions()
        {
            if (this.currentGussetEdge == null)
            {
                this.dimScheme.RemoveDimensions();
                return;
            }
            SmtGussetHandler.CreateDimension(base.Window, this.dimScheme, this.currentGussetEdge, this.currentGussetPoint);
            base.Window.UpdateScenes();
        }
        /// <summary>
        /// Measures from the start of the modeler edge to the target projected onto that edge, so a
        /// point hovered on the face becomes the nearest point on the edge; with no edge or no
        /// target nothing changes.
        /// </summary>
        private static void CreateDimension(IInteractionWindow window, SmtGussetDimensionScheme dimensionScheme, INominalEdge nomEdge, Point3D? targetPoint)
        {
            if (nomEdge == null)
            {
                return;
            }
            if (!targetPoint.HasValue)
            {
                return;
            }
            ITrimmedCurve modelerEdge = ((IDesignEdge)nomEdge).ModelerEdge;
            Point3D basePoint = modelerEdge.StartPoint;
            Point3D value = ((IHasCurve)modelerEdge).ProjectPoint(targetPoint.Value).Point;
            dimensionScheme.CreateDimensionForEdge(window.RootUIObject, nomEdge, basePoint, value);
        }
        protected virtual void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
        }
        /// <summary>
        /// Called from the dimension scheme when a value is edited: Enter creates the gusset at the
        /// point from the current options and removes the dimensions, while any other edit only
        /// moves the cursor to the point.
        /// </summary>
        public void OnSetDimension(bool entered, Point3D point)
        {
            // Nothing has been hovered yet, so there is no junction to attach a gusset to.
            if (this.currentJunction == null)
            {
                return;
            }
            if (entered)
            {
                // All five values are passed whatever the gusset type; the type only controls
                // which of width and radius is visible.
                SheetMetalGussetInfo info = new SheetMetalGussetInfo(new SheetMetalGussetType?(this.gussetType), new double?(this.optionsGroup.WidthInput.Value), new double?(this.optionsGroup.RadiusInput.Value), new double?(this.optionsGroup.AngleInput.Value), new double?(this.optionsGroup.DepthInput.Value), new double?(this.optionsGroup.RoundRadiusInput.Value));
                CreateSheetMetalGussetCommand command = new CreateSheetMetalGussetCommand(base.Window, this.currentJunction, point, info);
                Session.Current.ExecuteCommand(command);
                this.dimScheme.RemoveDimensions();
                return;
            }
            this.CurrentContext.ActiveGraphics.WarpCursor(point);
        }
        /// <summary>
        /// Enabling builds the group, restores the stored values with a minimum of zero and hooks
        /// Loaded to apply input visibility. Disabling saves the values back into the static
        /// fields, unhooks Loaded and disposes the group. The angle is not stored; it is set for
        /// each junction by SetAngleInputValue.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new SmtGussetHandler.GussetOptionsGroup(optionsPanel, this);
                this.optionsGroup.DepthInput.SetValue(SmtGussetHandler.persistentDepth);
                this.optionsGroup.DepthInput.MinimumValue = new double?(0.0);
                this.optionsGroup.WidthInput.SetValue(SmtGussetHandler.persistentWidth);
                this.optionsGroup.WidthInput.MinimumValue = new double?(0.0);
                this.optionsGroup.RadiusInput.SetValue(SmtGussetHandler.persistentRadius);
                this.optionsGroup.RadiusInput.MinimumValue = new double?(0.0);
                this.optionsGroup.RoundRadiusInput.SetValue(SmtGussetHandler.persistentRoundRadius);
                this.optionsGroup.RoundRadiusInput.MinimumValue = new double?(0.0);
                optionsPanel.Loaded += new EventHandler(this.optionsPanel_Loaded);
                return;
            }
            // The values must be read before the group is disposed below.
            SmtGussetHandler.persistentDepth = this.optionsGroup.DepthInput.Value;
            SmtGussetHandler.persistentWidth = this.optionsGroup.WidthInput.Value;
            SmtGussetHandler.persistentRadius = this.optionsGroup.RadiusInput.Value;
            SmtGussetHandler.persistentRoundRadius = this.optionsGroup.RoundRadiusInput.Value;
            // Removing with a new delegate works because delegates compare equal when they share
            // the same target and method.
            optionsPanel.Loaded -= new EventHandler(this.optionsPanel_Loaded);
            this.optionsGroup.Dispose();
        }
        private void optionsPanel_Loaded(object sender, EventArgs e)
        {
            this.EnableOptionsPanelControls();
        }
        /// <summary>
        /// Flat shows width and hides radius, Cylindrical the reverse; the other inputs keep their
        /// visibility.
        /// </summary>
        private void EnableOptionsPanelControls()
        {
            this.optionsGroup.WidthInput.Visible = (this.gussetType == SheetMetalGussetType.Flat);
            this.optionsGroup.RadiusInput.Visible = (this.gussetType == SheetMetalGussetType.Cylindrical);
            this.optionsGroup.Refresh();
        }
        /// <summary>
        /// Does nothing when the state doesn't change, so handlers are never added or removed
        /// twice; enabling registers the command handlers and the hover subscription, disabling
        /// removes both.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == base.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                if (value)
                {
                    base.Window.PreselectionHitChanged += new EventHandler(this.PreselectionHitChanged);
                    return;
                }
                base.Window.PreselectionHitChanged -= new EventHandler(this.PreselectionHitChanged);
            }
        }
        public override string Hint
        {
            get
            {
                return HintResources.SmtGussetSelectBend;
            }
        }
        private void PreselectionHitChanged(object sender, EventArgs e)
        {
            if (this.dimScheme.IsEnteringDimension())
            {
                return;
            }
            if (this.IsAnchoringDimension())
            {
                return;
            }
            this.UpdatePreview();
        }
        /// <summary>
        /// Any early return below keeps the previous junction, edge, point and dimensions, so
        /// hovering something that isn't a junction doesn't clear them.
        /// </summary>
        private void UpdatePreview()
        {
            if (this.dimScheme.IsEnteringDimension())
            {
                return;
            }
            SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
            ISheetMetalJunction loJunc;
            if (!SheetMetalHelper.TryGetJunction(preselectionPoint.Target, out loJunc, true))
            {
                return;
            }
            if (!preselectionPoint.RefinedPoint.HasValue)
            {
                return;
            }
            // The edge comes from the master junction and is mapped back to the hovered occurrence
            // below, so the dimensions sit where that instance is placed.
            INominalEdge connectionEdge = Occurrence.GetMaster(loJunc).FirstEdge.GetOneNominalEdge();
            if (connectionEdge == null)
            {
                return;
            }
            // The angle is recomputed only after a click disabled it or when the junction changes,
            // so a typed angle survives moving along the same bend. If it fails, the method
            // returns without updating currentJunction, so the next hover tries again.
            if (!this.optionsGroup.AngleInput.Enabled || this.currentJunction != loJunc)
            {
                this.optionsGroup.AngleInput.Enabled = true;
                if (!this.SetAngleInputValue(loJunc))
                {
                    return;
                }
            }
            this.currentJunction = loJunc;
            // If no equivalent edge is found, the cast gives null and UpdateDimensions removes the
            // dimensions.
            this.currentGussetEdge = (OblaLio.Occurrence.GetEquivalentOccurrence(loJunc, connectionEdge) as INominalEdge);
            this.currentGussetPoint = new Point3D?(preselectionPoint.RefinedPoint.Value);
            this.UpdateDimensions();
        }
        /// <summary>
        /// Sets the angle to half the bend arc angle, so a 90 degree bend gives 45 degrees. If the
        /// arc angle can't be computed it falls back to π/4, which is also 45 degrees. It returns
        /// false only when the junction, its behavior or its bend geometry is missing.
        /// </summary>
        private bool SetAngleInputValue(ISheetMetalJunction junction)
        {
            if (junction == null)
            {
                return false;
            }
            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(junction);
            if (behavior == null)
            {
                return false;
            }
            SheetMetalBendGeometry sheetMetalBendGeometry = SheetMetalBendGeometry.Find(Occurrence.GetMaster(junction).FirstEdge, behavior.Thickness);
            if (sheetMetalBendGeometry == null)
            {
                return false;
            }
            double bendArcAngle;
            if (sheetMetalBendGeometry.ComputeBendArcAngle(out bendArcAngle))
            {
                this.optionsGroup.AngleInput.SetValue(0.5 * bendArcAngle);
            }
            else
            {
                this.optionsGroup.AngleInput.SetValue(0.7853981633974483);
            }
            return true;
        }
        /// <summary>
        /// A click creates the gusset right at the hovered point, without going through the
        /// dimensions.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
            ISheetMetalJunction loJunc;
            if (!SheetMetalHelper.TryGetJunction(preselectionPoint.Target, out loJunc, true))
            {
                return;
            }
            if (!preselectionPoint.RefinedPoint.HasValue)
            {
                return;
            }
            // An angle that is zero within the angular tolerance is replaced by the value derived
            // from this junction before the command runs.
            if (Accuracy.AngleIsZero(this.optionsGroup.AngleInput.Value))
            {
                this.SetAngleInputValue(loJunc);
            }
            double? widthValue = new double?(this.optionsGroup.WidthInput.Value);
            double? radiusValue = new double?(this.optionsGroup.RadiusInput.Value);
            double? angleValue = new double?(this.optionsGroup.AngleInput.Value);
            double? depthValue = new double?(this.optionsGroup.DepthInput.Value);
            double? roundRadiusValue = new double?(this.optionsGroup.RoundRadiusInput.Value);
            SheetMetalGussetInfo info = new SheetMetalGussetInfo(new SheetMetalGussetType?(this.gussetType), widthValue, radiusValue, angleValue, depthValue, roundRadiusValue);
            Session.Current.ExecuteCommand(new CreateSheetMetalGussetCommand(base.Window, loJunc, preselectionPoint.RefinedPoint.Value, info));
            // AngleInput is disabled after creation so the next hover recomputes the angle for
            // whatever junction it reaches.
            this.dimScheme.RemoveDimensions();
            this.optionsGroup.AngleInput.Enabled = false;
        }
        /// <summary>
        /// Only Continuous junctions with a behavior, bend geometry and inner face pass. For those,
        /// the result is true when no inner bend geometry is found or its inner face is the same
        /// face. Every other target, including non-junctions, gives false.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            ISheetMetalJunction loJunc;
            if (SheetMetalHelper.TryGetJunction(target, out loJunc, true))
            {
                if (loJunc.Type != SheetMetalJunctionType.Continuous)
                {
                    return false;
                }
                ISheetMetalJunction loJunc1 = Occurrence.GetMaster(loJunc);
                ISheetMetalBehavior behaviour = SheetMetalBehavior.GetBehavior(loJunc1);
                if (behaviour == null)
                {
                    return false;
                }
                SheetMetalBendGeometry sheetMetalBendGeometry = SheetMetalBendGeometry.Find(loJunc1.FirstEdge, behaviour.Thickness);
                if (sheetMetalBendGeometry == null)
                {
                    return false;
                }
                INominalFace inner = sheetMetalBendGeometry.GetInnerFace();
                if (inner == null)
                {
                    return false;
                }
                SheetMetalBendGeometry innerGeometry = SheetMetalDoubleBendHelper.GetInnerBendGeometry(behaviour, inner);
                if (innerGeometry == null || innerGeometry.GetInnerFace() == inner)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The outline is drawn only for a hovered face of a continuous junction with a refined
        /// point, and uses the current option values. Types other than flat and cylindrical draw
        /// nothing. The method returns true in every case.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            IInteractionContext currentContext = this.CurrentContext;
            if (currentContext != null)
            {
                SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
                Point3D? refinedPoint = preselectionPoint.RefinedPoint;
                ISheetMetalJunction loJunc;
                if (refinedPoint.HasValue && SheetMetalHelper.TryGetJunction(preselectionPoint.Target, out loJunc, true))
                {
                    INominalFace face = preselectionPoint.Target as INominalFace;
                    if (face != null && loJunc.Type == SheetMetalJunctionType.Continuous)
                    {
                        ICollection<ITrimmedCurve> outline;
                        switch (this.gussetType)
                        {
                            case SheetMetalGussetType.Flat:
                                {
                                    INominalFace face2 = face;
                                    ISheetMetalJunction junc = loJunc;
                                    refinedPoint = preselectionPoint.RefinedPoint;
                                    outline = CreateSheetMetalGussetCommand.CreateFlatGussetPreviewOutline(face2, junc, refinedPoint.Value, this.optionsGroup.WidthInput.Value, this.optionsGroup.AngleInput.Value, this.optionsGroup.DepthInput.Value);
                                    break;
                                }
                            case SheetMetalGussetType.Cylindrical:
                                {
                                    INominalFace face3 = face;
                                    ISheetMetalJunction junc2 = loJunc;
                                    refinedPoint = preselectionPoint.RefinedPoint;
                                    outline = CreateSheetMetalGussetCommand.CreateCylindricalGussetPreviewOutline(face3, junc2, refinedPoint.Value, this.optionsGroup.RadiusInput.Value, this.optionsGroup.AngleInput.Value, this.optionsGroup.DepthInput.Value);
                                    break;
                                }
                            default:
                                outline = Collections.EmptyCollection<ITrimmedCurve>.Default;
                                break;
                        }
                        // Each outline curve is turned into a polyline at the scene's tessellation
                        // quality and drawn blue with width 1.
                        foreach (ITrimmedCurve current in outline)
                        {
                            PolylineAccuracy tessellationQuality = (PolylineAccuracy)GraphicsSceneContext.TessellationQuality;
                            render.DrawLine(current.GetPolyline(tessellationQuality), 1f, Color.Blue, false);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The add flag decides whether both command pairs are registered or removed.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SmtGussetFlat", new UICommandEventHandler(this.SmtGussetFlat_Execute), new EventHandler(this.SmtGussetFlat_Update), add);
            UICommandHelper.SetCommandHandlers("SmtGussetCylindrical", new UICommandEventHandler(this.SmtGussetCylindrical_Execute), new EventHandler(this.SmtGussetCylindrical_Update), add);
        }
        /// <summary>
        /// Ignored while the handler is not active; otherwise it switches to Flat and updates input
        /// visibility.
        /// </summary>
        private void SmtGussetFlat_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.gussetType = SheetMetalGussetType.Flat;
            this.EnableOptionsPanelControls();
        }
        private void SmtGussetFlat_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            // The update handler ticks the command that matches the current gusset type.
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = (this.gussetType == SheetMetalGussetType.Flat);
        }
        /// <summary>
        /// Ignored while the handler is not active; otherwise it switches to Cylindrical and
        /// updates input visibility.
        /// </summary>
        private void SmtGussetCylindrical_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.gussetType = SheetMetalGussetType.Cylindrical;
            this.EnableOptionsPanelControls();
        }
        private void SmtGussetCylindrical_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            UICommand uICommand = (UICommand)sender;
            uICommand.Checked = (this.gussetType == SheetMetalGussetType.Cylindrical);
        }
        private sealed partial class GussetOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption angleInput;
            private readonly INumericInputOption depthInput;
            private readonly INumericInputOption radiusInput;
            private readonly INumericInputOption roundRadiusInput;
            private readonly INumericInputOption widthInput;

            /// <summary>
            /// Labels are passed as functions, so the resource text is read when it is needed
            /// rather than here.
            /// </summary>
            public GussetOptionsGroup(IDynamicToolOptionsPanel panel, SmtGussetHandler handler)
                : base(panel)
            {
                this.depthInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.SmtGussetDepthLabel, handler, 0);
                this.widthInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.SmtGussetWidthLabel, handler, 1);
                this.radiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.SmtGussetRadiusLabel, handler, 2);
                this.roundRadiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Resources.SmtGussetRoundRadiusLabel, handler, 3);
                this.angleInput = this.CreateTextInput(this.SubItems, OptionValueType.Angle, () => Resources.SmtGussetAngleLabel, handler, 4);
            }

            protected override string HeaderText
            {
                get
                {
                    return Resources.GeneralOptionsGroup;
                }
            }
            public INumericInputOption AngleInput
            {
                get
                {
                    return this.angleInput;
                }
            }
            public INumericInputOption DepthInput
            {
                get
                {
                    return this.depthInput;
                }
            }
            public INumericInputOption WidthInput
            {
                get
                {
                    return this.widthInput;
                }
            }
            public INumericInputOption RadiusInput
            {
                get
                {
                    return this.radiusInput;
                }
            }
            public INumericInputOption RoundRadiusInput
            {
                get
                {
                    return this.roundRadiusInput;
                }
            }
        }
    }
}
