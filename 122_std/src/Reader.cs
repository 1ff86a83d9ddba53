/*
 * Converts an input file into output data. Run picks the assembly route for names ending in
 * ".asat" or ".asab" (case-sensitive) and the part route otherwise, and reports success whenever
 * neither route throws. AddInstance builds a flat node list in which each entry refers to its
 * parent by index in the same list. OutAssemblyPMI gathers PMI entities from an assembly model and
 * writes them only when there is at least one. Dispose logs the finish, stops ACIS and releases
 * the translation monitor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.Geometry;
using OblaLio.Pmi;

#pragma warning disable 0168

partial class Reader : ModelerEngine, IDisposable
{
    #region Public Methods

    public TranslatorExitCode Run(string inputFile, string outputFile)
    {
        m_outputFile = outputFile;
        // The output directory is kept so that later steps can place files beside the output.
        m_directoryName = Path.GetDirectoryName(outputFile);

        if (inputFile.EndsWith(".asat") || inputFile.EndsWith(".asab"))
        {
            ReadAssembly(inputFile, outputFile);
        }
        else
        {
            ReadPart(inputFile, outputFile);
        }


        return OblaLio.TranslatorUtilities.TranslatorExitCode.Success;
    }

    /// <summary>
    /// Appends one node and returns its index, so that the caller can pass it as parentIndex for
    /// the node's children; parentIndex must already be a valid index or negative.
    /// </summary>
    public unsafe int AddInstance(List<TranUtil.DataArray> data, Int32 parentIndex, string nodeName, Int32 nodeColor, bool nodeVisibility, SPAtransf* pModelTransform, double unitScaleFactor)
    {
        // A null transform means the node has the identity placement.
        Matrix transform = (pModelTransform == null) ? Matrix.Identity : Module1.ToMatrix(pModelTransform, unitScaleFactor);

        TranUtil.DataArray newElement = new TranUtil.DataArray();
        newElement.ParentId = parentIndex;
        // A negative parent marks a root. For example, a root with parent -1 gets depth 0 and
        // index 0, and a child added with parent 0 gets depth 1.
        newElement.Depth = (parentIndex < 0 ? 0 : data[parentIndex].Depth + 1);
        newElement.Name = nodeName;
        newElement.Placement = transform;
        newElement.Visibility = nodeVisibility;

        // -1 means no colour. Any other value is read as packed ARGB, so its high byte sets alpha.
        if (nodeColor != -1)
        {
            Color color = Color.FromArgb(nodeColor);
            newElement.DiffuseColor = color;
        }
        else
        {
            newElement.DiffuseColor = Color.Empty;
        }
        data.Add(newElement);
        return data.Count - 1;
    }

    public unsafe void OutAssemblyPMI(asm_model* pAsmModel, Unit unit, String name)
    {
        var pmiEntities = new Dictionary<IntPtr, IntPtr>();
        CollectAssemblyPMIEntities(pAsmModel, pmiEntities);
        if (pmiEntities.Count > 0)
            OutPMI(pmiEntities, unit, name);
    }
    #endregion

    #region Protected Methods
    protected void Directory(string directory)
    {
        m_directoryName = directory;
    }
    protected string Directory()
    {
        return m_directoryName;
    }
    #endregion


    #region IDisposable Members

    /// <summary>
    /// Cleanup runs only when disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Get rid of your managed ressources here
            OnExit();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    private void OnExit()
    {
        ModelerEngine.Log(">> OblaLioAcisPmiTranslator Reader finished");
        StopAcis();

        if (m_translationMonitor != null)
            m_translationMonitor.Dispose();
    }

    private string m_directoryName;

    TranslationMonitor m_translationMonitor;

    string m_outputFile;

    Unit m_unit;

    double m_unitScaleFactor;

    IDictionary<IntPtr, string> m_processedParts;
}
