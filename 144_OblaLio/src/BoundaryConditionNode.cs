/*
 * Shows one boundary condition, or one vector axis or property of it, as a row in an AdvTree. The
 * row text is the condition's label, and the icon reflects the condition's type and whether it has
 * lost its reference. Extra cells can hold a hyperlink value, a lock toggle and a time-data clock
 * button. Edits come from the hyperlink, a flyout slider or the lock button; each is parsed in the
 * active window's units and applied through journaled commands to every selected condition of the
 * same type. The floating boundary-conditions panel is then rebuilt. A static set of disabled
 * conditions is shared by all nodes, and a static pool of warning-overlay icons lives until that
 * panel is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Properties;
using Variant = System.Object;

namespace OblaLio
{
    public class BoundaryConditionNode : DevComponents.AdvTree.Node, IHyperlinkNode, ISpecialResultsNode, IEditableNode, IHasMouseOverControlsNode
    {
        /// <summary>
        /// Warning-overlay versions of the per-type icons, built once in the static constructor;
        /// GetImage picks one of these when the condition has no reference.
        /// </summary>
        protected static Image FailedBcTemp16;
        protected static Image FailedBcHeatFlow16;
        protected static Image FailedBcHeatFlux16;
        protected static Image FailedBcInsulatedFace16;
        protected static Image FailedBcConvection16;
        protected static Image FailedBcConvectionRadiation16;
        protected static Image FailedBcInlet16;
        protected static Image FailedBcOutlet16;
        protected static Image FailedBcSlipSymmetry16;
        protected static Image FailedBcFixedSupport16;
        protected static Image FailedBcForce16;
        protected static Image FailedBcPressure16;
        protected static Image FailedBcDisplacement16;
        protected static Image FailedBcGravity16;
        protected static Image FailedBcRotationalVelocity16;
        protected static Image FailedBcFrictionlessSupport16;
        protected static Image FailedBcMoment16;
        protected static Image FailedBcMassFlow16;
        protected static Image FailedBcRotatingWall16;
        protected static Image FailedBcMass16;
        protected static Image FailedBcSupportPlanar16;
        protected static Image FailedBcSupportCylindrical16;
        protected static Image FailedBcSupportHinged16;
        protected static Image FailedBcSupportBall16;
        protected static Image FailedBcVoltage16;
        protected static Image FailedBcCurrent16;
        protected static Image FailedBcUnknown;
        /// <summary>
        /// Holds every overlay icon built in the static constructor, so
        /// BoundaryConditionsFloatingPanelOnDisposed can dispose them together.
        /// </summary>
        protected static ICollection<Image> AllStaticImages;

        /// <summary>
        /// Hyperlink markup for the value cell: {0} receives linkLabelUrl as the link target and
        /// {1} the formatted value.
        /// </summary>
        protected const string linkLabelFormatString = "<a href=\"{0}\">{1}</a>";
        /// <summary>
        /// Used instead of linkLabelFormatString when MinimalHelper reports minimal mode; it is an
        /// instance field, not a constant.
        /// </summary>
        protected string minimalLinkLabelFormatString;
        protected const string linkLabelUrl = "boundaryCondition.BCValue";
        /// <summary>
        /// The format chosen in CreateNode; UpdateLabel reuses it so slider previews render with
        /// the same markup as the first value.
        /// </summary>
        protected string linkLabel;
        protected readonly INominalBoundaryCondition subject;
        /// <summary>
        /// Slider state: initialSliderValue is the condition's value at mouse-down, and
        /// sliderInputValue is that value plus the current slider offset, both in the units
        /// GetBcValue returns.
        /// </summary>
        protected double sliderInputValue;
        protected double initialSliderValue;
        /// <summary>
        /// Which vector axis this row shows; NotApplicable means the row stands for the whole
        /// condition (magnitude or scalar value) and is the only kind that gets hover, rename and
        /// clock features.
        /// </summary>
        protected BcNodeComponent nodeComponent;
        protected BcProperty property = BcProperty.Value;
        /// <summary>
        /// The icon before any hover swap, including any disabled overlay, so SetMouseOverImage can
        /// restore it when the cursor leaves the icon area.
        /// </summary>
        protected Image nodeImage;

        /// <summary>
        /// Set only by CreateEditCell; both stay null on rows that get no edit cell, which
        /// ShowControls checks before touching them.
        /// </summary>
        protected DevComponents.AdvTree.Cell editCell;
        protected ButtonItem editButton;

        /// <summary>
        /// Conditions the user switched off by clicking the icon, shared by every node, so a node
        /// re-created for the same condition shows the same state.
        /// </summary>
        private static ICollection<INominalBoundaryCondition> disabledBcs;
        /// <summary>
        /// Last known hover state, so a mouse move swaps the icon only when the cursor crosses the
        /// icon edge.
        /// </summary>
        private bool wasMouseOverImage;

        /// <summary>
        /// Builds the warning icons once and ties their lifetime to the floating panel; because it
        /// reads MainForm.Instance, the main form and its panel must exist before this type is
        /// first used.
        /// </summary>
        static BoundaryConditionNode()
        {
            AllStaticImages = new HashSet<Image>();

            disabledBcs = new HashSet<INominalBoundaryCondition>();

            var wr = Properties.ImageResources.WarningTreeOverlay;

            FailedBcTemp16 = Properties.ImageResources.BcTemp16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcTemp16);
            FailedBcHeatFlow16 = Properties.ImageResources.BcHeatFlow16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcHeatFlow16);
            FailedBcHeatFlux16 = Properties.ImageResources.BcHeatFlux16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcHeatFlux16);
            FailedBcInsulatedFace16 = Properties.ImageResources.BcInsulatedFace.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcInsulatedFace16);
            FailedBcConvection16 = Properties.ImageResources.BcConvection16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcConvection16);
            FailedBcConvectionRadiation16 = Properties.ImageResources.BcConvectionRadiation16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcConvectionRadiation16);
            FailedBcInlet16 = Properties.ImageResources.BcInlet16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcInlet16);
            FailedBcOutlet16 = Properties.ImageResources.BcOutlet16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcOutlet16);
            FailedBcSlipSymmetry16 = Properties.ImageResources.BcSlipSymmetry16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcSlipSymmetry16);
            FailedBcFixedSupport16 = Properties.ImageResources.BcFixedSupport16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcFixedSupport16);
            FailedBcForce16 = Properties.ImageResources.BcForce16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcForce16);
            FailedBcPressure16 = Properties.ImageResources.BcPressure16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcPressure16);
            FailedBcDisplacement16 = Properties.ImageResources.BcDisplacement16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcDisplacement16);
            FailedBcGravity16 = Properties.ImageResources.BcGravity16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcGravity16);
            FailedBcRotationalVelocity16 = Properties.ImageResources.BcRotationalVelocity16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcRotationalVelocity16);
            FailedBcFrictionlessSupport16 = Properties.ImageResources.BcFrictionlessSupport16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcFrictionlessSupport16);
            FailedBcMoment16 = Properties.ImageResources.BcMoment16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcMoment16);
            FailedBcMassFlow16 = Properties.ImageResources.BcMassFlow16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcMassFlow16);
            FailedBcRotatingWall16 = Properties.ImageResources.BcRotatingWall16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcRotatingWall16);
            FailedBcMass16 = Properties.ImageResources.BcMass16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcMass16);
            FailedBcSupportPlanar16 = Properties.ImageResources.BcSupportPlanar16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcSupportPlanar16);
            FailedBcSupportCylindrical16 = Properties.ImageResources.BcSupportCylindrical16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcSupportCylindrical16);
            FailedBcSupportHinged16 = Properties.ImageResources.BcSupportHinged16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcSupportHinged16);
            FailedBcSupportBall16 = Properties.ImageResources.BcSupportBall16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcSupportBall16);
            FailedBcVoltage16 = Properties.ImageResources.BcVoltage16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcVoltage16);
            FailedBcCurrent16 = Properties.ImageResources.BcCurrent16.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcCurrent16);
            // Types without a dedicated icon fall back to the green dot, so its warning version
            // serves as the unknown case.
            FailedBcUnknown = Properties.ImageResources.ConnectGreenDot.AddImageOverlay(wr);
            AllStaticImages.Add(FailedBcUnknown);

            // A static subscription: the shared images are disposed when the panel goes, not when
            // single nodes are disposed.
            MainForm.Instance.BoundaryConditionsFloatingPanel.Disposed += BoundaryConditionsFloatingPanelOnDisposed;
        }

        /// <summary>
        /// A node for the condition, or for one component (vectorDir) or property (subNodeType) of
        /// it; CreateNode sets its label, icon and cells.
        /// </summary>
        public BoundaryConditionNode(INominalBoundaryCondition boundaryCondition, BcNodeComponent vectorDir = BcNodeComponent.NotApplicable, BcProperty subNodeType = BcProperty.Value)
        {
            subject = boundaryCondition;
            nodeComponent = vectorDir;
            property = subNodeType;
            // The three fields must be set before this call, since CreateNode reads them through
            // GetLabel, GetBcValue and CreateEditCell.
            CreateNode(vectorDir, subNodeType);
        }

        /// <summary>
        /// Selects which axis of a vector condition a row shows; NotApplicable marks a row for the
        /// whole condition.
        /// </summary>
        public enum BcNodeComponent : int
	    {
		    NotApplicable,
		    X,
		    Y,
		    Z
	    }

        /// <summary>
        /// Builds the row in a fixed order. The label and icon come first, then SetupHandlers,
        /// which may overlay the icon and caches it in nodeImage. Then come the value cell, the
        /// optional lock cell and the optional edit cell. The value cell is the first cell added
        /// after the node's own cell, so it sits at Cells[1], which UpdateLabel relies on.
        /// </summary>
        protected virtual void CreateNode(BcNodeComponent vectorDir, BcProperty subNodeType)
        {
            Text = GetLabel();
            Image = GetImage();           
            SetupHandlers();

            // Conditions without a value get no value, lock or edit cells at all.
            if (subject.IsNoValueBC)
            {
                return; // use no value for boundary condition that doesn't have a value

            }

            var bcSymbol = string.Empty;
            bool isFree;
            // For a displacement, the main row reports free when any axis is free, so a partly
            // free transverse displacement shows no value on its main row.
            var bcValue = GetBcValue(out isFree);

            bool isTransverseDisp = subject.Type == BoundaryConditionType.TransverseDisplacement;
            // A free displacement axis has no number to edit, so no hyperlink is built. Axis rows
            // show the free text, and the main row gets an empty cell.
            if (isTransverseDisp && isFree)
            {
                linkLabel = string.Empty;
                bcSymbol = vectorDir == BcNodeComponent.NotApplicable ? string.Empty : OblaLio.Properties.Resources.SrBcNodeDisplacementFree;
            }
            else if (!this.HasTimeDataDataDefinition)
            {
                this.linkLabel = MinimalHelper.Instance.IsMinimalSr ? this.minimalLinkLabelFormatString : linkLabelFormatString;
                // Formatted in the active window's units by the value info for this type and
                // property, then wrapped in the link markup with linkLabelUrl as the target.
                string valueString = SpecialResultsModule.GetValueInfoForBCType(this.Subject.Type, subNodeType).Format(bcValue, Units);
                bcSymbol = string.Format(this.linkLabel, linkLabelUrl, valueString);
            }
                

            // Added even when bcSymbol is empty, so the lock and edit cells keep their positions
            // after it.
            var bcCell = new DevComponents.AdvTree.Cell(bcSymbol);

            Cells.Add(bcCell);

            // Add lock button only for transverse displacement
            if (isTransverseDisp && vectorDir != BcNodeComponent.NotApplicable)
            {
                var lockButton = CreateLockButton(isFree);

                var lockCell = new DevComponents.AdvTree.Cell();
                lockCell.HostedItem = lockButton;
                Cells.Add(lockCell);
            }

            CreateEditCell();
        }

        /// <summary>
        /// Adds a clock cell only to the main value row of a condition that IsTimeable accepts. The
        /// cell is added in every such case, but the button is hosted at once only when time data
        /// exists. Otherwise ShowControls hosts it while the row's controls are shown.
        /// </summary>
        protected virtual void CreateEditCell()
        {
            if (property == BcProperty.Value && nodeComponent == BcNodeComponent.NotApplicable && IsTimeable)
            {
                this.editButton = CreateEditButton();

                this.editCell = new DevComponents.AdvTree.Cell();
                Cells.Add(editCell);
                if (HasTimeDataDataDefinition)
                {
                    editCell.HostedItem = editButton;
                }

            }
        }

        /// <summary>
        /// True only when the condition is alive, SupportedTimeable accepts it, the condition
        /// reports itself timeable and the parent solution integrates transiently.
        /// </summary>
        protected bool IsTimeable
        {
            get 
            { 
                return NominalHelper.IsAlive(this.Subject) && 
                    this.SupportedTimeable(Subject) && 
                    this.Subject.IsTimeable &&
                    this.Subject.ParentSolution.TimeIntegrationType == SrTimeIntegrationType.Transient; 
            }
        }

        /// <summary>
        /// False whenever IsTimeable is false, so the definition lookup is never made for rows that
        /// cannot carry time data.
        /// </summary>
        protected bool HasTimeDataDataDefinition
        {
            get
            {
                if (!IsTimeable) return false;

                return TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(this.Subject).Any();
            }
        }

        /// <summary>
        /// Filters out types that cannot vary in time for the solution kind. A dead condition is
        /// rejected first. A fluid solution rejects only initial fixed temperature. A thermal
        /// solution rejects initial fixed temperature and ambient temperature. Any other solution
        /// accepts every type.
        /// </summary>
        protected bool SupportedTimeable(INominalBoundaryCondition bc)
        {
            if (!NominalHelper.IsAlive(bc))
                return false;

            if (MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution(this.Subject.ParentSolution))
                return this.subject.Type != BoundaryConditionType.InitialFixedTemperature;

            if (MainForm.Instance.SpecialResults.SolutionManager.IsThermalSolution(this.Subject.ParentSolution))
            {
                if (this.subject.Type == BoundaryConditionType.InitialFixedTemperature) // initial temperature BC and thermal solution
                    return false;

                if (NominalBoundaryConditionHelper.IsAmbientTemperature(bc)) // ambient temperature BC and thermal solution
                    return false;                
            }

            return true;
        }

        /// <summary>
        /// Hooks up the click-to-disable icon toggle. It is gated by an incubator option and
        /// limited to the main value row of a condition. A condition already in disabledBcs gets
        /// the disabled overlay and gray text straight away, so re-created nodes match the state
        /// the user set.
        /// </summary>
        protected void SetupHandlers()
        {
            if (!IncubatorOptions.SrBcToggleActiveUI) return;
            if (this.BcProperty != BcProperty.Value) return;
            if (nodeComponent != BcNodeComponent.NotApplicable) return;

            if (disabledBcs.Contains(subject))
            {
                Image = Image.AddImageOverlay(Properties.ImageResources.DisabledBcOverlay);
                SetNodeTextStyle();
            }

            // Cached after any overlay, so the hover logic restores the correct icon and not the
            // plain one.
            nodeImage = Image;

            NodeMouseLeave += BoundaryConditionNode_NodeMouseLeave;
            NodeMouseMove += BoundaryConditionNode_NodeMouseMove;
            NodeClick += BoundaryConditionNode_NodeClick;

            Disposed += (o, s) =>
            {
                NodeMouseLeave -= BoundaryConditionNode_NodeMouseLeave;
                NodeMouseMove -= BoundaryConditionNode_NodeMouseMove;
                NodeClick -= BoundaryConditionNode_NodeClick;
            };
        }

        /// <summary>
        /// Shows or hides the clock button while the row's controls are shown. It does nothing
        /// while the main form is closing, or when the solver is not an IApolloTransientSolver. It
        /// also does nothing when time data exists, because CreateEditCell then hosted the button
        /// permanently. Rows without an edit cell are left alone.
        /// </summary>
        public void ShowControls(bool show)
        {
            if (MainForm.IsClosing) return;
            
            if (!(MainForm.Instance.SpecialResults.Solver is ApolloAdapter.IApolloTransientSolver))
                return;
            
            if (this.HasTimeDataDataDefinition)
                return;

            if (this.editCell != null && this.editButton != null)
            {
                this.editCell.HostedItem = show ? this.editButton : null;
            }
        }

        public BcProperty BcProperty 
        { 
            get { return property; } 
        }

        public BcNodeComponent BcVectorComponent
        {
            get { return nodeComponent; }
        }

        /// <summary>
        /// Reads the number the row shows and whether its axis is free. For vector types, the main
        /// row gets the magnitude and an axis row gets that component; for example, vector (3, 4,
        /// 0) gives 5 on the main row and 4 on the Y row. isFree is set only for displacement
        /// conditions. Scalar types return Value, and no-value types return NaN.
        /// </summary>
        protected virtual double GetBcValue(out bool isFree)
        {
            isFree = false;
            double bcValue = double.NaN;

            if (NominalBoundaryCondition.IsVectorBCType(subject.Type))
            {
                var x = subject.VectorValue.X;
                var y = subject.VectorValue.Y;
                var z = subject.VectorValue.Z;
                var isDisp = DisplacementConditionHelper.IsDisplacement(subject);

                switch (nodeComponent)
                {
                    case BcNodeComponent.NotApplicable:
                        bcValue = subject.VectorValue.Magnitude;
                        if (isDisp)
                            isFree = DisplacementConditionHelper.IsXFree(subject) || DisplacementConditionHelper.IsYFree(subject) || DisplacementConditionHelper.IsZFree(subject);
                        break;
                    case BcNodeComponent.X:
                        bcValue = x;
                        if (isDisp)
                            isFree = DisplacementConditionHelper.IsXFree(subject);
                        break;
                    case BcNodeComponent.Y:
                        bcValue = y;
                        if (isDisp)
                            isFree = DisplacementConditionHelper.IsYFree(subject);
                        break;
                    case BcNodeComponent.Z:
                        bcValue = z;
                        if (isDisp)
                            isFree = DisplacementConditionHelper.IsZFree(subject);
                        break;
                    // An undefined enum value falls back to the magnitude, like the main row.
                    default:
                        bcValue = subject.VectorValue.Magnitude;
                        break;
                }
                
            }
            else
            {
                // No-value types keep the NaN start value; CreateNode returns early for such
                // conditions before it formats a value.
                if (!NominalBoundaryCondition.IsNoValueBCType(subject.Type))
                    bcValue = subject.Value;
            }
            
            return bcValue;
        }

        /// <summary>
        /// Exposes the same condition as Subject, typed for evaluation callers.
        /// </summary>
        public IEvaluation Evaluation
        {
            get { return subject; }
        }

        public INominalBoundaryCondition Subject
        {
            get { return subject; }
        }

        /// <summary>
        /// The first mesh point of the condition, or null when the list is null or empty.
        /// </summary>
        public IMeshPoint MeshPoint
        {
            get
            {
                if (Subject.MeshPoints != null && Subject.MeshPoints.Any())
                {
                    return Subject.MeshPoints.FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds the text the inline editor starts with, then runs the shared hyperlink editor
        /// against the active window. Transverse displacement starts from the same formatted text
        /// as the cell. Every other type starts from the bare number converted by the value info
        /// into the active units.
        /// </summary>
        private bool TryGetInputValue(string hyperlinkName, out string value)
        {
            var boundaryConditionValueInfo = SpecialResultsModule.GetValueInfoForBCType(this.Subject.Type, property);

            bool isFree;
            var bcValue= GetBcValue(out isFree);

            string val = this.Subject.Type == BoundaryConditionType.TransverseDisplacement ? boundaryConditionValueInfo.Format(bcValue, Units) : boundaryConditionValueInfo.ConvertTo(bcValue, Units).ToString();
            
            return HyperlinkNodeHelper.TryGetInputValue(InteractionWindow.ActiveWindow, this.TreeControl, this, val, typeof(double), out value);
        }

        /// <summary>
        /// Builds the full vector to write for this row. The main row goes through
        /// EditVectorMagnitude with the new length. An axis row replaces one component and keeps
        /// the other two from the current value; for example, (1, 2, 3) with Y set to 5 gives (1,
        /// 5, 3). Any other component value leaves Vector.NaN.
        /// </summary>
        protected virtual Vector GetNewVector(double doubleValue)
        {
            var newVector = Vector.NaN;

            switch (nodeComponent)
            {
                case BcNodeComponent.NotApplicable:
                    newVector = ModifyBoundaryConditionVectorValueCommand.EditVectorMagnitude(this.Subject, doubleValue);
                    break;
                case BcNodeComponent.X:
                    newVector = new Vector(doubleValue, this.Subject.VectorValue.Y, this.Subject.VectorValue.Z);
                    break;
                case BcNodeComponent.Y:
                    newVector = new Vector(this.Subject.VectorValue.X, doubleValue, this.Subject.VectorValue.Z);
                    break;
                case BcNodeComponent.Z:
                    newVector = new Vector(this.Subject.VectorValue.X, this.Subject.VectorValue.Y, doubleValue);
                    break;
            }
            return newVector;
        }


        /// <summary>
        /// Parses the typed text in the active units and applies it to the selected conditions of
        /// this node's type. A vector main row sends the new magnitude. An axis row sends the full
        /// vector from GetNewVector, which is built from this node's own condition, so every
        /// selected condition receives that same vector. A scalar row sends the value for this
        /// row's property. Returns false if parsing fails or the command reports failure.
        /// </summary>
        public virtual bool TrySetValue(string hyperlinkName, string value)
        {
            var vi = SpecialResultsModule.GetValueInfoForBCType(this.Subject.Type, property);
            var valueUnits = Units;
            Variant val;
            if (vi.TryParse(value, valueUnits, out val))
            {
                // Taken from the tree's current selection and filtered by type, so one edit
                // reaches every selected condition of the same type.
                var selectedBcs = GetSelectedBcsFromTree()
                    .Where(bc => bc.Type == Subject.Type)
                    .ToList();

                // The cast requires the value info to have parsed the text into a boxed double.
                double doubleValue = (double)val;

                if (NominalBoundaryCondition.IsVectorBCType(Subject.Type))
                {
                    if (nodeComponent == BcNodeComponent.NotApplicable)
                    {
                        if (ModifyBoundaryConditionVectorValueCommand.Execute(selectedBcs, doubleValue, journaled: true))
                            return true;
                    }
                    else
                    {
                        if (ModifyBoundaryConditionVectorValueCommand.Execute(selectedBcs, GetNewVector(doubleValue), journaled: true))
                            return true;
                    }
                }
                else if (ModifyBoundaryConditionValueCommand.Execute(selectedBcs, doubleValue, this.property, journaled: true))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the tree's selected rows back to their conditions; OfType skips rows of other
        /// kinds, and axis or property rows yield the condition they belong to.
        /// </summary>
        protected ICollection<INominalBoundaryCondition> GetSelectedBcsFromTree()
        {
            return TreeControl.SelectedNodes
                    .OfType<BoundaryConditionNode>()
                    .Select(m => m.Subject)
                    .ToList();
        }

        /// <summary>
        /// Chooses the icon from the condition type, using the warning version when HasNoReference
        /// is true. Gravity acceleration gets the plain gravity icon in both cases. Rotational
        /// velocity, fluid convection and remote mass get no icon. Support conditions are split
        /// further by support type, and unlisted types get the green dot.
        /// </summary>
        protected virtual Image GetImage()
        {
            bool failed = subject.HasNoReference;
            switch(subject.Type)
            {
                case BoundaryConditionType.FixedTemperature:
                    return failed ? FailedBcTemp16 : Properties.ImageResources.BcTemp16;
                case BoundaryConditionType.HeatFlow:
                    return failed ? FailedBcHeatFlow16 : Properties.ImageResources.BcHeatFlow16;
                case BoundaryConditionType.HeatFlux:
                    return failed ? FailedBcHeatFlux16 : Properties.ImageResources.BcHeatFlux16;
                case BoundaryConditionType.InsulatedFlowFace:
                    return failed ? FailedBcInsulatedFace16 : Properties.ImageResources.BcInsulatedFace16;
                case BoundaryConditionType.ConvectionWall:
                    return failed ? FailedBcConvection16 : Properties.ImageResources.BcConvection16;
                case BoundaryConditionType.Inlet:
                    return failed ? FailedBcInlet16 : Properties.ImageResources.BcInlet16;
                case BoundaryConditionType.Outlet:
                    return failed ? FailedBcOutlet16 : Properties.ImageResources.BcOutlet16;
                case BoundaryConditionType.FrictionlessSupport:
                    return failed ? FailedBcFrictionlessSupport16 : Properties.ImageResources.BcFrictionlessSupport16;
                case BoundaryConditionType.FixedSupport:
                    return failed ? FailedBcFixedSupport16 : Properties.ImageResources.BcFixedSupport16;
                case BoundaryConditionType.Force:
                    return failed ? FailedBcForce16 : Properties.ImageResources.BcForce16;
                case BoundaryConditionType.Pressure:
                case BoundaryConditionType.TotalPressure:
                    return failed ? FailedBcPressure16 : Properties.ImageResources.BcPressure16;
                case BoundaryConditionType.TransverseDisplacement:
                    return failed ? FailedBcDisplacement16 : Properties.ImageResources.BcDisplacement16;
                case BoundaryConditionType.Acceleration:
                    // The gravity check comes before the failed test, so a gravity condition never
                    // shows the warning overlay.
                    if (subject.IsGravity) return Properties.ImageResources.BcGravity16;
                    return failed ? FailedBcFixedSupport16 : Properties.ImageResources.BcFixedSupport16;
                case BoundaryConditionType.InitialFixedTemperature:
                    return failed ? FailedBcTemp16 : Properties.ImageResources.BcTemp16;
                case BoundaryConditionType.Moment:
                    return failed ? FailedBcMoment16 : Properties.ImageResources.BcMoment16;
                case BoundaryConditionType.RotationalVelocity:
                    return null;
                case BoundaryConditionType.ConvectionFluid:
                    return null;
                case BoundaryConditionType.SlipSymmetry:
                    return failed ? FailedBcSlipSymmetry16 : Properties.ImageResources.BcSlipSymmetry16;
                case BoundaryConditionType.MassFlow:
                    return failed ? FailedBcMassFlow16 : Properties.ImageResources.BcMassFlow16;
                case BoundaryConditionType.RotatingWall:
                    return failed ? FailedBcRotatingWall16 : Properties.ImageResources.BcRotatingWall16;
                case BoundaryConditionType.RemoteMass:
                    return null;
                case BoundaryConditionType.ElectricPotential:
                    return failed ? FailedBcVoltage16 : Properties.ImageResources.BcVoltage16;
                case BoundaryConditionType.TerminalCurrentDensity:
                    return failed ? FailedBcCurrent16 : Properties.ImageResources.BcCurrent16;
                case BoundaryConditionType.TerminalCurrent:
                    return failed ? FailedBcCurrent16 : Properties.ImageResources.BcCurrent16;
                case BoundaryConditionType.Support:
                    // The cast requires every Support-type condition to implement
                    // ISupportCondition.
                    switch (((ISupportCondition)subject).SupportType)
                    {
                        case SupportType.Ball:
                            return failed ? FailedBcSupportBall16 : Properties.ImageResources.BcSupportBall16;
                        case SupportType.Cylindrical:
                            return failed ? FailedBcSupportCylindrical16 : Properties.ImageResources.BcSupportCylindrical16;
                        case SupportType.Planar:
                            return failed ? FailedBcSupportPlanar16 : Properties.ImageResources.BcSupportPlanar16;
                        case SupportType.Pin:
                            return failed ? FailedBcSupportHinged16 : Properties.ImageResources.BcSupportHinged16;
                        default:
                            return failed ? FailedBcUnknown : Properties.ImageResources.ConnectGreenDot;
                    }
                default:
                    return failed ? FailedBcUnknown : Properties.ImageResources.ConnectGreenDot;
            }
        }

        /// <summary>
        /// Axis rows of a vector condition are labelled X, Y or Z; every other row uses the
        /// condition's display label from GetBcLabel.
        /// </summary>
        public virtual string GetLabel()
        {
            if (NominalBoundaryCondition.IsVectorBCType(subject.Type))
            {
                switch (nodeComponent)
                {
                    case BcNodeComponent.NotApplicable:
                        break;
                    case BcNodeComponent.X:
                        return Properties.Resources.SrBcNodeX;
                    case BcNodeComponent.Y:
                        return Properties.Resources.SrBcNodeY;
                    case BcNodeComponent.Z:
                        return Properties.Resources.SrBcNodeZ;
                    default:
                        break;
                }
            }

            return GetBcLabel(subject);
        }

        /// <summary>
        /// Prefers the caption from CaptionHelper and falls back to a built-in label only when that
        /// caption is null or empty. Some types are split further: ambient or plain temperature,
        /// default or other wall convection, outlet pressure in coupled fluid solutions, and
        /// gravity or other acceleration. Types not listed return TypeString.
        /// </summary>
        public static string GetBcLabel(INominalBoundaryCondition boundaryCondition)
        {
            var displayName = CaptionHelper.GetName(boundaryCondition, true);
            if (!string.IsNullOrEmpty(displayName))
                return displayName;

            switch (boundaryCondition.Type)
            {
                case BoundaryConditionType.FixedTemperature:
                    if (NominalBoundaryConditionHelper.IsAmbientTemperature(boundaryCondition))
                        return OblaLio.Properties.Resources.SrBcNodeAmbientTemp;
                    return OblaLio.Properties.Resources.SrBcNodeTemperature;
                case BoundaryConditionType.HeatFlow:
                    return OblaLio.Properties.Resources.SrBcNodeHeatFlow;
                case BoundaryConditionType.HeatFlux:
                    return OblaLio.Properties.Resources.SrBcNodeHeatFlux;
                case BoundaryConditionType.ConvectionWall:
                    return boundaryCondition.IsDefaultBc ? OblaLio.Properties.Resources.SrBcNodeConvectionInAir : OblaLio.Properties.Resources.SrBcNodeConvection;
                case BoundaryConditionType.Inlet:
                    return OblaLio.Properties.Resources.SrBcNodeFlowVelocity;
                case BoundaryConditionType.Outlet:
                    return OblaLio.Properties.Resources.SrBcNodeOutflow;
                case BoundaryConditionType.FixedSupport:
                    return OblaLio.Properties.Resources.SrBcNodeFixedSupport;
                case BoundaryConditionType.Force:
                    return OblaLio.Properties.Resources.SrBcNodeForce;
                case BoundaryConditionType.Pressure:
                    // In a coupled fluid solution, a pressure condition is labelled as an outlet
                    // pressure.
                    return boundaryCondition.ParentSolution.SolutionType == SrSolutionType.CoupledFluid ? OblaLio.Properties.Resources.SrBcNoderOutletPressure : OblaLio.Properties.Resources.SrBcNodePressure;
                case BoundaryConditionType.TotalPressure:
                    return OblaLio.Properties.Resources.SrBcNodeTotalPressure;
                case BoundaryConditionType.TransverseDisplacement:
                    return OblaLio.Properties.Resources.SrBcNodeDisplacement;
                case BoundaryConditionType.Acceleration:
                    return boundaryCondition.IsGravity ? OblaLio.Properties.Resources.SrBcNodeGravity : OblaLio.Properties.Resources.SrBcNodeAcceleration;
                case BoundaryConditionType.InitialFixedTemperature:
                    return OblaLio.Properties.Resources.SrBcNodeInitTemp;
                case BoundaryConditionType.RotationalVelocity:
                    return OblaLio.Properties.Resources.SrBcNodeRotationalVelocity;
                case BoundaryConditionType.ConvectionFluid:
                    return OblaLio.Properties.Resources.SrBcNodeConvection;
                case BoundaryConditionType.InsulatedFlowFace:
                    return OblaLio.Properties.Resources.SrBcNodeInsulatedFace;
                case BoundaryConditionType.SlipSymmetry:
                    return OblaLio.Properties.Resources.SrBcNodeSlipSymmetry;
                case BoundaryConditionType.Moment:
                    return OblaLio.Properties.Resources.SrBcNodeMoment;
                case BoundaryConditionType.FrictionlessSupport:
                    return OblaLio.Properties.Resources.SrBcNodeFrictionlessSupport;
                case BoundaryConditionType.MassFlow:
                    return OblaLio.Properties.Resources.SrBcNodeMassFlow;
                case BoundaryConditionType.RotatingWall:
                    return OblaLio.Properties.Resources.SrBcNodeRotatingWall;
                case BoundaryConditionType.ConvectionRadiation:
                    return OblaLio.Properties.Resources.SrBcNodeConvectionRadiation;
                case BoundaryConditionType.SwirlInlet:
                    return OblaLio.Properties.Resources.SrBcNodeSwirlInlet;
                case BoundaryConditionType.RemoteForce:
                    return OblaLio.Properties.Resources.SrBcMinitoolbarRemoteForce;
                case BoundaryConditionType.RemoteMass:
                    return OblaLio.Properties.Resources.SrBcMinitoolbarMass;
                case BoundaryConditionType.ElectricPotential:
                    return OblaLio.Properties.Resources.SrBcMinitoolbarElectricPotential;
                case BoundaryConditionType.TerminalCurrentDensity:
                    return OblaLio.Properties.Resources.SrBcMinitoolbarCurrentDensity;
                case BoundaryConditionType.TerminalCurrent:
                    return OblaLio.Properties.Resources.SrBcMinitoolbarElectricCurrent;
                case BoundaryConditionType.Support:
                    switch (((ISupportCondition)boundaryCondition).SupportType)
                    {
                        case SupportType.Ball:
                            return OblaLio.Properties.Resources.SrBcMinitoolbarBallJoint;
                        case SupportType.Cylindrical:
                            return OblaLio.Properties.Resources.SrBcMinitoolbarCylindricalJoint;
                        case SupportType.Planar:
                            return OblaLio.Properties.Resources.SrBcMinitoolbarPlanarJoint;
                        case SupportType.Pin:
                            return OblaLio.Properties.Resources.SrBcMinitoolbarPinJoint;
                        default:
                            return boundaryCondition.TypeString;
                    }
                default:
                    return boundaryCondition.TypeString;
            }
        }

        /// <summary>
        /// Inline edits are checked with the generic double validator; subclasses can override
        /// this.
        /// </summary>
        public virtual Func<string, string> GetValidator()
        {
            return Validators.GenericDoubleValidator;
        }

        /// <summary>
        /// Each read makes a new local copy of the active window's unit set. The casts require the
        /// active window to expose a root context that has units.
        /// </summary>
        static protected IUnits Units
        {
            get { return ((IHasUnits)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Units.CreateLocalCopy(); }
        }

        /// <summary>
        /// Only the main value row can be renamed; axis and property rows carry fixed labels.
        /// </summary>
        internal bool CanRename
        {
            get 
            { 
                return this.BcProperty == BcProperty.Value &&
                BcVectorComponent == BoundaryConditionNode.BcNodeComponent.NotApplicable; 
            }
        }

        /// <summary>
        /// Starts in-place editing only outside journal playback, and only when the tree is a
        /// JournalAdvTree.
        /// </summary>
        public void EditNode()
        {
            if (JournalManager.Instance.IsJournalRunning) return;

            var sAdvTree = this.TreeControl as JournalAdvTree;
            if (sAdvTree != null) sAdvTree.ForceEditNode(this);
        }

        /// <summary>
        /// Renames the condition through an undoable session command, and skips the command when
        /// the text is unchanged. A dead condition is ignored. The work runs inside a SetFlag on
        /// the panel's IgnoreUpdate flag, driven by whether a journal is running.
        /// </summary>
        public void SetName(string newText)
        {
            if (!NominalHelper.IsAlive(Subject))
                return;

            using (new SetFlag(MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.IgnoreUpdate,
                 JournalManager.Instance.IsJournalRunning, true))
            {

                if (newText != Subject.Name)
                {
                    Session.Current.ExecuteCommand(OblaLio.Properties.Resources.RenameBoundaryConditionCommandName,
                        () =>
                        {
                            Subject.Name = newText;
                            // Records the rename with the undo system inside the same command, so
                            // undo restores the old name.
                            SrEditUndoAction.AddUndoAction(Subject, UndoActionType.RenameSurfaceBodySelectionSetItem);
                        });
                }
                // An empty name would leave the row blank, so the text is reset to the generated
                // label.
                if (string.IsNullOrEmpty(Subject.Name))
                {
                    Text = GetLabel();
                }
            }
        }

        /// <summary>
        /// Only keyboard actions may start editing, so mouse clicks on the row or its icon do not
        /// open the editor.
        /// </summary>
        public bool AllowEdit(eTreeAction action)
        {
            return action == eTreeAction.KeyDown;
        }

        /// <summary>
        /// Explicit interface entry point; it wraps the private overload in a SetFlag on the
        /// panel's IgnoreUpdate flag, using the current suspend-tree-update setting.
        /// </summary>
        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            bool isUpdateSuspended = SpecialResultsNodeHelper.GetSuspendTreeUpdateFlagValue();
            using (new SetFlag(MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.IgnoreUpdate, isUpdateSuspended, true))
            {
                return this.TryGetInputValue(hyperlinkName, out value);
            }
        }

        /// <summary>
        /// Builds a flyout slider for changing the value by dragging. Mouse-down records the
        /// starting value, each change previews the label, and the final value is committed through
        /// TrySetValue. The slider is disposed with the node.
        /// </summary>
        protected SliderFlyoutButton CreateSlider()
        {
            var newSlider = new SliderFlyoutButton();
            newSlider.Image = Properties.ImageResources.flyout;
            newSlider.ImagePaddingHorizontal = 8;
            newSlider.CanExtend = true;
            newSlider.MouseDown += slider_MouseDown;
            newSlider.OnValueChanging += slider_OnValueChanging;
            newSlider.OnValueChanged += slider_OnValueChanged;
            Disposed += (o, e) =>
            {
                newSlider.OnValueChanging -= slider_OnValueChanging;
                newSlider.OnValueChanged -= slider_OnValueChanged;
                newSlider.Dispose();
            };

            return newSlider;
        }

        private void slider_MouseDown(object sender, MouseEventArgs e)
        {
            bool isFree;
            // Captured at press so slider positions act as offsets from the value at the start of
            // the drag, not as a running total.
            initialSliderValue = GetBcValue(out isFree);
        }

        void slider_OnValueChanging(object sender, EventArgs e)
        {
            SliderFlyoutButton sender_b = sender as SliderFlyoutButton;
            // The slider position is divided by 5 and read as an amount in the active units, then
            // converted back; for example, a position of 10 adds 2 display units to the value
            // captured at mouse-down.
            var success = Convert.ToDouble(SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property).ConvertFrom(sender_b.Value / 5.0, Units));

            sliderInputValue = initialSliderValue + success;
            // Preview only; nothing is written to the condition until the slider reports its final
            // value.
            UpdateLabel(sliderInputValue);
        }

        private void slider_OnValueChanged(object sender, EventArgs e)
        {
            // Converted into the active units as text, because TrySetValue parses input in those
            // units.
            var val = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property).ConvertTo(sliderInputValue, Units).ToString();
            TrySetValue(linkLabelUrl, val);

            // Rebuilds the panel so the committed value replaces the preview text.
            MainForm.Instance.BoundaryConditionsFloatingPanel?.UpdateTree();
        }

        /// <summary>
        /// Rewrites the value cell at Cells[1] using the stored link format, then invalidates the
        /// row so it repaints. It relies on linkLabel having been set by CreateNode.
        /// </summary>
        protected virtual void UpdateLabel(double value)
        {
            var newLabel = SpecialResultsModule.GetValueInfoForBCType(Subject.Type, property).Format(value, Units);
            Cells[1].Text = String.Format(linkLabel, linkLabelUrl, newLabel);
            Invalidate();
        }

        protected ButtonItem CreateLockButton(bool isFree)
        {
            var lockButton = new ButtonItem();
            // An open lock means the axis is free; a closed lock means it is fixed.
            lockButton.Image = lockButton.Image = isFree ? Properties.ImageResources.LockOff : Properties.ImageResources.LockOn;
            lockButton.ImagePaddingVertical = 0;
            lockButton.ImagePaddingHorizontal = 0;
            lockButton.Click += new EventHandler(lockButton_Click);
            Disposed += (o, e) =>
            {
                lockButton.Click -= lockButton_Click;
                lockButton.Dispose();
            };
            return lockButton;
        }

        /// <summary>
        /// Re-reads the axis state from the condition instead of trusting the icon, then flips it.
        /// A fixed axis is set to the Free value, and a free axis is set to 0 m. This runs inside a
        /// session command whose name matches the direction of the change. Only X, Y and Z rows
        /// change anything.
        /// </summary>
        private void lockButton_Click(object sender, EventArgs e)
        {
            bool isFree;
            GetBcValue(out isFree);

            var displacement = !isFree ? SpecialResultsFoundation.DisplacementConditionHelper.Free : UnitsNet.Length.FromMeters(0);

            Session.Current.ExecuteCommand
                    (!isFree ? OblaLio.Properties.Resources.SrDisplacementNodeSetFree : OblaLio.Properties.Resources.SrDisplacementNodeSetFixed,
                    new Task(() => {
                        switch (nodeComponent)
                        {
                            case BcNodeComponent.X:
                                SpecialResultsFoundation.DisplacementConditionHelper.SetX(subject, displacement);
                                break;
                            case BcNodeComponent.Y:
                                SpecialResultsFoundation.DisplacementConditionHelper.SetY(subject, displacement);
                                break;
                            case BcNodeComponent.Z:
                                SpecialResultsFoundation.DisplacementConditionHelper.SetZ(subject, displacement);
                                break;
                            default:
                                break;
                        }
                    }));

            // The panel is rebuilt so the new lock icon and value cell come from freshly created
            // nodes.
            MainForm.Instance.BoundaryConditionsFloatingPanel?.UpdateTree();
        }

        /// <summary>
        /// Clock button that opens the time-varying values form for this node; it is disposed with
        /// the node.
        /// </summary>
        protected ButtonItem CreateEditButton()
        {
            var editButton = new ButtonItem();
            editButton.Image = Properties.ImageResources.SrClock16;
            editButton.ImagePaddingVertical = 0;
            editButton.ImagePaddingHorizontal = 0;
            editButton.Click += this.editButton_Click;
            this.Disposed += (o, e) =>
                             {
                                 editButton.Click -= this.editButton_Click;
                                 editButton.Dispose();
                             };
            return editButton;
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            EditTimeVaryingBcValuesForm.JournalExecuteShowForm(this);
        }

        /// <summary>
        /// While the cursor is over the icon, the icon shows the toggle a click would perform:
        /// DisableOff for an enabled condition and DisableOn for a disabled one. Otherwise
        /// nodeImage is restored.
        /// </summary>
        private void SetMouseOverImage(bool mouseOverImage)
        {
            var image = nodeImage;

            if (mouseOverImage)
            {
                if (!disabledBcs.Contains(subject))
                {
                    image = Properties.ImageResources.DisableOff;
                }
                else
                {
                    image = Properties.ImageResources.DisableOn;
                }
            }

            Image = image;
        }

        /// <summary>
        /// The icon hit area is the leftmost 16 pixels of the row bounds, over the row's full
        /// height; the point must be in the same coordinates as Bounds.
        /// </summary>
        private bool MouseOverImage(System.Drawing.Point cursorPoint)
        {
            var imageBounds = new Rectangle(Bounds.Left, Bounds.Top, 16, Bounds.Height);
            return imageBounds.Contains(cursorPoint);
        }

        /// <summary>
        /// Swaps the icon only when the cursor enters or leaves the icon area, not on every move
        /// inside it.
        /// </summary>
        private void BoundaryConditionNode_NodeMouseMove(object sender, MouseEventArgs e)
        {
            var overImage = MouseOverImage(e.Location);

            if (wasMouseOverImage != overImage)
            {
                SetMouseOverImage(overImage);
                wasMouseOverImage = overImage;
            }
        }

        /// <summary>
        /// Leaving the row restores the normal icon and resets the hover state, so the next entry
        /// swaps again.
        /// </summary>
        private void BoundaryConditionNode_NodeMouseLeave(object sender, EventArgs e)
        {
            SetMouseOverImage(false);
            wasMouseOverImage = false;
        }

        /// <summary>
        /// A click on the icon area toggles the condition in the shared disabled set. The icon is
        /// rebuilt from GetImage so overlays do not stack. It then gets the disabled overlay and
        /// gray text, or has its styles cleared back to the tree defaults. nodeImage is refreshed
        /// before the hover toggle is shown, because the cursor is still over the icon.
        /// </summary>
        private void BoundaryConditionNode_NodeClick(object sender, EventArgs e)
        {
            // NodeClick carries no position, so the current cursor position is mapped into the
            // tree's client area.
            var overImage = MouseOverImage(TreeControl.PointToClient(Cursor.Position));
            if (!overImage)
                return;

            if (disabledBcs.Contains(subject))
            {
                disabledBcs.Remove(subject);
            }
            else
            {
                disabledBcs.Add(subject);
            }
            
            Image = GetImage();
            if (disabledBcs.Contains(subject))
            {
                Image = Image.AddImageOverlay(Properties.ImageResources.DisabledBcOverlay);
                SetNodeTextStyle();
            }
            else
            {
                // Null styles make the node fall back to the tree's own styles, which removes the
                // gray text.
                StyleMouseOver = StyleSelected = Style = null;
            }
            nodeImage = Image;

            SetMouseOverImage(overImage);
        }

        /// <summary>
        /// Grays the text by first copying the tree's normal, selected and mouse-over node styles,
        /// so the change stays on this node. Every cell then gets a fresh style with zero left and
        /// right padding.
        /// </summary>
        private void SetNodeTextStyle()
        {
            var grayStyleColor = Color.FromArgb(150, 150, 150);
            Style = TreeControl.NodeStyle.Copy();
            StyleSelected = TreeControl.NodeStyleSelected.Copy();
            StyleMouseOver = TreeControl.NodeStyleMouseOver.Copy();
            Style.TextColor = StyleSelected.TextColor = StyleMouseOver.TextColor = grayStyleColor;

            foreach (DevComponents.AdvTree.Cell cell in Cells)
            {
                cell.StyleNormal = new DevComponents.DotNetBar.ElementStyle();
                cell.StyleNormal.PaddingLeft = cell.StyleNormal.PaddingRight = 0;
            }
        }

        /// <summary>
        /// Disposes every shared warning icon once the floating panel is disposed, then empties the
        /// set so a second call finds nothing to dispose.
        /// </summary>
        private static void BoundaryConditionsFloatingPanelOnDisposed(object sender, EventArgs e)
        {
            foreach (var image in AllStaticImages)
            {
                if (image != null)
                    image.Dispose();
            }

            AllStaticImages.Clear();
        }
    }
}
