using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a dimension and rewrites the expressions of dependent dimensions that use the old
    /// name.
    /// </summary>
    public class EditDimensionNameCommand : ContextCommand, ICommand, INestedCommandReplayable
    {
        #region memberVars
        private EditDimensionNameCommandInitialzer _initializer;

        private string NewName { get; }
        private IDimension DimensionBeingEvaluated { get; }
        #endregion
        #region constructors
        public EditDimensionNameCommand(IRootContext rootContext, string newName, IDimension candidateDimension, bool doScript = true)
            : base(rootContext)
        {
            this.NewName = newName;
            this.DimensionBeingEvaluated = candidateDimension;
            this.DoScript = doScript;
        }


        #endregion
        #region methods
        public static bool Execute(IRootContext rootContext, string newName, IDimension candidateDimension)
        {
            // Renaming a dimension to its current label is reported as a warning, and no command
            // is run.
            if ((candidateDimension != null) && newName.Equals(candidateDimension.Label))
            {
                Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.EditWithNameOfItsOwn, OblaLio.StatusMessageType.Warning);
                return false;
            }

            EditDimensionNameCommand command = new EditDimensionNameCommand(rootContext, newName, candidateDimension);
            return Session.Current.ExecuteCommand(command);
        }
        #endregion
        #region ICommand method implementations
        public string Name
        {
            get { return Properties.Resources.EditDimensionName; }
        }

        // This method contains quick checks and cleanup work that must be resolved
        // before the command can do its work. Given the circumstances - inputs and environment -
        // this method evaluates whether the command is ready to execute. If it is not ready,
        // the method throws a command exception that defines the problem, and the command is
        // aborted.
        public void Prepare()
        {
            // A name must start with a letter and contain only letters or digits. Null or empty
            // names are rejected as well. Because of this rule, the whitespace check below never
            // fires.
            char firstChar = NewName.FirstOrDefault();
            if (string.IsNullOrEmpty(NewName) || !char.IsLetter(firstChar) || NewName.Any(ch => !char.IsLetterOrDigit(ch)))
            {
                throw CommandException.Create(OblaLio.Properties.Resources.InvalidDimensionName);
            }

            if (NewName.Equals(DimensionBeingEvaluated.Label))
            {
                throw CommandException.Create(OblaLio.Properties.Resources.EditWithNameOfItsOwn);
            }

            if (NewName.Any(char.IsWhiteSpace))
            {
                throw CommandException.Create(OblaLio.Properties.Resources.DimensionNameWithSpaces);
            }

            // The dimension must belong to a datum, since uniqueness is checked only among that
            // datum's dimension presentations.
            if (((IEvaluation)DimensionBeingEvaluated)?.GetParent<IDatum>() == null)
            {
                throw CommandException.Create(OblaLio.Properties.Resources.InvalidDimensionEdit);
            }

            if (((IEvaluation)((IEvaluation)DimensionBeingEvaluated).GetParent<IDatum>()).GetChildren<ISSDimensionPresentation>().Any(ssDimensionPresentation => ((IEvaluationWithDimensionCurve)ssDimensionPresentation).Dimension.Label.Equals(NewName)))
            {
                throw CommandException.Create(StringHelper.ProcessEscapes(string.Format(OblaLio.Properties.Resources.DuplicateDimensionName, NewName)));
            }
        }

        // This method is for the work that causes design change. The Windows UI requests
        // that the command make those design changes with the call to ICommand.Apply,
        // and then later may request that the changes are undone through IUndoCommand.Rollback.
        // Beware that the Apply method may be called a second time without an intervening Rollback call,
        // if the Windows UI user requests a redo.
        public void Apply()
        {
            // The old label is read before it is overwritten, so expressions can still be matched
            // on it. Dependents are rewritten first, then the label is changed.
            string oldName = DimensionBeingEvaluated.Label;
            IList<IEvaluation> dependentDimensions;
            if (DCMDataManagerBase.Instance.GetDependentDimensions(DimensionBeingEvaluated, out dependentDimensions))
            {
                if (!dependentDimensions.IsEmpty())
                {
                    // The cast gives null for any dependent that is not an IDimension, and the
                    // loop would then fail on it.
                    foreach (IDimension dependentDimension in dependentDimensions.Select(d => d as IDimension).ToList())
                    {
                        dependentDimension.Expression = ScriptHelper.RenameVariable(oldName, NewName, dependentDimension.Expression);
                    }
                }
            }

            DimensionBeingEvaluated.Label = NewName;
        }

        public virtual void Complete()
        {

        }

        // The Finally method is always called, whether the command completed successfully or not,
        // and it allows the command object to perform cleanup work
        public void Finally(bool succeeded)
        {

        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            _initializer = new EditDimensionNameCommandInitialzer(Context, NewName, DimensionBeingEvaluated);
            return _initializer;
        }

        public bool DoScript { get; set; }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }
        #endregion

    }

    /// <summary>
    /// Holds the new name and dimension so the rename can be replayed as a nested command.
    /// </summary>
    public class EditDimensionNameCommandInitialzer : ContextCommandInitializer, ISketchCommandInitializer
    {
        #region memberVars
        public string NewDimensionName;
        public IDimension Dimension;
        public IRootContext RootContext;
        public EditDimensionNameCommand _command;
        #endregion

        public EditDimensionNameCommandInitialzer(IRootContext rootContext, string newDimensionValue, IDimension dimension)
          : base(rootContext)
        {
            this.RootContext = rootContext;
            this.NewDimensionName = newDimensionValue;
            this.Dimension = dimension;
        }
        public override ICommand GetCommand()
        {
            _command = new EditDimensionNameCommand(RootContext, NewDimensionName, Dimension);
            return _command;
        }
        public bool AddToPreScript { get { return false; } }
    }
}
