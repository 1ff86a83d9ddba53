/*
 * Selection tool for creating a new calculation. It takes its primary and alternate domain types
 * from the dialog result and passes that result to a SpecialResultsCalculationsHandler built right
 * after the base constructor. Its Hint reports completion first, and otherwise asks for the kind
 * of geometry that matches the active mode.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsCalculationsTool : SpecialResultsCalculationsBaseTool
    {
        private NewCalculationFormResults dialogResult;

        public SpecialResultsCalculationsTool(IInteractionWindow window, NewCalculationFormResults dialogResult)
            : base(window, dialogResult.DomainType, dialogResult.DiffDomainType)
        {
            this.dialogResult = dialogResult;
            // The handler is built here rather than in the base constructor because it needs
            // dialogResult, which is assigned only on the line before.
            InteractionHandler = InitializeHandler(window);
        }

        protected override SpecialResultsCalculationsBaseHandler InitializeHandler(IInteractionWindow window)
        {
            return new SpecialResultsCalculationsHandler(window, this, dialogResult);
        }

        private SpecialResultsCalculationsHandler Handler
        {
            get { return InteractionHandler as SpecialResultsCalculationsHandler; }
        }

        public override string Hint
        {
            get
            {
                // NextSelectionAlt switches to the alternate mode, which comes from
                // DiffDomainType, instead of the primary one.
                var m = ((IHostWindow)Window).NextSelectionAlt ? secondaryMode : mode;

                // Once the handler can complete, the completion hint takes priority over every
                // mode.
                if (Handler != null && Handler.CanComplete)
                    return OblaLio.Properties.HintResources.SrCalcToolComplete;

                if (m == CalculationDomainType.Face)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectFacesBodies;

                if (m == CalculationDomainType.FluidInlet)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectInletOrOutletFaces;

                if (m == CalculationDomainType.Body || m == CalculationDomainType.PartBody)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectBody;

                if (m == CalculationDomainType.Point)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectPoint;

                if (m == CalculationDomainType.Plane)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectPlane;

                if (m == CalculationDomainType.Curve)
                    return OblaLio.Properties.HintResources.SrCalcToolSelectCurves;

                // Any mode not listed above, such as FluidOutlet, gets no hint.
                return string.Empty;
            }
        }

        internal override string CompleteCommandNameImpl
        {
            get { return "ToolGuideCreateCalcComplete"; }
        }
    }
}
