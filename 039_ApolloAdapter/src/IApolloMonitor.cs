/*
 * Declares a disposable monitor with a settable name, visibility, collapsed state and screen
 * location and a read-only size. It holds a calculator and a solution wrapper, lets data
 * calculators be set or added, and exposes its attached result data sets, which it can export to
 * CSV.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ApolloSolutionDefinitionManaged;

namespace ApolloAdapter
{
    public interface IApolloMonitor : IDisposable
    {
        #region Properties

        bool Visible { get; set; }
        
        Point Location { get; set; }
        
        Size Size { get; }

        SolutionWrapper SolutionWrapper { get; }

        IApolloCalculator Calculator { get; }

        CalculatorDisplayType CalcDisplayType { get; }

        string Name { get; set; }

        #endregion
        
        #region Methods

        void AddCalculator(IApolloDataCalculator calculator);

        void Append();

        void ClearAll();

        void ClearLast();

        void ExportAttachedDataSetsToCsv(string filePath);

        IEnumerable<IApolloResultDataSet> GetAttachedDataSets();

        void SetCalculator(IApolloDataCalculator calculator);

        /// <summary>
        /// Takes the display type enum nested in ApolloMonitor, not the CalculatorDisplayType that
        /// CalcDisplayType reports.
        /// </summary>
        void SetDisplayType(ApolloMonitor.DispType displaytype);

        void Update();

        bool IsChartControl();

        bool IsCollapsed { get; set; }

        #endregion
    }
}
