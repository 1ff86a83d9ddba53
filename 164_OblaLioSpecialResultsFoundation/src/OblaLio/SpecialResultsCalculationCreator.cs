/*
 * Maps a quick-calculation kind to a ready-to-run calculator-creation command, without executing
 * it. CreateQuickCalculation fixes the result type, integrand, component, direction and
 * statistical operator for each kind, then hands construction to
 * SpecialResultsCalculatorCommandHelper. Some kinds force a domain (Volume or Surface), and others
 * honour the caller's domainType. Pressure drop builds a difference calculator from two face sets.
 * For cap and inlet/outlet groups, the selected faces are sorted by their boundary conditions
 * before any command is built. CreateCalculation is a direct path for callers that already hold
 * Sc-typed settings.
 */
using ApolloAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using OblaLio.Commands;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;
using OblaLio.SpecialResultsFoundation;

namespace OblaLio
{
    /// <summary>
    /// Helper for creating a calculator
    /// </summary>
    public static class SpecialResultsCalculationCreator
    {
        /// <summary>
        /// Creates the quick calculation
        /// </summary>
        /// <param name="parent">The parent solution</param>
        /// <param name="name">The name to use</param>
        /// <param name="quickCalcType">The type of the quick calculation</param>
        /// <param name="frequencyIndex">The frequency index.</param>
        /// <param name="domainType">The domain to calculate on, for calculations that don't have a preset domain</param>
        /// <param name="displayType">How to display the results, for calculations that don't have a preset display type</param>
        /// <param name="selection">The current faces or edges to run the calculation on</param>
        /// <param name="diffSelection">Only used for pressure drop. The current faces
        ///                             or edges to run the calculation on for the second
        ///                             calculator 
        /// </param>
        public static ICommand CreateQuickCalculation(
            ISpecialResultsSolution parent, 
            string name, 
            QuickCalcType quickCalcType,
            int frequencyIndex,
            CalculationDomainType domainType,
            CalculatorDisplayType displayType,
            ICollection<IEvaluation> selection,
            ICollection<IEvaluation> diffSelection)
        {
            // Typed as the shared base class so every case can store its own command kind. It
            // stays null for any quickCalcType not listed here and for any domain a case rejects,
            // and that null is what the method returns.
            var command = (CreateCalculatorCommandBase)null;
            // Every case passes this copy of displayType on unchanged.
            CalculatorDisplayType dispType = displayType;
            switch (quickCalcType)
            {
                case QuickCalcType.ForceX:
                case QuickCalcType.ForceY:
                case QuickCalcType.ForceZ:
                    // UnitX is the default, and ForceY and ForceZ replace it, so ForceX keeps the
                    // x axis. For example, ForceZ fails the ForceY test, matches the second test
                    // and gets (0, 0, 1).
                    Vector3 direction = Vector3.UnitX;
                    if (quickCalcType == QuickCalcType.ForceY)
                    {
                        direction = Vector3.UnitY;
                    }
                    else if(quickCalcType == QuickCalcType.ForceZ)
                    {
                        direction = Vector3.UnitZ;
                    }

                    // The force is the sum of pressure over the selection using the fND integrand
                    // along the chosen direction. The caller's domainType is used as given, and
                    // the null point makes the helper fall back to the origin.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, domainType,
                        ResultType.Pressure, IntegrantType.fND, ComponentType.X, direction,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, StatisticalOperatorType.SummationOperatorTypeSummation, dispType, selection, null);
                    break;

                case QuickCalcType.MaxVelocity:
                    // The domain is forced to Volume whatever domainType the caller gave. The SUM
                    // component with the Max operator reports the largest velocity value over that
                    // volume.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, CalculationDomainType.Volume,
                        ResultType.Velocity, IntegrantType.f, ComponentType.SUM, Vector3.UnitX,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, StatisticalOperatorType.SummationOperatorTypeMax, dispType, selection, null);
                    break;

                case QuickCalcType.MaxPressure:
                case QuickCalcType.MinPressure:
                    // Max and min pressure share one call. Only the statistical operator differs,
                    // and the ternary picks it from the kind.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, CalculationDomainType.Volume,
                        ResultType.Pressure, IntegrantType.f, ComponentType.X, Vector3.UnitX,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, quickCalcType == QuickCalcType.MaxPressure ? StatisticalOperatorType.SummationOperatorTypeMax : StatisticalOperatorType.SummationOperatorTypeMin, dispType, selection, null);
                    break;

                case QuickCalcType.VolumeFlowRate:
                    {
                        // The design comes from the first selected item's context, so the
                        // selection must hold at least one item for this kind.
                        var design = Design.GetDesign(selection.FirstOrDefault().Context);
                        var actualDomainType = domainType;
                        var faces = selection;
                        // Cap groups and cap detection groups are not built as group calculators.
                        // They become a Surface calculation over only those selected faces that
                        // carry an inlet or outlet boundary condition. For example, faces A
                        // (inlet), B (wall) and C (outlet) leave A and C.
                        if (domainType == CalculationDomainType.CapGroup || domainType == CalculationDomainType.CapDetectionGroup)
                        {
                            actualDomainType = CalculationDomainType.Surface;
                            // Boundary conditions are read from the current document's active
                            // solution and the design's root part. ToList evaluates the filter
                            // once, so the helper receives a fixed list.
                            faces = selection.Where(f => NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(f, ApolloDocumentHelper.CurrentDocument.ActiveSolution, design.RootPart).Any(b => NominalBoundaryCondition.IsInletType(b.Type) || NominalBoundaryCondition.IsOutletType(b.Type))).ToList();
                        }

                        // Velocity is summed over the faces with the fN integrand. The faces are
                        // either the caller's selection or the filtered list from the group case.
                        command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                            parent, name, actualDomainType,
                            ResultType.Velocity, IntegrantType.fN, ComponentType.X, Vector3.UnitX,
                            DiscreteOperatorType.DiscreteOperatorTypeNone, StatisticalOperatorType.SummationOperatorTypeSummation, dispType, faces, null);
                    }
                    break;
                case QuickCalcType.PressureDrop:
                    {
                        // As with volume flow rate, the design comes from the first selected item,
                        // so the selection must not be empty.
                        var design = Design.GetDesign(selection.FirstOrDefault().Context);
                        var actualDomainType = domainType;
                        var faces = selection;
                        // firstBcCalc holds the second, reference side of the difference. It
                        // starts as diffSelection, and each branch below sets it again.
                        var firstBcCalc = diffSelection;
                        // For CapGroup and InletOutletGroup, the single selection is split by
                        // boundary condition into inlet faces and outlet faces. The two sets
                        // become the two sides of a surface difference calculator.
                        if (domainType == CalculationDomainType.CapGroup || domainType == CalculationDomainType.InletOutletGroup)
                        {
                            actualDomainType = CalculationDomainType.Surface;
                            var faceSet = new HashSet<IEvaluation>();
                            var diffSet = new HashSet<IEvaluation>();

                            foreach(var f in selection)
                            {
                                // Here boundary conditions come from SrSolutionManager's current
                                // solution, a different source from the one the volume flow rate
                                // filter queries.
                                var bcs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCsOnEval(f, SrSolutionManager.Manager.CurrentSolution, design.RootPart);
                                // Inlet is tested first, so a face with both an inlet and an
                                // outlet condition goes only to faceSet, and a face with neither
                                // is dropped. For example, A (inlet), B (outlet), C (both) and D
                                // (wall) give faceSet {A, C} and diffSet {B}.
                                if(bcs.Any(b => NominalBoundaryCondition.IsInletType(b.Type)))
                                {
                                    faceSet.Add(f);
                                }
                                else if(bcs.Any(b => NominalBoundaryCondition.IsOutletType(b.Type)))
                                {
                                    diffSet.Add(f);
                                }
                            }

                            // Both sides must be non-empty. A missing inlet is reported before a
                            // missing outlet, and in either case no command is built and null is
                            // returned.
                            if(!faceSet.Any())
                            {
                                Session.Current.StatusQueue.ReportStatus(SpecialResultsFoundation.Properties.Resources.CreateDiffCalculatorNoInlets);
                                return null;
                            }
                            else if(!diffSet.Any())
                            {
                                Session.Current.StatusQueue.ReportStatus(SpecialResultsFoundation.Properties.Resources.CreateDiffCalculatorNoOutlets);
                                return null;
                            }

                            // Because the sides were gathered in hash sets, an item selected twice
                            // appears once on its side.
                            faces = faceSet;
                            firstBcCalc = diffSet;
                        }
                        else
                        {
                            faces = selection;
                            // Outside the group kinds, the caller must supply the reference side.
                            // A null or empty diffSelection reports a status and returns null.
                            if (!(diffSelection?.Any() ?? false))
                            {
                                Session.Current.StatusQueue.ReportStatus(SpecialResultsFoundation.Properties.Resources.CreateDiffCalculatorNoDiffReference);
                                return null;
                            }
                            firstBcCalc = diffSelection;
                        }

                        //Assumes pressure calculation
                        command = SpecialResultsCalculatorCommandHelper.GetDiffCalculatorCommand(
                            parent, name, actualDomainType, actualDomainType,
                            ResultType.Pressure, IntegrantType.f, ComponentType.X, Vector3.UnitX,
                            DiscreteOperatorType.DiscreteOperatorTypeNone, StatisticalOperatorType.SummationOperatorTypeAverage, dispType, faces, firstBcCalc, null, null);
                    }
                    break;
                case QuickCalcType.MaxFluidTemperature:
                case QuickCalcType.MinFluidTemperature:
                    // Fluid temperature extremes force the Volume domain, like the pressure
                    // extremes, and pick Max or Min by kind.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, CalculationDomainType.Volume,
                        ResultType.Temperature, IntegrantType.f, ComponentType.X, Vector3.UnitX,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, quickCalcType == QuickCalcType.MaxFluidTemperature ? StatisticalOperatorType.SummationOperatorTypeMax : StatisticalOperatorType.SummationOperatorTypeMin,
                        dispType, selection, null);
                    break;

                case QuickCalcType.MeanTemperature:
                case QuickCalcType.MaxTemperature:
                case QuickCalcType.MinTemperature:
                    // This starting operator is replaced in each of the three cases, so every
                    // temperature kind ends with the Max, Min or Average summation operator.
                    var statType = StatisticalOperatorType.DifferenceOperatorTypeAverage;
                    if(quickCalcType == QuickCalcType.MaxTemperature)
                    {
                        statType = StatisticalOperatorType.SummationOperatorTypeMax;
                    }
                    else if(quickCalcType == QuickCalcType.MinTemperature)
                    {
                        statType = StatisticalOperatorType.SummationOperatorTypeMin;
                    }
                    else if(quickCalcType == QuickCalcType.MeanTemperature)
                    {
                        statType = StatisticalOperatorType.SummationOperatorTypeAverage;
                    }

                    // Only the Surface, Body and Volume domains produce a command here. Any other
                    // domainType leaves command null, so the method returns null.
                    switch (domainType)
                    {
                        case CalculationDomainType.Surface:
                        case CalculationDomainType.Body:
                        case CalculationDomainType.Volume:

                            command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                                parent, name, domainType,
                                ResultType.Temperature, IntegrantType.f, ComponentType.X, Vector3.UnitX,
                                DiscreteOperatorType.DiscreteOperatorTypeNone, statType, dispType, selection, null);
                            break;
                    }
                    break;

                case QuickCalcType.HeatTransferOnFace:
                    // Heat transfer always uses the Surface domain, summing heat flux with the fN
                    // integrand over the selected faces.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, CalculationDomainType.Surface,
                        ResultType.HeatFlux, IntegrantType.fN, ComponentType.X, Vector3.UnitX,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, StatisticalOperatorType.SummationOperatorTypeSummation, dispType, selection, null);
                    break;

                case QuickCalcType.MaxStress:
                    // Maximum von Mises stress is taken over the caller's domain.
                    var actType = ResultType.VonMisesStress;
                    var statOpType = StatisticalOperatorType.SummationOperatorTypeMax;

                    // As with temperature, a domain other than Surface, Body or Volume leaves
                    // command null.
                    switch (domainType)
                    {
                        case CalculationDomainType.Surface:
                        case CalculationDomainType.Body:
                        case CalculationDomainType.Volume:

                            command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                                parent, name, domainType,
                                actType, IntegrantType.f, ComponentType.X, Vector3.UnitX,
                                DiscreteOperatorType.DiscreteOperatorTypeNone, statOpType, dispType, selection, null);
                            break;
                    }
                    break;

                case QuickCalcType.MaxDeformation:
                    var actType2 = ResultType.Deformation;
                    // The SUM component is used, as for max velocity, and the maximum is taken
                    // over Surface, Body or Volume only.
                    var compType = ComponentType.SUM;
                    var statOpType2 = StatisticalOperatorType.SummationOperatorTypeMax;

                    switch (domainType)
                    {
                        case CalculationDomainType.Surface:
                        case CalculationDomainType.Body:
                        case CalculationDomainType.Volume:

                            command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                                parent, name, domainType,
                                actType2, IntegrantType.f, compType, Vector3.UnitX,
                                DiscreteOperatorType.DiscreteOperatorTypeNone, statOpType2, dispType, selection, null);
                            break;
                    }
                    break;

                case QuickCalcType.TotalVolume:
                    // Total volume is built from the Mass result with the Unity discrete operator
                    // and summation.
                    var actType3 = ResultType.Mass;
                    var intType = IntegrantType.f;
                    var compType2 = ComponentType.X;
                    var discOpType = DiscreteOperatorType.Unity;
                    var statOpType3 = StatisticalOperatorType.SummationOperatorTypeSummation;

                    // Only Body and Volume domains yield a command. A Surface or any other domain
                    // returns null.
                    if (domainType == CalculationDomainType.Body || domainType == CalculationDomainType.Volume)
                    {
                        command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(parent, name, domainType,
                            actType3, intType, compType2, Vector3.UnitX,
                            discOpType, statOpType3, dispType, selection, null);
                    }
                    break;
                case QuickCalcType.Frequency:
                    // This is the only kind that uses frequencyIndex. It ignores the selection,
                    // domainType and all result settings.
                    command = SpecialResultsCalculatorCommandHelper.GetModalCalculatorCommand(
                        parent, name, 
                        dispType,
                        frequencyIndex);
                    break;
                case QuickCalcType.MaxVoltage:
                    var actType4 = ResultType.ElectricPotential;
                    var compType4 = ComponentType.X;
                    var statOpType4 = StatisticalOperatorType.SummationOperatorTypeMax;

                    // The maximum electric potential is taken over a forced Volume domain,
                    // whatever domainType the caller gave.
                    command = SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(
                        parent, name, CalculationDomainType.Volume,
                        actType4, IntegrantType.f, compType4, Vector3.UnitX,
                        DiscreteOperatorType.DiscreteOperatorTypeNone, statOpType4, dispType, selection, null);
                    break;
            }
            // The command is returned unexecuted and may be null, so the caller must check before
            // running it.
            return command;
        }

        /// <summary>
        /// Creates a calculator.
        /// </summary>
        public static ICommand CreateCalculation(ISpecialResultsSolution solution, string name, CalculationDomainType domainType, ScResultType resultType,
            ScIntegrantType integrantType, ScComponentType componentType, Vector3 direction, ScDiscreteOperatorType discreteType,
            ScStatisticalOperatorType statisticalType, CalculatorDisplayType displayType, ICollection<IEvaluation> locations, Point3D point)
        {
            // The Sc-typed arguments are cast to the calculator's own types, which number their
            // members alike.
            ResultType type = (ResultType)resultType;
            IntegrantType type1 = (IntegrantType)integrantType;
            ComponentType componentType1 = (ComponentType)componentType;
            Vector3 aDirection = direction;
            DiscreteOperatorType discreteOperatorType = (DiscreteOperatorType)discreteType;
            StatisticalOperatorType statisticalOperatorType = (StatisticalOperatorType)statisticalType;
            CalculatorDisplayType calculatorDisplayType = displayType;
            // Because point is a non-nullable Point3D here, this call binds to the helper overload
            // that takes Point3D directly, so no origin fallback applies.
            return SpecialResultsCalculatorCommandHelper.GetCalculatorCommand(solution, name, domainType, type, type1, componentType1, aDirection, discreteOperatorType,
                statisticalOperatorType, calculatorDisplayType, locations, point);
        }
    }
}
