// Stand-in for the simulation engine's monitors (ApolloEngineManaged: IMonitorManaged, ChartControlWrapper,
// ProbeControlWrapper), the charts and probes that show a calculator's values over a solve, drawn by a native engine
// reached through a managed wrapper that no registry serves. A monitor keeps its calculator, solution, name, place and
// visibility; with no solver there are no values to append, so it never holds a data set and exports an empty file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace ApolloEngineManaged
{
    public interface IMonitorManaged : IDisposable
    {
        bool Visible { get; set; }
        Point Location { get; set; }
        BaseCalculatorWrapper Calculator { get; }
        SolutionWrapper Solution { get; }
        string Name { get; set; }
        void AddCalculator(DataCalculatorWrapper calculator);
        void SetCalculator(DataCalculatorWrapper calculator);
        void Append();
        void ClearAll();
        void ClearLast();
        void ExportAttachedDataSetsToCsv(string filePath);
        IEnumerable<ResultDataSetWrapper> GetAttachedDataSets();
        void Update();
    }

    /// <summary>A monitor with no control of its own (neither chart nor probe).</summary>
    class MonitorManaged : IMonitorManaged
    {
        readonly List<BaseCalculatorWrapper> calculators = new List<BaseCalculatorWrapper>();

        internal event Action Disposed;

        public bool Visible { get; set; } = true;
        public Point Location { get; set; }
        public string Name { get; set; }

        public BaseCalculatorWrapper Calculator
        {
            get => calculators.FirstOrDefault();
            internal set
            {
                calculators.Clear();
                if (value != null)
                    calculators.Add(value);
            }
        }

        public SolutionWrapper Solution { get; internal set; }

        public void AddCalculator(DataCalculatorWrapper calculator)
        {
            if (!calculators.Contains(calculator))
                calculators.Add(calculator);
        }

        public void SetCalculator(DataCalculatorWrapper calculator) => Calculator = calculator;

        public void Append()
        {
        }

        public void ClearAll()
        {
        }

        public void ClearLast()
        {
        }

        public void ExportAttachedDataSetsToCsv(string filePath) => File.WriteAllText(filePath, string.Empty);

        public IEnumerable<ResultDataSetWrapper> GetAttachedDataSets() => calculators.SelectMany(c => c.GetDataSets()).ToList();

        public void Update()
        {
        }

        public void Dispose() => Disposed?.Invoke();
    }

    class ChartControlWrapper : MonitorManaged
    {
        public Size Size { get; set; } = new Size(300, 250);
        public ApolloMonitor.DispType PlotType { get; set; }
        public bool IsCollapsed { get; set; }
    }

    class ProbeControlWrapper : MonitorManaged
    {
    }
}
