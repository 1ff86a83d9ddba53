/*
 * Base tool handler that turns clicks in an interaction window into a primary selection and an
 * optional secondary selection for a special-results calculation tool, and decides when those
 * selections are complete. When enabled, it registers command handlers and a preselection hook
 * that, in Face and Edge modes, replaces mesh-point and nominal-face hits with their parents. Each
 * click hands selection to the host window and records the first refined point of each selection.
 * It then may process the selection at once, and for Path modes it computes a curve start point.
 * Subclasses override ProcessSelection, which runs either on the click or from the complete
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    class SpecialResultsCalculationsBaseHandler : BaseToolHandler
    {
        /// <summary>
        /// The tool supplies Mode, SecondaryMode and the complete command name, which drive every
        /// check in this handler.
        /// </summary>
        SpecialResultsCalculationsBaseTool _tool;
        protected Point3D? clickedPoint;
        protected Point3D? secondaryClickedPoint;
        private Point3D? curveStartPoint;
        private Point3D? secondaryCurveStartPoint;
        public SpecialResultsCalculationsBaseHandler(IInteractionWindow window, SpecialResultsCalculationsBaseTool tool)
            : base(window)
        {
            _tool = tool;
        }

        public Point3D? ClickedPoint
        {
            get { return clickedPoint; }
        }

        public Point3D? SecondaryClickedPoint
        {
            get { return secondaryClickedPoint; }
        }

        /// <summary>
        /// With a secondary mode, both the primary and secondary selections must satisfy their own
        /// modes; otherwise only the primary is checked. This value sets the complete command's
        /// Enabled state.
        /// </summary>
        internal virtual bool CanComplete
        {
            get
            {
                if (_tool.SecondaryMode != CalculationDomainType.Nothing)
                    return IsSelectionRquirementSatisfied(_tool.Mode, CurrentContext.Selection) && IsSelectionRquirementSatisfied((_tool.SecondaryMode), CurrentContext.SecondarySelection);

                else
                    return IsSelectionRquirementSatisfied(_tool.Mode, CurrentContext.Selection);
            }
        }

        /// <summary>
        /// Domain types the helper treats as needing no reference pass even with an empty set;
        /// otherwise an empty set fails. Path needs at least one trimmed curve, Coordinate needs
        /// exactly one valid reference (two valid points fail), and any other mode needs at least
        /// one valid reference.
        /// </summary>
        private static bool IsSelectionRquirementSatisfied(CalculationDomainType domainType, ICollection<IEvaluation> selectionSet)
        {
            if (CreateCalculatorCommandHelper.IsNoReferenceDomainType(domainType))
                return true;

            if (selectionSet.Count == 0)
                return false;

            if (domainType == CalculationDomainType.Path)
            {
                ICollection<IEvaluation> edgesAndConstruction2Ds;
                SpecialResultsCalculation.GetTrimmedCurves(selectionSet, out edgesAndConstruction2Ds);
                return edgesAndConstruction2Ds.Any();
            }
            else if (domainType == CalculationDomainType.Coordinate)
            {
                return selectionSet.Where(s => CreateCalculatorCommandHelper.IsValidReference(s, domainType)).Count() == 1;
            }
            return selectionSet.Any(s => CreateCalculatorCommandHelper.IsValidReference(s, domainType));
        }

        /// <summary>
        /// Returns true as soon as both a fluid inlet and a fluid outlet have been seen, in either
        /// order. An item found to be an inlet is not also tested as an outlet, and an empty
        /// collection gives false.
        /// </summary>
        protected static bool HasInletAndOutlet(ICollection<IEvaluation> selections)
        {
            bool hasInlet = false, hasOutlet = false;
            foreach (IEvaluation select in selections)
            {
                if (CreateCalculatorCommandHelper.IsFluidInlet(select))
                    hasInlet = true;
                else if (CreateCalculatorCommandHelper.IsFluidOutlet(select))
                    hasOutlet = true;

                if (hasInlet && hasOutlet)
                    return true;
            }
            return false;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // Handlers and the preselection subscription are added or removed with the enabled
                // state, so enable and disable must stay paired for the += and -= to balance.
                SetCommandHandlers(value);
                if (value)
                {
                    Window.PreselectionHitListChanged += PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= PreselectionHitListChanged;
                }
                ((OblaLio.UserInterface.IHostWindow)Window).SrSelectionToolActive = value;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            ((OblaLio.UserInterface.IHostWindow)Window).HandleSelection();
            // Only the first selection point of each selection is used; later points do not affect
            // the recorded click.
            clickedPoint = CurrentContext.SelectionPoints.FirstOrDefault().RefinedPoint;
            secondaryClickedPoint = CurrentContext.SecondarySelectionPoints.FirstOrDefault().RefinedPoint;

            // Immediate processing runs before the path start points below are updated, so a
            // subclass's ProcessSelection sees the start points from the previous click.
            if (ProcessSelectionImmediately)
            {
                ProcessSelection();
            }

            if (_tool.Mode == CalculationDomainType.Path)
            {
                SetStartPoint(CurrentContext.SelectionPoints, clickedPoint, ref curveStartPoint);
            }
            if (_tool.SecondaryMode == CalculationDomainType.Path)
            {
                SetStartPoint(CurrentContext.SecondarySelectionPoints, secondaryClickedPoint, ref secondaryCurveStartPoint);
            }
        }

        /// <summary>
        /// True only with no secondary mode and a primary mode of the enum default, Vertex or
        /// Coordinate. For example, Vertex with SecondaryMode Nothing processes on the click, while
        /// Vertex with a Face secondary mode waits for the complete command.
        /// </summary>
        protected virtual bool ProcessSelectionImmediately
        {
            get
            {
                return _tool.SecondaryMode == CalculationDomainType.Nothing &&
                    ((_tool.Mode == default(CalculationDomainType)) || (_tool.Mode == CalculationDomainType.Vertex) ||
                    (_tool.Mode == CalculationDomainType.Coordinate));
            }
        }

        public Point3D? CurveStartPoint
        {
            get { return curveStartPoint; }
        }

        public Point3D? SecondaryCurveStartPoint
        {
            get { return secondaryCurveStartPoint; }
        }

        /// <summary>
        /// Passes the selection targets and the clicked point to TryGetEvenlySpacedPoints and keeps
        /// the first returned point as the start. An empty selection or a failed call clears the
        /// start, while a successful call that yields null points leaves the previous start in
        /// place.
        /// </summary>
        private static void SetStartPoint(ICollection<SelectionPoint> selectionPoints, Point3D? clickedPoint, ref Point3D? curveStartPoint)
        {
            List<IEvaluation> selectionEvaluations = selectionPoints.Select(p => p.Target).ToList();
            ICollection<IEvaluation> edgeReferences;
            Point3D[] evenlySpacedPoints;
            if (selectionEvaluations.Any() && SpecialResultsCalculation.TryGetEvenlySpacedPoints(selectionEvaluations, out edgeReferences, clickedPoint, out evenlySpacedPoints))
            {
                if (evenlySpacedPoints != null) curveStartPoint = evenlySpacedPoints[0];
            }
            else
            {
                curveStartPoint = null;
            }
        }
        /// <summary>
        /// Hook for subclasses; it does nothing by default.
        /// </summary>
        protected virtual void ProcessSelection()
        {
        }

        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // The host window's alternate-selection flag decides whether the primary or secondary
            // mode governs this preselection.
            CalculationDomainType mode = ((OblaLio.UserInterface.IHostWindow)Window).NextSelectionAlt ? _tool.SecondaryMode : _tool.Mode;
            // Only Face and Edge modes rewrite hits; every other mode leaves the list as
            // delivered.
            if (mode != CalculationDomainType.Face && mode != CalculationDomainType.Edge) return;
            if (e.Hitlist.Count == 0) return;
            SelectionHitList hitList = new SelectionHitList();
            foreach (SelectionHit hit in e.Hitlist)
            {
                IEvaluation evaluation = hit.TargetEvaluation;
                // A mesh point or nominal face becomes a hit on its parent with the same
                // approximate point and distance, so preselection lands on the containing entity.
                if (evaluation is IMeshPoint || evaluation is INominalFace)
                {
                    hitList.Add(new SelectionHit(evaluation.Parent, hit.ApproximatePoint, hit.DistanceAlong));
                }
                else
                {
                    hitList.Add(hit);
                }
            }
            // The new hits are built in a separate list and copied back afterwards, so the event's
            // list is not changed while it is being enumerated.
            e.Hitlist.Clear();
            e.Hitlist.AddRange(hitList);
        }

        public bool UpdateSelectionFirst
        {
            get { return true; }
        }

        protected virtual void SetCommandHandlers(bool add)
        {
            // The select-different-domain command is wired only for tools that have a secondary
            // mode.
            if (_tool.SecondaryMode != CalculationDomainType.Nothing)
                UICommandHelper.SetCommandHandlers("ToolGuideSelectDiffDomain", ToolGuideSelectDiffDomainCommand_Execute, ToolGuideSelectDiffDomainCommand_Update, add);
            UICommandHelper.SetCommandHandlers(_tool.CompleteCommandNameImpl, ToolGuideCompleteComplete_Execute, ToolGuideCompleteComplete_Update, add);
        }

        /// <summary>
        /// Switches the next selection to the secondary domain; the Update handler below shows that
        /// flag as the command's checked state.
        /// </summary>
        protected void ToolGuideSelectDiffDomainCommand_Execute(object sender, UICommandEventArgs e)
        {
            ((OblaLio.UserInterface.IHostWindow)Window).NextSelectionAlt = true;
        }

        protected void ToolGuideSelectDiffDomainCommand_Update(object sender, EventArgs e)
        {
            UICommand cmd = sender as UICommand;
            if (cmd == null) return;

            cmd.Checked = ((OblaLio.UserInterface.IHostWindow)Window).NextSelectionAlt;
        }

        protected void ToolGuideCompleteComplete_Execute(object sender, UICommandEventArgs e)
        {
            ProcessSelection();
        }

        private void ToolGuideCompleteComplete_Update(object sender, EventArgs e)
        {
            UICommand cmd = sender as UICommand;
            if (cmd == null) return;
            cmd.Enabled = CanComplete;
        }
    }
}
