/*
 * Wraps engine monitors, such as chart or probe controls, behind IApolloMonitor. The static Create
 * overloads ask the input manager's current document to build an engine monitor for a calculator
 * and display type, then wrap it. GetAllMonitors wraps each monitor the document reports. Instance
 * members mostly forward to the wrapped monitor. Members that depend on the kind of monitor test
 * its runtime type, so chart-only settings are ignored or given defaults on other monitors. Each
 * wrapper disposes its engine monitor in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using ApolloMonitorWrapper = ApolloEngineManaged.IMonitorManaged;
using ChartControlWrapper = ApolloEngineManaged.ChartControlWrapper;
using ProbeControlWrapper = ApolloEngineManaged.ProbeControlWrapper;
using DocumentWrapper = ApolloEngineManaged.DocumentWrapper;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ApolloAdapter
{
    public class ApolloMonitor : IApolloMonitor
    {
        /// <summary>
        /// Fetched again on each use, so the factories act on whichever document the input manager
        /// holds at call time.
        /// </summary>
        static private DocumentWrapper CurrentDocument { get { return ApolloInputManager.GetInputManager().CurrentDocument; } }

        internal static IApolloMonitor Create(IMonitorManaged monitorManaged)
        {
            return new ApolloMonitor(monitorManaged);
        }

        /// <summary>
        /// The calculator is cast to ApolloCalculator to reach the engine calculator, so any other
        /// implementation throws InvalidCastException.
        /// </summary>
        public static IApolloMonitor Create(IApolloCalculator dataCalculator, CalculatorDisplayType displayType)
        {
            return Create(CurrentDocument.Create(((ApolloCalculator)dataCalculator).Calculator, displayType));
        }

        public static IApolloMonitor Create(IApolloCalculator dataCalculator, CalculatorDisplayType displayType, SolutionWrapper solution)
        {
            return Create(CurrentDocument.Create(((ApolloCalculator)dataCalculator).Calculator, displayType, solution));
        }

        /// <summary>
        /// The document's monitor list is fetched when this method is called, but Select is
        /// deferred, so each enumeration of the result builds new wrappers. Disposing any one of
        /// those wrappers disposes the engine monitor they share.
        /// </summary>
        public static IEnumerable<IApolloMonitor> GetAllMonitors()
        {
            return CurrentDocument
                    .GetAllMonitors()
                    .Select(m => { return Create(m) as IApolloMonitor; });
        }

        public static IEnumerable<IApolloMonitor> GetAllMonitors(SolutionWrapper solution)
        {
            return CurrentDocument
                    .GetAllMonitors(solution)
                    .Select(m => { return Create(m) as IApolloMonitor; });
        }

        private ApolloMonitor(IMonitorManaged monitorManaged)
        {
            this.monitorManaged = monitorManaged;
        }

        protected IMonitorManaged monitorManaged;

        public bool Visible { get { return monitorManaged.Visible; } set { monitorManaged.Visible = value; } }

        public Point Location { get { return monitorManaged.Location; } set { monitorManaged.Location = value; } }

        /// <summary>
        /// A chart reports its own size. A probe gets 250 by 50, and any other monitor gets 300 by
        /// 250.
        /// </summary>
        public Size Size
        {
            get
            {
                ChartControlWrapper chartControl = monitorManaged as ChartControlWrapper;
                if (chartControl != null)
                    return chartControl.Size;
                else if (monitorManaged is ProbeControlWrapper)
                    return DefaultProbeSize;
                else
                    return DefaultChartSize;
            }
        }

        static public Size DefaultChartSize { get { return new Size(300, 250); } }

        static public Size DefaultProbeSize { get { return new Size(250, 50); } }

        /// <summary>
        /// Created from the engine monitor's calculator on first read, then cached for the life of
        /// this wrapper.
        /// </summary>
        public IApolloCalculator Calculator { get { if (calculator == null) { calculator = ApolloCalculator.Create(monitorManaged.Calculator); } return calculator; } }

        public SolutionWrapper SolutionWrapper { get { return monitorManaged.Solution; } }

        /// <summary>
        /// Maps the runtime type of the engine monitor to a display type: a chart gives Chart, a
        /// probe gives Probe and anything else gives None.
        /// </summary>
        public CalculatorDisplayType CalcDisplayType
        {
            get
            {
                switch (monitorManaged)
                {
                    case ChartControlWrapper _:
                        return CalculatorDisplayType.Chart;
                    case ProbeControlWrapper _:
                        return CalculatorDisplayType.Probe;
                    default:
                        return CalculatorDisplayType.None;
                }
            }
        }

        public string Name { get { return monitorManaged.Name; } set { monitorManaged.Name = value; } }

        private IApolloCalculator calculator;

        public void AddCalculator(IApolloDataCalculator calculator)
        {
            monitorManaged.AddCalculator(((ApolloDataCalculator)calculator).DataCalculator);
        }

        public void Append()
        {
            monitorManaged.Append();
        }

        public void ClearAll()
        {
            monitorManaged.ClearAll();
        }

        public void ClearLast()
        {
            monitorManaged.ClearLast();
        }

        public void ExportAttachedDataSetsToCsv(string filePath)
        {
            monitorManaged.ExportAttachedDataSetsToCsv(filePath);
        }

        public IEnumerable<IApolloResultDataSet> GetAttachedDataSets()
        {
            return monitorManaged.GetAttachedDataSets().Select(r => { return ApolloResultDataSet.Create(r) as IApolloResultDataSet; });
        }

        public void SetCalculator(IApolloDataCalculator calculator)
        {
            monitorManaged.SetCalculator(((ApolloDataCalculator)calculator).DataCalculator);
        }

        /// <summary>
        /// Only charts have a plot type, so for any other monitor this call does nothing.
        /// </summary>
        public void SetDisplayType(DispType displaytype)
        {
            if (monitorManaged is ChartControlWrapper chart)
            {
                chart.PlotType = displaytype;
            }
        }

        public void Update()
        {
            monitorManaged.Update();
        }

        public enum DispType
        {
            LINE,
            BAR,
            Regular,
            Vector,
            Value,
            MinMax,
            PointwiseMinMax,
            AverageMinMax
        }

        public bool IsChartControl()
        {
            return monitorManaged is ChartControlWrapper;
        }

        /// <summary>
        /// A monitor that is not a chart reads as not collapsed, and writes to it are ignored.
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return monitorManaged is ChartControlWrapper ? ((ChartControlWrapper)monitorManaged).IsCollapsed : false;
            }
            set
            {
                if (!(monitorManaged is ChartControlWrapper))
                    return;

                ((ChartControlWrapper)monitorManaged).IsCollapsed = value;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The body runs only once. With disposing true it disposes the engine monitor and drops
        /// the reference. In either case it marks the wrapper disposed, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (monitorManaged != null)
                    {
                        monitorManaged.Dispose();
                        monitorManaged = null;
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
