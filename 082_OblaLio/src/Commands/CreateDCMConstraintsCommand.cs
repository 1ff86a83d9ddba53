#region Using directives

using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Commands
{
    /// <summary>
    /// Create DCM geometry constraint command, whose behavior is different from
    /// CreateSketchConstraintCommand.
    ///      
    /// For those constraints that are not quite complicated but
    /// still need to be undone/redone together, we use this command.
    /// Also, we could put all the dcm constraints setting processes here.
    /// </summary>
    public class CreateDCMConstraintsCommand : ContextCommand, ICommand
    {
        /// <summary>
        /// A list of created constraints that are returned after applying.
        /// </summary>
        public readonly IList<ISketchConstraintProxy> CreatedConstraintProxies;

        /// <summary>
        /// Holds the selections for the main constraint; mirrored copies are derived from it while
        /// preparing.
        /// </summary>
        private readonly DCMConstraintCreationData constraintsCreationData;
        private readonly ConstraintType constraintType;
        private readonly string commandName = "Create Constraint";

        private IInteractionContext CurrentContext { get; set; }

        /// <summary>
        /// Constructor of geometry constraint command used when constraint is created by
        /// a selection gesture.
        /// </summary>
        public CreateDCMConstraintsCommand(IRootContext rootContext, IInteractionContext currentContext, DCMConstraintCreationData constraintsData) :
            base(rootContext)
        {
            CurrentContext = currentContext;
            constraintsCreationData = constraintsData;
            constraintType = constraintsData.ConstraintType;
            commandName = DCMConstraintHelper.GetConstraintName(constraintType);
            CreatedConstraintProxies = new List<ISketchConstraintProxy>();
            // Script recording follows the flag carried in the creation data.
            DoScript = constraintsData.DoScriptRecord;
        }

        #region Command API

        public static bool Execute(IRootContext rootContext, IInteractionContext currentContext, DCMConstraintCreationData constraintsData)
        {
            return Session.Current.ExecuteCommand(new CreateDCMConstraintsCommand(rootContext, currentContext, constraintsData));
        }

        public static ICommand GetCommand(IRootContext rootContext, IInteractionContext currentContext, DCMConstraintCreationData constraintsData)
        {
            return new CreateDCMConstraintsCommand(rootContext, currentContext, constraintsData);
        }

        /// <summary>
        /// Returns the command name
        /// </summary>
        public string Name => commandName;

        /// <summary>
        /// Before the execution of the command, check the possibility of the
        /// constraint, such as removing two horizontal line constraints if perpendicularity is chosen
        /// for the two selected lines.
        /// </summary>
        public void Prepare()
        {
            // Proxies are built only on the first preparation, so running Prepare again, as on
            // redo, reuses them and adds no duplicates.
            if (CollectionHelper.IsEmpty(CreatedConstraintProxies))
            {
                var constraintType = ConstraintType.Unknown;
                // The data is split into single constraints, each checked and turned into proxies
                // on its own.
                var createDcmConstraintsData = constraintsCreationData.UnitizeConstraintCreationData();

                foreach (var createDcmConstraintData in createDcmConstraintsData)
                {
                    constraintType = createDcmConstraintData.ConstraintType;

                    // Check that the selections are valid for the given constraint.
                    if (!createDcmConstraintData.AreConstraintsValid())
                    {
                        // A constraint that is invalid for its selections aborts the whole
                        // command, so earlier units in the same data are not created either.
                        throw CommandException.Create(
                            StringHelper.ProcessEscapes(
                                string.Format(OblaLio.Properties.Resources.DCMConstraintInvalidInput,
                                              DCMConstraintHelper.GetConstraintName(constraintType))));
                    }

                    // Look for duplicate
                    if (createDcmConstraintData.CheckForAlreadyExistingConstraintsAndRemoveThem())
                    {
                        // During script replay a duplicate ends preparation quietly instead of
                        // failing the script; any units after it are skipped too.
                        if (ScriptHelper.IsScriptRunning)
                        {
                            return;
                        }
                        throw CommandException.Create(
                            StringHelper.ProcessEscapes(
                                string.Format(OblaLio.Properties.Resources.DCMConstraintDuplicateError,
                                              DCMConstraintHelper.GetConstraintName(constraintType))));
                    }

                    CreateConstraintProxies(createDcmConstraintData);
                }
            }

            // Runs even when the proxies were reused. The name in the message is that of the last
            // unit processed, or Unknown if the proxies already existed.
            if (!DCMConstraintHelper.ValidateIdenticalConstraints(CreatedConstraintProxies))
            {
                throw CommandException.Create(
                            StringHelper.ProcessEscapes(
                                string.Format(
                                    OblaLio.Properties.Resources.DCMConstraintInvalidInput, DCMConstraintHelper.GetConstraintName(constraintType))));
            }
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public void Apply()
        {
            // There should be a one-to-one corresponding between glue constraint object and constraint proxy object
            if (CollectionHelper.IsEmpty(CreatedConstraintProxies))
            {
                return;
            }

            // All proxies are taken to share one solver provider, found through the first proxy.
            var dcmProviderProxy = DCMSketchCurveProxyHelper.GetDCMProvider(CreatedConstraintProxies.GetFirstMember());

            if (dcmProviderProxy == null)
            {
                return;
            }

            // All created proxies are passed to the solver, and conflicting constraints are deleted
            // rather than failing the solve.
            dcmProviderProxy.EvaluateSoftDCM(CreatedConstraintProxies.Cast<ISCSketchConstraintProxy>().ToList(), DCMSolveMode.DeleteOnConflict);

            var tableDictionary = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProviderProxy);

            // Mirror processing may change the modified-curve table, hence the ref; it must run
            // before the geometry is updated.
            SketchMirrorHelper.ProcessMirrorForPeriodicCurves(CreatedConstraintProxies, ref tableDictionary);

            // Geometry is rewritten only when the solve actually moved curves, so an unchanged
            // sketch adds no modification step.
            if (!tableDictionary.IsEmpty)
            {
                SketchCurveModificationCommand.DoModification(Context, CurrentContext, Name, SketchCommandType.Constraint, tableDictionary);
            }
        }

        /// <summary>
        /// nothing to do in this method
        /// </summary>
        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            var initializer = new DCMCreateConstraintCommandInitializer(Context, CurrentContext, constraintsCreationData);
            _initializer = initializer;
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }

        /// <summary>
        /// Creates a constraint proxy for processing with the DCM
        /// </summary>
        private void CreateConstraintProxies(DCMConstraintCreationData constraintCreationData)
        {
            // The main constraint is stored as its master proxy; mirrored constraints below are
            // stored as created.
            CreatedConstraintProxies.Add(SketchConstraintProxy.Create(constraintCreationData.CombinedList,
                constraintCreationData.ConstraintType).GetMaster<ISketchConstraintProxy>());

            var mirrorList = DCMMirror.GetMirrorConstraintsData(Context, constraintCreationData.Datum, constraintCreationData);

            foreach (var dcmMirror in mirrorList)
            {
                // add mirror constraints except for symmetry and perpendicular
                if (dcmMirror.ConstraintType != ConstraintType.Symmetric && dcmMirror.ConstraintType != ConstraintType.Perpendicular && dcmMirror.CheckConstraintPossibility())
                {
                    CreatedConstraintProxies.Add(SketchConstraintProxy.Create(dcmMirror.CombinedList, dcmMirror.ConstraintType));
                }
            }
        }

        private DCMCreateConstraintCommandInitializer _initializer;

        #endregion

        public bool DoScript { get; set; }
    }

}
