/*
 * Creates a sketch dimension as an undoable command. The static Execute overloads build the
 * command either from ready creation data or from an existing dimension presentation, and hand it
 * to the current session. Prepare validates the data, rejects a dimension that already exists and
 * builds the dimension proxy once, choosing its kind by dimension type. Apply gives that proxy to
 * the DCM solver, links the presentation's dimension to the solved proxy and records any moved
 * curves as a modification command. Prepare must run before Apply, because Apply does nothing
 * while no proxy exists.
 */
#region Using directives

using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Commands
{
    public class CreateDCMDimensionCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        public DimensionCreationData DimensionCreationData;
        public IDimensionPresentation CreatedDimPresent;
        public IRootContext RootContext;
        /// <summary>
        /// Replaced on every GetCommand call, so it holds only the most recently built command.
        /// </summary>
        public CreateDCMDimensionCommand _command;

        public CreateDCMDimensionCommandInitializer(IRootContext rootContext, DimensionCreationData dimensionCreationData, IDimensionPresentation createdDimPresent) : base(rootContext)
        {
            RootContext = rootContext;
            DimensionCreationData = dimensionCreationData;
            CreatedDimPresent = createdDimPresent;
        }

        /// <summary>
        /// Each call builds a new command from the stored data with scripting switched on.
        /// </summary>
        public override ICommand GetCommand()
        {
            _command = new CreateDCMDimensionCommand(RootContext, DimensionCreationData, CreatedDimPresent, true);
            return _command;
        }

        /// <summary>
        /// If true, the command will add itself to the prescript automatically.
        /// </summary>
        public bool AddToPreScript => false;
    }

    /// <summary>
    /// Command to create a dimension constraint. 
    /// </summary>
    public class CreateDCMDimensionCommand : ContextCommand, ICommand
    {
        /// <summary>
        /// Set only by StartExecutableCommand; until then GetExecutableCommand returns null.
        /// </summary>
        private CreateDCMDimensionCommandInitializer _initializer;

        #region Properties
        
        private string ConstraintName { get; set; }

        private IInteractionContext CurrentContext { get; set; }

        /// <summary>
        /// Dimension presentations which is only created if this command has been executed, i.e. Undo haven't been performed. 
        /// </summary>
        private IDimensionPresentation CreatedDimPresentation { get; set; }

        /// <summary>
        /// The dimension proxy created when the command is prepared.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public ISketchDimensionProxy CreatedDimensionProxy { get; set; }

        // Data of the constraint.
        private  DimensionCreationData DimensionCreationData { get; set; }

        #endregion Properties

        /// <summary>
        /// Constructor of DCM dimension command.
        /// </summary>
        public CreateDCMDimensionCommand(IRootContext rootContext, DimensionCreationData dimensionCreationData,
            IDimensionPresentation createdDimPresent = null, bool doScript = true) :
            base(rootContext)
        {
            // The interaction context is read from the root context's active context rather than
            // passed in by the caller.
            CurrentContext = rootContext.GetActiveContext<IInteractionContext>();
            DimensionCreationData = dimensionCreationData;
            CreatedDimPresentation = createdDimPresent;
            // This name is used both as the command Name and in the error messages thrown by
            // Prepare.
            ConstraintName = DCMDimensionHelper.GetDimensionName(dimensionCreationData.DimensionType);
            DoScript = doScript;
        }

        public static bool Execute(IRootContext rootContext, DimensionCreationData dimensionCreationData)
        {
            var command = new CreateDCMDimensionCommand(rootContext, dimensionCreationData);
            return Session.Current.ExecuteCommand(command);
        }

        public static bool Execute(IRootContext rootContext, IDimensionPresentation dimensionPresentation,
                                   ChiralityFlag overrideChirality = ChiralityFlag.MustBeNone)
        {
            // A missing presentation, or one without a dimension, returns false before any command
            // is built or executed.
            if (dimensionPresentation?.Dimension == null)
            {
                return false;
            }
            // The creation data is derived from the master presentation; a null result means no
            // dimension can be described from it, so nothing runs.
            var dimCreationData = DCMDimensionCommandHelper.CreateDCMDimensionData(dimensionPresentation.GetMaster<IDimensionPresentation>());
            if (dimCreationData == null)
            {
                return false;
            }

            // MustBeNone acts as "no override" here; any other value replaces the chirality taken
            // from the presentation.
            if (overrideChirality != ChiralityFlag.MustBeNone)
            {
                dimCreationData.ChiralityCase = overrideChirality;
            }

            // The presentation is passed on so that Apply can relink its dimension to the new
            // proxy.
            var command = new CreateDCMDimensionCommand(rootContext, dimCreationData, dimensionPresentation);
            return Session.Current.ExecuteCommand(command);
        }

        #region Command API

        /// <summary>
        /// Returns the command name
        /// </summary>
        public string Name => ConstraintName;

        /// <summary>
        /// Before the execution of the command, check the possibility of the
        /// constraint, such as removing a min/max constraint if a dimension is
        /// chosen for one of the lines, and finish the initialization of the input data.
        /// </summary>
        public void Prepare()
        {
            // Invalid data stops the command before the duplicate check or any proxy is built.
            if (!DimensionCreationData.IsValid)
            {
                // It is necessary to throw exception here otherwise the pre-existed constraint still will not be removed, which is not desired.
                throw CommandException.Create(
                    StringHelper.ProcessEscapes(string.Format(OblaLio.Properties.Resources.DCMConstraintInvalidInput, ConstraintName)));
            }

            foreach (var selection in DimensionCreationData.DimensionSelections)
            {
                if (selection.CurveContainer != null)
                {
                    // ReSharper disable once UnusedVariable
                    var datum = (IDatum)selection.CurveContainer.Parent;
                    break;
                }
            }

            // If an existing constraint was detected, then it is
            // desired to throw an exception in order to not create
            // a duplicate command on the stack
            if (DCMDimensionHelper.FindSketchDimension(DimensionCreationData))
            {
                // Throwing here keeps a duplicate dimension command off the command stack.
                throw CommandException.Create(
                    StringHelper.ProcessEscapes(
                        string.Format(OblaLio.Properties.Resources.DCMConstraintDuplicateError, ConstraintName)));
            }

            // The proxy is built only on the first Prepare; a later Prepare on the same command
            // reuses it.
            if (CreatedDimensionProxy == null)
            {
                CreatedDimensionProxy = DefineDimensionProxy();
            }
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public void Apply()
        {
            // No proxy, or a proxy with no selections, leaves the sketch unchanged.
            if (CreatedDimensionProxy == null || CreatedDimensionProxy.DimensionSelections.IsEmpty())
            {
                return;
            }

            var dcmProviderProxy = DCMProviderManager.Instance.GetDcmProvider(CreatedDimensionProxy);

            if (dcmProviderProxy == null)
            {
                return;
            }

            // The proxy is solved on its own; with DeleteOnConflict, conflicting constraints are
            // deleted instead of the solve failing.
            dcmProviderProxy.EvaluateSoftDCM(new System.Collections.Generic.List<ISCSketchConstraintProxy> { (ISCSketchConstraintProxy)CreatedDimensionProxy }, DCMSolveMode.DeleteOnConflict);

            if (CreatedDimPresentation?.Dimension != null)
            {
                // After the solve, the dimension is linked to the proxy's master only if
                // FindDCMDimension reports the proxy; otherwise the link is set to null.
                CreatedDimPresentation.Dimension.SuperSketchDimensionProxy =
                    DCMDimensionHelper.FindDCMDimension(CreatedDimensionProxy) ? CreatedDimensionProxy.GetMaster<ISketchDimensionProxy>() : null;

                DCMDataManagerBase.Instance.AssignDimensionLabel(CreatedDimPresentation);
            }

            // Only curves that the solve reported as modified are collected; an empty table
            // creates no modification command.
            var tableDictionary = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProviderProxy);
            if (!tableDictionary.IsEmpty)
            {
                System.Diagnostics.Trace.WriteLine("CreateDCMDimension: Modifying geometry on dimension creation");
                // The modification is recorded under the fixed name "Create Dimension", not under
                // the command's Name.
                SketchCurveModificationCommand.DoModification(Context, CurrentContext, "Create Dimension", SketchCommandType.Constraint, tableDictionary);
            }
        }

        /// <summary>
        /// Nothing to do in this method
        /// </summary>
        public virtual void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            // The initializer captures the current presentation, which DefineDimensionProxy may
            // already have replaced with its master.
            var initializer = new CreateDCMDimensionCommandInitializer(Context, DimensionCreationData, CreatedDimPresentation);
            _initializer = initializer;
            return initializer;
        }

        public bool DoScript { get; set; }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }

        /// <summary>
        /// Creates a constraint proxy for processing with the DCM
        /// </summary>
        private ISketchDimensionProxy DefineDimensionProxy()
        {
            // Without data or selections no proxy is built, so Prepare leaves
            // CreatedDimensionProxy null and Apply then returns at once.
            if (DimensionCreationData == null || DimensionCreationData.DimensionSelections.IsEmpty())
            {
                return null;
            }

            // The presentation is kept as an occurrence before it is swapped for its master, so
            // the proxy built on the master can be mapped back afterwards.
            var presentation = CreatedDimPresentation as IOccurrence;
            CreatedDimPresentation = CreatedDimPresentation.GetMaster<IDimensionPresentation>();

            ISketchDimensionProxy proxy;

            // Distance makes a length proxy; Major, Minor and Diameter share the distance proxy;
            // Angle and ArcLength need their own creation data subclasses; Ordinate uses the base
            // proxy.
            switch (DimensionCreationData.DimensionType)
            {
                case ConstraintType.Distance:
                    proxy = LengthDimensionProxy.Create(DimensionCreationData, CreatedDimPresentation?.Dimension, CreatedDimPresentation);
                    break;

                case ConstraintType.Major:
                case ConstraintType.Minor:
                case ConstraintType.Diameter:
                    proxy = DistanceDimensionProxy.Create(DimensionCreationData, CreatedDimPresentation?.Dimension, CreatedDimPresentation);
                    break;

                case ConstraintType.Angle:
                    // Angle data that is not AngleDimensionCreationData yields no proxy instead of
                    // an exception.
                    if (!(DimensionCreationData is AngleDimensionCreationData angleDimensionCreationData))
                    {
                        return null;
                    }
                    proxy = AngleDimensionProxy.Create(angleDimensionCreationData, CreatedDimPresentation?.Dimension, CreatedDimPresentation);
                    break;

                case ConstraintType.Ordinate:
                    proxy = SketchDimensionProxy.Create(DimensionCreationData, CreatedDimPresentation?.Dimension, CreatedDimPresentation);
                    break;

                case ConstraintType.ArcLength:
                    // ArcLength data must be ArcLengthDimensionCreationData, or the method returns
                    // null.
                    if (!(DimensionCreationData is ArcLengthDimensionCreationData arcLengthDimensionCreationData))
                    {
                        return null;
                    }
                    proxy = ArcLengthDimensionProxy.Create(arcLengthDimensionCreationData, CreatedDimPresentation?.Dimension, CreatedDimPresentation);
                    break;

                default:
                    // Any other dimension type throws, so Prepare fails instead of leaving the
                    // proxy null.
                    throw Error.UnexpectedCaseException("Unsupported dimension is being created");
            }

            if (presentation != null)
            {
                // When the caller's presentation was an occurrence, the proxy built on the master
                // is swapped for its equivalent in that occurrence.
                proxy = presentation.GetEquivalentOccurrence<ISketchDimensionProxy>(proxy);
            }

            return proxy;
        }
        #endregion Command API

    }

}
