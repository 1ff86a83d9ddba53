/*
 * Creates a symmetry constraint in a sketch between a target entity and an anchor entity about an
 * axis, and can also pair the curves' end points with two more symmetry constraints. Prepare
 * checks the inputs and stores the parent datum, the provider proxy and three selections that
 * Apply and Complete then read, so it must run first. Apply and Complete each queue constraint
 * creation data in a new propagation handler, define the constraints, and pass any curves the
 * solve changed to the sketch curve modification command. The initializer class keeps the inputs
 * so that a nested replay can rebuild an equivalent command.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command object driven through Prepare, Apply, Complete and Finally; the static Execute runs
    /// a new instance through the session, while the static GetCommand only constructs one.
    /// </summary>
    public class CreateSymmetricConstraintCommand : ContextCommand, ICommand, INestedCommandReplayable
    {
        #region memberVars
        /// <summary>
        /// Set only by StartExecutableCommand, so GetExecutableCommand returns null before that
        /// call.
        /// </summary>
        private CreateSymmetricConstraintCommandInitializer _initializer;
        #endregion

        #region members
        /// <summary>
        /// Active interaction context, read once at construction and passed to the modification
        /// command as its current context.
        /// </summary>
        private IInteractionContext CurrentContext { get; set; }

        /// <summary>
        /// Axis, target and anchor are fixed at construction; Prepare rejects a null in any of
        /// them, and Complete also accepts a datum line as the axis.
        /// </summary>
        private IEvaluation AxisOfSymmetry { get; }
        private IEvaluation TargetCurve { get; }
        private IEvaluation AnchorCurve { get; }
        /// <summary>
        /// The three selections are built in Prepare against ParentDatum; AxisSelection is reused
        /// by both end-point constraints in Complete.
        /// </summary>
        private SketchSelection AxisSelection { get; set; }
        private SketchSelection TargetSelection { get; set; }
        private SketchSelection AnchorSelection { get; set; }

        /// <summary>
        /// Parent datum of the target, stored by Prepare; Complete does nothing while this is null.
        /// </summary>
        private IDatum ParentDatum { get; set; }
        /// <summary>
        /// Proxy whose modified curve table is read after each solve; Prepare aborts when none is
        /// found for the datum.
        /// </summary>
        private IDCMProviderProxy ProviderProxy { get; set; }

        /// <summary>
        /// When true, Complete adds two point symmetry constraints pairing the curves' end points.
        /// </summary>
        private bool SymmetricEnds { get; }

        public bool DoScript { get; set; }
        #endregion
        #region IExecutableCommand Members
        /// <summary>
        /// Symmetry constraint name, also used as the label of any follow-up curve modification.
        /// </summary>
        public string Name { get; } = DCMConstraintHelper.GetConstraintName(ConstraintType.Symmetry);
        #endregion

        #region constructors


        /// <summary>
        /// Stores the inputs without checking them; all validation waits for Prepare.
        /// </summary>
        public CreateSymmetricConstraintCommand(IRootContext rootContext, IEvaluation axisOfSymmetry, IEvaluation targetCurve, IEvaluation anchorCurve, bool symmetricEnds, bool doScript = true)
         : base(rootContext)
        {
            this.CurrentContext = rootContext.GetActiveContext<IInteractionContext>();
            this.AxisOfSymmetry = axisOfSymmetry;
            this.TargetCurve = targetCurve;
            this.AnchorCurve = anchorCurve;
            this.SymmetricEnds = symmetricEnds;
            this.DoScript = doScript;

        }
        #endregion
        #region Methods
        /// <summary>
        /// doScript defaults to true here.
        /// </summary>
        public static bool Execute(IRootContext rootContext, IEvaluation axisOfSymmetry, IEvaluation targetCurve, IEvaluation anchorCurve, bool symmetricEnds, bool doScript = true)
        {
            return Session.Current.ExecuteCommand(new CreateSymmetricConstraintCommand(rootContext, axisOfSymmetry, targetCurve, anchorCurve, symmetricEnds, doScript));
        }

        /// <summary>
        /// Builds the command without running it; doScript keeps its default of true.
        /// </summary>
        public static ICommand GetCommand(IRootContext rootContext, IEvaluation axisOfSymmetry, IEvaluation targetCurve, IEvaluation anchorCurve, bool symmetricEnds)
        {
            return new CreateSymmetricConstraintCommand(rootContext, axisOfSymmetry, targetCurve, anchorCurve, symmetricEnds);
        }
        #endregion
        #region ICommand method implementations
        // This method contains quick checks and cleanup work that must be resolved
        // before the command can do its work. Given the circumstances - inputs and environment -
        // this method evaluates whether the command is ready to execute. If it is not ready,
        // the method throws a command exception that defines the problem, and the command is
        // aborted.
        public void Prepare()
        {
            // Context is read as an interaction context to reach its sketching plane, and a
            // missing plane aborts like a missing input.
            if ((this.AxisOfSymmetry == null) || (this.TargetCurve == null) || (this.AnchorCurve == null) || ((IInteractionContext)Context)?.SketchingPlane == null)
            {
                throw CommandException.Create("Incorrect input to define symmetry");
            }

            // A sketch-curve target needs a sketch-curve anchor of the same curve type, so a line
            // against an arc fails here; a curve-point target needs a curve-point anchor, and
            // other target kinds pass these checks.
            ISketchCurve temCurve = this.TargetCurve as ISketchCurve;
            if ((temCurve != null) && ((this.AnchorCurve as ISketchCurve) == null || (TrimmedCurve.GetCurveType(temCurve.TrimmedCurve) != TrimmedCurve.GetCurveType((this.AnchorCurve as ISketchCurve).TrimmedCurve))))
            {
                throw CommandException.Create("Invalid entities to define symmetry");
            }
            else if((this.TargetCurve as ICurvePoint) != null && (this.AnchorCurve as ICurvePoint) == null)
            {
                throw CommandException.Create("Invalid entities to define symmetry");
            }

            // The datum is taken from the target alone, and the anchor and axis selections are
            // then created against that same datum.
            this.ParentDatum = TargetCurve.GetParent<IDatum>();
            this.ProviderProxy = DCMSketchCurveProxyHelper.GetDCMProvider(this.ParentDatum);
            if (this.ProviderProxy == null)
            {
                throw CommandException.Create("Invalid entities to define symmetry");
            }

            this.TargetSelection = SketchSelection.Create(this.ParentDatum, this.TargetCurve, null);
            this.AnchorSelection = SketchSelection.Create(this.ParentDatum, this.AnchorCurve, null);
            this.AxisSelection = SketchSelection.Create(this.ParentDatum, this.AxisOfSymmetry, null);

            // Reject a second symmetry constraint over the same three selections, reporting it
            // with the formatted duplicate message.
            if (DCMConstraintHelper.DoesConstraintExist(new List<SketchSelection>() { TargetSelection, AnchorSelection, AxisSelection }, ConstraintType.Symmetry))
            {
                throw CommandException.Create(StringHelper.ProcessEscapes(string.Format(OblaLio.Properties.Resources.DCMConstraintDuplicateError, DCMConstraintHelper.GetConstraintName(DCMSketch.DCMConstraintType.Symmetry))));
            }
        }

        // This method is for the work that causes design change. The Windows UI requests
        // that the command make those design changes with the call to ICommand.Apply,
        // and then later may request that the changes are undone through IUndoCommand.Rollback.
        // Beware that the Apply method may be called a second time without an intervening Rollback call,
        // if the Windows UI user requests a redo.
        public void Apply()
        {
            // A fresh handler is built on every call, so a redo queues the single constraint again
            // instead of adding to earlier data.
            ConstraintPropagationHandler constraintPropagationHandler = new ConstraintPropagationHandler(this.Context, ParentDatum);
            // The target is the primary selection; anchor then axis are the other selections, in
            // that order.
            DCMConstraintCreationData constraintData = DCMConstraintCreationData.CreateConstraintCreationData(this.TargetSelection, new List<SketchSelection>() { AnchorSelection, AxisSelection }, ConstraintType.Symmetry);
            constraintPropagationHandler.AddConstraintCreationData(constraintData);
            constraintPropagationHandler.DefineConstraints();
            // Only when the solve changed curves is the modification command run, labelled with
            // this command's Name.
            ModifiedCurveTable modifiedCurveTable = DCMSketchCurveProxyHelper.GetModifiedCurveTable(this.ProviderProxy);
            if (!modifiedCurveTable.IsEmpty)
            {
                SketchCurveModificationCommand.DoModification(Context, CurrentContext, this.Name, SketchCommandType.Constraint, modifiedCurveTable);
            }
        }

        /// <summary>
        /// Adds end-point symmetry only when SymmetricEnds is set, Prepare has stored the datum and
        /// both target and anchor are sketch curves; otherwise it returns without change.
        /// </summary>
        public void Complete()
        {
            if (this.SymmetricEnds && this.ParentDatum != null)
            {
                ISketchCurve targetCurve = this.TargetCurve as ISketchCurve;
                if (targetCurve != null)
                {
                    ISketchCurve anchorCurve = this.AnchorCurve as ISketchCurve;
                    if (anchorCurve != null)
                    {
                        // The axis curve comes from a sketch curve or a datum line; if both casts
                        // succeed the datum line wins, and with neither the method returns without
                        // constraints.
                        ITrimmedCurve datumCurve = null;

                        ISketchCurve symmetryCurve = this.AxisOfSymmetry as ISketchCurve;
                        if (symmetryCurve != null)
                        {
                            datumCurve = symmetryCurve.ProxyTrimmedCurve;
                        }

                        IDatumLine datumLine = this.AxisOfSymmetry as IDatumLine;
                        if (datumLine != null)
                        {
                            datumCurve = datumLine.ProxyTrimmedCurve;
                        }
                        if (datumCurve == null)
                        {
                            return;
                        }

                        // All four end points are projected onto the axis, so the comparisons
                        // below work on positions along it.
                        Point3D targetStart = datumCurve.ProjectPointToCurve(targetCurve.StartPoint).Point;
                        Point3D targetEnd = datumCurve.ProjectPointToCurve(targetCurve.EndPoint).Point;

                        Point3D anchorStart = datumCurve.ProjectPointToCurve(anchorCurve.StartPoint).Point;
                        Point3D anchorEnd = datumCurve.ProjectPointToCurve(anchorCurve.EndPoint).Point;

                        // Squared distances from the projected target start to anchor start, to
                        // anchor end and to target end; their order decides which end points pair
                        // up.
                        double startX = Point3D.GetDistanceSquaredOfTwoPoints(targetStart, anchorStart);
                        double midX = Point3D.GetDistanceSquaredOfTwoPoints(targetStart, anchorEnd);
                        double endX = Point3D.GetDistanceSquaredOfTwoPoints(targetStart, targetEnd);
                        ICurvePoint firstAnchorPoint = null, secondAnchorPoint = null, firstSymmetryPoint = null, secondSymmetryPoint = null;

                        // Example with positions along the axis tS=0, aS=2, aE=5, tE=10: startX=4
                        // < midX=25 < endX=100, so anchor end pairs with target end and anchor
                        // start with target start.
                        if (startX < midX)
                        {
                            if (midX < endX)
                            {
                                //basic symmetric lines
                                firstAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.EndPoint);
                                firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                                secondAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.StartPoint);
                                secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                            }
                            else
                            {
                                // Here midX >= endX; anchor end pairs with whichever target end is
                                // nearer to it. Mirrored curves tS=0, tE=10, aS=0, aE=10 give 0,
                                // 100, 100, then 100 and 0 here, so anchor end pairs with target
                                // end; a tie also picks target end.
                                startX = Point3D.GetDistanceSquaredOfTwoPoints(anchorEnd, targetStart);
                                midX = Point3D.GetDistanceSquaredOfTwoPoints(anchorEnd, targetEnd);
                                firstAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.EndPoint);
                                secondAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.StartPoint);

                                if (startX < midX)
                                {
                                    firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                                    secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                                }
                                else
                                {
                                    firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                                    secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                                }
                            }
                        }
                        else if (startX < endX)
                        {
                            // Anchor runs the other way: startX >= midX but startX < endX, e.g.
                            // tS=0, aE=2, aS=5, tE=10 gives 25, 4, 100, so anchor start pairs with
                            // target end and anchor end with target start.
                            firstAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.StartPoint);
                            firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                            secondAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.EndPoint);
                            secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                        }
                        else
                        {
                            // Anchor start is at least as far from target start as both anchor end
                            // and target end; anchor start pairs with the target end point nearer
                            // to it, a tie picking target end.
                            firstAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.StartPoint);
                            secondAnchorPoint = anchorCurve.GetCurvePoint(anchorCurve.EndPoint);

                            //need to find close curvePoint
                            startX = Point3D.GetDistanceSquaredOfTwoPoints(anchorStart, targetStart);
                            midX = Point3D.GetDistanceSquaredOfTwoPoints(anchorStart, targetEnd);

                            if (startX < midX)
                            {
                                firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                                secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                            }
                            else
                            {
                                firstSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.EndPoint);
                                secondSymmetryPoint = targetCurve.GetCurvePoint(targetCurve.StartPoint);
                            }
                        }

                        // Any end point not resolved to a curve point stops the method before any
                        // constraint is queued.
                        if (firstAnchorPoint == null || firstSymmetryPoint == null || secondAnchorPoint == null || secondSymmetryPoint == null)
                        {
                            return;
                        }

                        // Both point constraints go into one handler and are solved together by
                        // the single DefineConstraints call.
                        ConstraintPropagationHandler constraintPropagationHandler = new ConstraintPropagationHandler(this.Context, ParentDatum);

                        // Each constraint takes an anchor point as primary and its matched target
                        // point plus the shared axis selection as the others, the same layout
                        // Apply uses.
                        SketchSelection firstConstraintSelection = SketchSelection.Create(this.ParentDatum, firstAnchorPoint, null);
                        IList<SketchSelection> firstConstraintOtherSelections = new List<SketchSelection>() { SketchSelection.Create(this.ParentDatum, firstSymmetryPoint, null), this.AxisSelection };
                        DCMConstraintCreationData firstConstraintData = DCMConstraintCreationData.CreateConstraintCreationData(firstConstraintSelection, firstConstraintOtherSelections, ConstraintType.Symmetry);
                        constraintPropagationHandler.AddConstraintCreationData(firstConstraintData);


                        SketchSelection secondConstraintSelection = SketchSelection.Create(this.ParentDatum, secondAnchorPoint, null);
                        IList<SketchSelection> secondConstraintOtherSelections = new List<SketchSelection>() { SketchSelection.Create(this.ParentDatum, secondSymmetryPoint, null), this.AxisSelection };
                        DCMConstraintCreationData secondConstraintData = DCMConstraintCreationData.CreateConstraintCreationData(secondConstraintSelection, secondConstraintOtherSelections, ConstraintType.Symmetry);
                        constraintPropagationHandler.AddConstraintCreationData(secondConstraintData);

                        constraintPropagationHandler.DefineConstraints();
                        // As in Apply, modified curves are passed on only when the table is not
                        // empty.
                        ModifiedCurveTable modifiedCurveTable = DCMSketchCurveProxyHelper.GetModifiedCurveTable(this.ProviderProxy);
                        if (!modifiedCurveTable.IsEmpty)
                        {
                            SketchCurveModificationCommand.DoModification(Context, CurrentContext, this.Name, SketchCommandType.Constraint, modifiedCurveTable);
                        }
                    }
                }
            }
        }

        // The Finally method is always called, whether the command completed successfully or not,
        // and it allows the command object to perform cleanup work
        public void Finally(bool succeeded)
        {

        }

        /// <summary>
        /// Captures axis, target, anchor and SymmetricEnds for replay; DoScript is not kept, so a
        /// rebuilt command uses its default of true.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            _initializer = new CreateSymmetricConstraintCommandInitializer(Context, AxisOfSymmetry, TargetCurve, AnchorCurve, SymmetricEnds);
            return _initializer;
        }
        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }
        #endregion
    }

    /// <summary>
    /// Replay record of the command inputs; GetCommand rebuilds a fresh command from them through
    /// the static factory.
    /// </summary>
    public class CreateSymmetricConstraintCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        #region methods
        public IEvaluation AxisOfSymmetry { get; set; }
        public IEvaluation TargetCurve { get; set; }
        public IEvaluation AnchorCurve { get; set; }
        public bool SymmetricEnds { get; set; }
        public DCMConstraintCreationData ConstraintData { get; }
        #endregion
        #region constructors 
        public CreateSymmetricConstraintCommandInitializer(IRootContext context, IEvaluation axisOfSymmetry, IEvaluation targetCurve, IEvaluation anchorCurve, bool symmetricEnds) : base(context)
        {
            this.AxisOfSymmetry = axisOfSymmetry;
            this.TargetCurve = targetCurve;
            this.AnchorCurve = anchorCurve;
            this.SymmetricEnds = symmetricEnds;
        }
        #endregion
        public override ICommand GetCommand()
        {
            return CreateSymmetricConstraintCommand.GetCommand(Context, AxisOfSymmetry, TargetCurve, AnchorCurve, SymmetricEnds);
        }

        public bool AddToPreScript { get { return false; } }
    }
}
