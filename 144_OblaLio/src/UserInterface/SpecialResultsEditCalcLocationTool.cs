/*
 * Selection tool for moving an existing calculation to new geometry. It uses the calculation's own
 * domain type, passes Undefined as the alternate domain, and builds a
 * SpecialResultsEditCalcLocationHandler around the calculation. IsValid and Hint both depend on
 * whether the handler's EditCalculator is still alive.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsEditCalcLocationTool : SpecialResultsCalculationsBaseTool
    {
        private ISpecialResultsCalculation calc;

        public SpecialResultsEditCalcLocationTool(IInteractionWindow window, ISpecialResultsCalculation calc)
            : base(window, calc.DomainType, CalculationDomainType.Undefined)
        {
            this.calc = calc;
            // Built after calc is assigned because the handler constructor receives calc.
            InteractionHandler = InitializeHandler(window);
        }

        protected override SpecialResultsCalculationsBaseHandler InitializeHandler(IInteractionWindow window)
        {
            return new SpecialResultsEditCalcLocationHandler(window, calc, this);
        }

        private SpecialResultsEditCalcLocationHandler Handler
        {
            get { return InteractionHandler as SpecialResultsEditCalcLocationHandler; }
        }

        /// <summary>
        /// Order matters here. Null is rejected, and any calculation is accepted whatever the
        /// handler's state. Other targets reach the base check only while EditCalculator is alive.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            if (target is ISpecialResultsCalculation)
                return true;

            if (!Handler.EditCalculator.IsAlive())
                return false;

            return base.IsValid(target, preselection);
        }

        public override string Hint
        {
            get
            {
                // The completion hint takes priority; without a live EditCalculator, no selection
                // hint is given.
                if (Handler.CanComplete)
                    return OblaLio.Properties.HintResources.SrCalcEditLocationComplete;

                if (Handler.EditCalculator.IsAlive())
                {
                    // NextSelectionAlt picks secondaryMode instead of mode; modes that have no
                    // case below, such as FluidInlet, fall through to the empty hint.
                    var m = ((IHostWindow)Window).NextSelectionAlt ? secondaryMode : mode;
                    switch (m)
                    {
                        case CalculationDomainType.Point:
                            return OblaLio.Properties.HintResources.SrCalcEditLocationSelectPoint;
                        case CalculationDomainType.Curve:
                            return OblaLio.Properties.HintResources.SrCalcEditLocationSelectCurves;
                        case CalculationDomainType.Plane:
                            return OblaLio.Properties.HintResources.SrCalcEditLocationSelectPlane;
                        case CalculationDomainType.Body:
                        case CalculationDomainType.PartBody:
                            return OblaLio.Properties.HintResources.SrCalcEditLocationSelectBody;
                        case CalculationDomainType.Face:
                            return OblaLio.Properties.HintResources.SrCalcEditLocationSelectFace;
                    }
                }

                return string.Empty;
            }
        }

        internal override string CompleteCommandNameImpl
        {
            get { return "EditCalcLocationCompleteToolGuide"; }
        }
    }
}
