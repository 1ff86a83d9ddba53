using System;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using OblaLio.Geometry;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Helper for interacting with Apollo's calculator.
    /// </summary>
    public class ApolloCalculatorHelper
    {
        internal static IEnumerable<IApolloCalculator> GetAllCalculators()
        {
            return ApolloDocumentHelper.CurrentDocument.CalculatorManager.GetAllCalculators();
        }

        /// <summary>
        /// Marker index that asks for all modal frequencies instead of one.
        /// </summary>
        public static int AllModalFrequencies = ApolloModalFrequencyCalculator.AllModalFrequencies;

        /// <summary>
        /// Lazy: monitors are read only when enumerated, and each yields its own calculator.
        /// </summary>
        public static IEnumerable<IApolloCalculator> GetAllMonitorCalculators()
        {
            IEnumerable<IApolloMonitor> monitors = ApolloMonitor.GetAllMonitors();
            foreach (IApolloMonitor monitor in monitors)
            {
                yield return monitor.Calculator;
            }
        }

        /// <summary>
        /// Create data calculator.
        /// The calculator does not automatically compute on creation.  Invoke MarkDirty + Compute mechanism to force computation.
        /// </summary>
        /// <param name="settings">Data calculator settings</param>
        /// <param name="calcDomain">Data calculator domain (point, polyline)</param>
        public static IApolloDataCalculator CreateCalculator(IApolloDataCalculatorSettings settings,
            IApolloCalculatorDomain calcDomain)
        {
            return ApolloDocumentHelper.CurrentDocument.CalculatorManager.CreateCalculator(settings, calcDomain);
        }

        /// <summary>
        /// Create diff calculator.
        /// The calculator does not automatically compute on creation.  Invoke MarkDirty + Compute mechanism to force computation.
        /// </summary>
        /// <param name="settings">Diff calculator settings</param>
        /// <param name="domain1">First diff calculator domain (point, polyline)</param>
        /// <param name="domain2">Second diff calculator domain (point, polyline)</param>
        public static IApolloDiffCalculator CreateDiffCalculator(IApolloDataCalculatorSettings settings,
            IApolloCalculatorDomain domain1, IApolloCalculatorDomain domain2)
        {
            return ApolloDocumentHelper.CurrentDocument.CalculatorManager.CreateDiffCalculator(settings, domain1, domain2);
        }

        /// <summary>
        /// True only when the monitor's calculator is a modal frequency calculator set to the
        /// all-frequencies index.
        /// </summary>
        public static bool IsAllModalFrequenciesCalc(ISpecialResultsCalculation calc)
        {
            var modeCalc = calc.Monitor.Calculator as ModalFrequencyCalculatorWrapper;

            return modeCalc != null && modeCalc.FrequencyIndex == AllModalFrequencies;
        }

        public static IApolloModalFrequencyCalculator CreateModalFrequencyCalculator(int frequencyIndex)
        {
            var calcManager = ApolloDocumentHelper.CurrentDocument.CalculatorManager;
            // Takes a 1-based mode number from 1 to 6 and converts it to a 0-based index; e.g. 3
            // becomes 2. Any value outside 1..6, including 0, asks for all frequencies.
            int index = frequencyIndex < 1 || frequencyIndex > 6 ? AllModalFrequencies : frequencyIndex - 1;
            return calcManager.CreateModalFrequencyCalculator(index);
        }

        /// <summary>
        /// Create a monitor or probe from a calculator
        /// </summary>
        /// <param name="calculator">Input calculator</param>
        /// <param name="displayType">Type of calculator display - Monitor/Probe</param>
        /// <param name="statOperType">Statistical operator type applied to calculator (Area weighted average/Minimum/Maximum)</param>
        /// <param name="name">Monitor/probe name</param>
        /// <param name="solutuionWrapper">SolutuionWrapper for which to create monitor/probe</param>
        /// <returns>A new calculator monitor or probe object</returns>
        public static IApolloMonitor CreateCalculator(IApolloCalculator calculator, CalculatorDisplayType displayType,
            StatisticalOperatorType statOperType, string name, SolutionWrapper solutuionWrapper)
        {
            var monitorCalc = ApolloMonitor.Create(calculator, displayType, solutuionWrapper);
            monitorCalc.Name = name;

            // Use Method 0 (instead of default Method 1), for all avgs/min/max operations -
            // except for statistical min/max - which uses Method 1.
            monitorCalc.SetDisplayType(statOperType == StatisticalOperatorType.StatisticalMinMax
                ? ApolloMonitor.DispType.PointwiseMinMax
                : ApolloMonitor.DispType.AverageMinMax);

            return monitorCalc;
        }

        // Clears calculator output related to/in results dir by removing calculator from calculator manager
        public static void RemoveCalculator(IApolloCalculator calculator)
        {
            ApolloInputManager.Instance.CurrentDocument.CalculatorManager.RemoveCalculator(calculator);
        }

        /// <summary>
        /// Clear all calculators and monitors.
        /// </summary>
        public static void RemoveAllCalculators()
        {
            var calculatorManager = ApolloDocumentHelper.CurrentDocument.CalculatorManager;
            // Any calculators which are created using ApolloCalculatorObject (not via Monitor)
            // will also be stored in CalcManager.
            foreach (IApolloCalculator calculator in calculatorManager.GetAllCalculators())
            {
                calculatorManager.RemoveCalculator(calculator);
                calculator.Dispose();
            }

            // Both calculators and monitors need to be disposed
            foreach (IApolloMonitor apolloMonitor in ApolloMonitor.GetAllMonitors())
            {
                apolloMonitor.Dispose();
            }
        }

        /// <summary>
        /// Clear all calculators and monitors associated with the input solution
        /// </summary>
        /// <param name="solution">Input solution</param>
        public static void RemoveAllCalculators(ISpecialResultsSolution solution)
        {
            // Only this solution's monitors are affected. The first loop handles their
            // calculators, the second the monitors themselves.
            var monitors = ApolloMonitor.GetAllMonitors(solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
            var calculatorManager = ApolloDocumentHelper.CurrentDocument.CalculatorManager;

            foreach (var apolloMonitor in monitors)
            {
                var calculator = apolloMonitor.Calculator;
                calculatorManager.RemoveCalculator(calculator);
                calculator.Dispose();
            }

            // Both calculators and monitors need to be disposed
            foreach (IApolloMonitor apolloMonitor in monitors)
            {
                apolloMonitor.Dispose();
            }
        }

        /// <summary>
        /// Clear all calculators, active probes/monitors, and calculator-related results, as well as probe results.
        /// </summary>
        public static void ClearCalculatorManager()
        {
            RemoveAllCalculators();

            // Skip deleting calculator/probe results.
            // SpecialResults probe results are handled by SR's probe framework.
            // Remote Insight ESP calculator/monitors are handled by RI's SR-independent probe framework
            // Calculator-based results are cleared by DeleteDirContents()

            // Dispose calc manager itself
            ApolloDocumentHelper.CurrentDocument.CalculatorManager.Dispose();
        }

        public static IEnumerable<Point3D> GetPolylineCalculatorPoints(ISpecialResultsCalculation calculatorEval)
        {
            // Assumes a data calculator; any other calculator type makes the cast null and the
            // call throws. Non-polyline domains yield nothing.
            if ((calculatorEval.Monitor.Calculator as IApolloDataCalculator)
                    .GetCalculationDomain() is IApolloPolylineDomain polyDomain)
            {
                foreach (var point in polyDomain.GetPoints())
                {
                    yield return new OblaLio.Geometry.Point3D(point.X, point.Y, point.Z);
                }
            }
        }

        public static bool IsDataCalculator(ISpecialResultsCalculation calculatorEval)
        {
            return (calculatorEval.Monitor.Calculator is IApolloDataCalculator);
        }

        public static bool IsProbe(ISpecialResultsCalculation calculatorEval)
        {
            return IsProbe(calculatorEval.Monitor);
        }

        private static bool IsProbe(IApolloMonitor monitor)
        {
            return (monitor.CalcDisplayType == CalculatorDisplayType.Probe);
        }

        public static void ExportAttachedDataSetsToCsv(ISpecialResultsCalculation calculatorEval, string filePath)
        {
            IApolloMonitor monitor = calculatorEval.Monitor;
            // Probes have no attached data sets to export, so nothing is written.
            if (IsProbe(monitor))
            {
                return;
            }

            monitor.ExportAttachedDataSetsToCsv(filePath);
        }

        public static int QueryNumberOfComponents(ResultType resultType, DiscreteOperatorType discreteOperatorType)
        {
            return ApolloDocumentHelper.CurrentDocument.CalculatorManager.QueryNumberOfComponents(resultType, discreteOperatorType);
        }
    }
}
