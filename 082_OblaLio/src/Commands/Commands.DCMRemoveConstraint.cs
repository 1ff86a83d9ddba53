/*
 * Removes sketch constraints, together with their mirror counterparts, and then updates any curves
 * the constraint solver reports as modified. The static Execute sends dimension constraints to the
 * dimension delete command and runs every other constraint through the current session as this
 * command. Apply chooses the constraints in one of two ways: a single given instance, or
 * everything found on a list of sketch selections, optionally filtered to one constraint type. For
 * replay, StartExecutableCommand builds an initializer from the single instance, and
 * GetExecutableCommand returns that stored initializer.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio.Commands
{
    public class DCMRemoveConstraintCommand : ContextCommand, ICommand, ICommandReplayable
    {
        /// <summary>
        /// The name a recorded script gives this command; its initializer is registered under it.
        /// </summary>
        public const string CommandName = "DCMRemoveConstraint";

        /// <summary>
        /// Selection form with no type filter: because the type is None, Apply keeps every
        /// constraint it finds on the selected datums.
        /// </summary>
        public DCMRemoveConstraintCommand(IRootContext context, IList<SketchSelection> sketchSelections)
            : base(context)
        {
            _sketchSelections = sketchSelections;
            _constraintTypeToRemove = DCMConstraintType.None;
        }

        /// <summary>
        /// Selection form with a filter: only constraints whose type matches constraintTypeToRemove
        /// are deleted.
        /// </summary>
        public DCMRemoveConstraintCommand(IRootContext context, IList<SketchSelection> sketchSelections, DCMConstraintType constraintTypeToRemove)
            : base(context)
        {
            _sketchSelections = sketchSelections;
            _constraintTypeToRemove = constraintTypeToRemove;
        }

        /// <summary>
        /// Single-instance form: _sketchSelections stays null, and Apply takes its first branch
        /// because the instance is non-null.
        /// </summary>
        public DCMRemoveConstraintCommand(IRootContext context, ISketchConstraintProxy constraintInstanceToRemove)
            : base(context)
        {
            _constraintInstanceToRemove = constraintInstanceToRemove;
        }

        public static bool Execute(IRootContext rootContext, ISketchConstraintProxy constraint)
        {
            // Not using an if-is-as-cast pattern here, to give the ISketchDimensionProxy a clearly readable name.
            var sketchDimensionProxy = constraint as ISketchDimensionProxy;
            if (sketchDimensionProxy != null)
            {
                var dimensions = DimensionHelper.GetDimensionPresentations(new ISketchDimensionProxy[] { sketchDimensionProxy });
                // Any() short-circuits, so if the proxy yields no presentation the method returns
                // false and the delete command never runs.
                return dimensions.Any() && DeleteDCMDimensionCommand.Execute(rootContext, dimensions);
            }

            // Non-dimension constraints are run as this command through the session rather than by
            // calling Apply directly.
            return Session.Current.ExecuteCommand(new DCMRemoveConstraintCommand(rootContext, constraint));
        }

        #region ICommand Members
        public string Name
        {
            get { return Resources.DCMRemoveConstraintCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDCMProviderProxy dcmProvider;

            if (_constraintInstanceToRemove != null)
            {
                List<ISketchConstraintProxy> constraints = new List<ISketchConstraintProxy> { _constraintInstanceToRemove };
                // Mirror constraints tied to the instance are merged in, so a symmetric partner is
                // removed as well.
                constraints.AddUnique(DCMMirror.GetMirrorConstraints(Context, _constraintInstanceToRemove));

                // The provider is read from the first constraint before the delete loop, while
                // that constraint still exists.
                dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(constraints.GetFirstMember());
                foreach (ISketchConstraintProxy constraint in constraints)
                    constraint.Delete();
            }
            else
            {
                List<ISketchConstraintProxy> constraints = new List<ISketchConstraintProxy>();

                // Required because _sketchSelections could be set to Selection.Active.GetSketchSelection() for example
                // and deleting the first constraint will invalidate the items in the list
                foreach (SketchSelection sketchSelection in _sketchSelections)
                    constraints.AddUnique(sketchSelection.Datum.GetSketchConstraints(sketchSelection.Evaluation, DCMPointType.None));

                // The DCMConstraintType value is cast to ConstraintType for the comparison, so the
                // two enums must keep matching values.
                if (_constraintTypeToRemove != DCMConstraintType.None)
                    constraints.RemoveAll(constraint => constraint.ConstraintType != (ConstraintType)_constraintTypeToRemove);

                // A separate list is used because adding mirror constraints to the list being
                // enumerated would modify it during the foreach.
                List<ISketchConstraintProxy> allConstraints = new List<ISketchConstraintProxy>();
                allConstraints.AddRange(constraints);
                foreach (ISketchConstraintProxy constraint in constraints)
                {
                    allConstraints.AddUnique(DCMMirror.GetMirrorConstraints(Context, constraint));
                }

                dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(allConstraints.GetFirstMember());
                foreach (ISketchConstraintProxy constraint in allConstraints)
                    constraint.Delete();
            }

            // The provider collected above is queried after the deletions, to find curves whose
            // data changed as a result.
            var modifiedCurves = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider, false, false);

            // required to update curves that are not possible with their current data - e.g. ellipse without being "circular"
            if (!modifiedCurves.IsEmpty)
            {
                SketchCurveModificationCommand.DoModification(Context, Context, Name, SketchCommandType.Constraint, modifiedCurves, null);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Only the single instance is passed here, so a command built from selections gives its
        /// initializer a null constraint.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            _initializer = new DCMRemoveConstraintCommandInitializer(Context, _constraintInstanceToRemove);
            return _initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            // Returns null if StartExecutableCommand has not been called yet.
            return _initializer;
        }
        #endregion

        private readonly IList<SketchSelection> _sketchSelections;
        private readonly DCMConstraintType _constraintTypeToRemove;
        /// <summary>
        /// This field is set only by the single-instance constructor and is null for the selection
        /// forms.
        /// </summary>
        private readonly ISketchConstraintProxy _constraintInstanceToRemove;
        private DCMRemoveConstraintCommandInitializer _initializer;
    }
}
