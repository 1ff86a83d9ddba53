/*
 * Changes one sketch dimension's value and re-solves the constraint system around it. Execute
 * checks that the dimension's proxy exists and has not been deleted, then runs the command through
 * the current session. Prepare enables the dimension in the solver if needed and rejects values
 * the dimension cannot take. Apply writes the value, runs a minimum-move solve and commits the
 * changed curves, deleting the dimension if a curve under its parent datum was deleted.
 * StartExecutableCommand and GetExecutableCommand share one initializer, so the second returns
 * what the first built.
 */
using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Properties;
using OblaLio.UserInterface;

#pragma warning disable 1591

namespace OblaLio.Commands
{
    //Command to edit the dimension value
    public class EditDCMDimensionCommand : ContextCommand, ICommand, ICommandBase, ICommandReplayable
    {
        /// <summary>
        /// The name a recorded script gives this command; its initializer is registered under it.
        /// </summary>
        public const string CommandName = "EditDCMDimension";

        /// <summary>
        /// Set only by StartExecutableCommand; GetExecutableCommand returns null until that has
        /// run.
        /// </summary>
        private EditDCMDimensionCommandInitializer _initializer;

        private ConstraintType DimensionType { get; set; }

        private double NewDimensionValue { get; set; }

        private ISketchDimensionProxy DimensionProxy { get; set; }

        /// <summary>
        /// Set only by the constructor taking an IDimension; the proxy-only constructor leaves it
        /// null.
        /// </summary>
        private IDimension Dimension { get; set; }
        public EditDCMDimensionCommand(IRootContext rootContext, double newDimensionValue, IDimension dimension)
            : base(rootContext)
        {
            this.DimensionProxy = dimension.SuperSketchDimensionProxy;
            this.DimensionType = this.DimensionProxy.ConstraintType;
            this.NewDimensionValue = newDimensionValue;
            this.Dimension = dimension;
        }

        /// <summary>
        /// With this constructor Dimension stays null, so Apply finds no parent datum and skips the
        /// check for deleted child curves.
        /// </summary>
        public EditDCMDimensionCommand(IRootContext rootContext, double newDimensionValue, ISketchDimensionProxy dimensionProxy)
            : base(rootContext)
        {
            this.DimensionProxy = dimensionProxy;
            this.DimensionType = dimensionProxy.ConstraintType;
            this.NewDimensionValue = newDimensionValue;
        }

        public static bool Execute(IRootContext rootContext, double newDimensionValue, IDimension dimension)
        {
            // Both failure cases are rejected here, before any command object or session call is
            // made.
            if (dimension.SuperSketchDimensionProxy is null || dimension.SuperSketchDimensionProxy.IsDeleted)
            {
                throw CommandException.Create("Can't edit the dimension");
            }

            return UserInterface.Session.Current.ExecuteCommand(new EditDCMDimensionCommand(rootContext, newDimensionValue, dimension));
        }

        #region ICommand Members

        public string Name
        {
            get { return Resources.EditDimensionCommandName; }
        }

        public void Prepare()
        {
            // A dimension whose helper is disabled is put into the solver first, so the existence
            // check below can find it.
            if (!this.DimensionProxy.DCMHelper.IsEnabled)
            {
                this.DimensionProxy.Definition.AddToSolver(false);
            }

            if (!DCMDimensionHelper.FindDCMDimension(DimensionProxy))
            {
                throw CommandException.Create(StringHelper.ProcessEscapes(string.Format(Resources.DCMDimensionDoesnotExists, DCMDimensionHelper.GetDimensionName(this.DimensionType))));
            }
            // A value that counts as zero within length tolerance is refused only for Endpoints
            // and EllipticalArc dimensions. Every other constraint type may be set to zero.
            if (Accuracy.CompareLength(NewDimensionValue, 0) == 0)
            {
                if (this.DimensionProxy.ConstraintType == ConstraintType.Endpoints|| this.DimensionProxy.ConstraintType == ConstraintType.EllipticalArc)
                {
                    throw CommandException.Create(StringHelper.ProcessEscapes("Cannot set the length to zero"));
                }
            }
        }

        public void Apply()
        {
            // Returns quietly rather than throwing when there is no proxy or it has no selected
            // geometry.
            if (DimensionProxy is null || DimensionProxy.DimensionSelections.IsEmpty())
            {
                return;
            }

            // If the new value is equal to the current one, no solve runs and nothing is recorded
            // as modified.
            if (Accuracy.EqualDoubles(NewDimensionValue, DimensionProxy.DimensionValue))
            {
                //No change in dimension value
                return;
            }

            // The soft solve takes a list of constraints; here it holds only this dimension, so
            // only this dimension drives the minimum-move solve.
            List<DCMSketch.ISCSketchConstraintProxy> dimensionProxies = new List<DCMSketch.ISCSketchConstraintProxy>();
            dimensionProxies.Add((DCMSketch.ISCSketchConstraintProxy)this.DimensionProxy);

            if (DCMDimensionHelper.GetDCMDimension(DimensionProxy) is null)
            {
                return;
            }

            // The value is written before the solve because the solver reads it from the proxy. If
            // the solve fails, the exception below abandons the command.
            DimensionProxy.DimensionValue = NewDimensionValue;
            IDCMProviderProxy dcmProvider = DCMSketchCurveProxyHelper.GetDCMProvider(DimensionProxy);
            if (!(dcmProvider.EvaluateSoftDCM(dimensionProxies, DCMSolveMode.MinimumMove) == DCMEvaluationStatus.Success))
            {
                throw CommandException.Create(StringHelper.ProcessEscapes(string.Format(Resources.DCMDimensionEditFailed, DCMDimensionHelper.GetDimensionName(this.DimensionType))));
            }

            //Check if the sketch curves have changed
            ModifiedCurveTable modifiedCurves = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider, false, false);
            // An empty table means the solve moved no curves, so nothing is committed and no check
            // for deletion is needed.
            if (!modifiedCurves.IsEmpty) 
            {
                // The parent datum's child curves are gathered before the modification is
                // committed, so that afterwards each one can be checked for deletion.
                IList<ISketchCurveProxy> childCurveProxyList = EmptyList<ISketchCurveProxy>.Default;
                IDatum parent = Dimension?.Parent as IDatum;
                if (parent != null)
                {
                    childCurveProxyList = parent.GetChildren<ISketchCurveProxy>();
                }
                SketchCurveModificationCommand.DoModification(this.Context, Context.ActiveContext, DCMDimensionHelper.GetDimensionName(this.DimensionType), SketchCommandType.Constraint, modifiedCurves, null);
                if (childCurveProxyList.Any(curve => curve.IsDeleted)) //At least one of the child curve of parent datum is deleted.Delete dimension.
                {
                    // If Dimension Proxy is deleted, during modified curve commit the dimension is deleted already.
                    if (DimensionProxy != null && !DimensionProxy.IsDeleted)
                    {
                        // The dimension is removed through its parent presentation, and a warning
                        // tells the user why it disappeared.
                        DeleteDCMDimensionCommand.Execute(Context, new List <IDimensionPresentation>() { DimensionProxy.ParentDimensionPresentation as IDimensionPresentation });
                        UserInterface.Session.Current.StatusQueue.ReportStatus("The dimension edit leads to a degenerate curve, hence deleted.", StatusMessageType.Warning);
                    }
                }
            }
        }

        public virtual void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            // For a DiameterDimension the initializer receives twice the value, so a value of 5 is
            // recorded as 10. Other dimensions pass the value through unchanged.
            _initializer = Dimension is DiameterDimension ? new EditDCMDimensionCommandInitializer(Context, NewDimensionValue * 2, Dimension) : new EditDCMDimensionCommandInitializer(Context, NewDimensionValue, Dimension);
            return _initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return _initializer;
        }

        #endregion
    }
}
