/*
 * Sets out the shared base for visualization tools. An evaluation is reached by moniker, points
 * back to its definition, and sits under a parent solution. A definition yields its evaluation for
 * a given evaluation context.
 */
using OblaLio.VisualizationTool;
using System;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISrVisualizationToolData : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrVisualizationToolData>, OblaLio.VisualizationTool.IVisualizationToolData
    {
        IMoniker<ISrVisualizationToolData> Moniker { get; }
        /// <summary>
        /// Resolves this tool's moniker as seen from another evaluation context, passed as
        /// sourceContext.
        /// </summary>
        IMoniker<ISrVisualizationToolData> GetTargetMoniker(IEvalContext sourceContext);
        ISrVisualizationToolDataDef Definition { get; }
        /// <summary>
        /// Kept beside Definition so the definition stays reachable from the evaluation after the
        /// tool is deleted.
        /// </summary>
        ISrVisualizationToolDataDef DeletedDefinition { get; }
        ISpecialResultsSolution Parent { get; set; }
        IFrame Frame { get; set; }
        bool Visible { get; set; }
        /// <summary>
        /// Returns a copy placed under the solution passed in, not necessarily this tool's current
        /// Parent.
        /// </summary>
        ISrVisualizationToolData Copy(ISpecialResultsSolution parentSolution);
        bool IsActive { get; set; }
    }

    public interface ISrVisualizationToolDataDef : IDefinition, System.ICloneable
    {
        /// <summary>
        /// The inverse of ISrVisualizationToolData.Definition: gives the evaluation of this
        /// definition in the given context.
        /// </summary>
        ISrVisualizationToolData GetEvaluation(IEvalContext context);

        IFrame Frame { get; set; }

        bool Visible { get; set; }

        bool IsActive { get; set; }
    }

    /// <summary>
    /// The helper's Parent is read-only, unlike the tool's settable Parent, so a helper stays tied
    /// to the tool it was made for.
    /// </summary>
    public interface ISrVisualizationToolDataHelper : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        ISrVisualizationToolData Parent { get; }
        RefImage2DTransformType Type { get; }
        IMoniker<ISrVisualizationToolDataHelper> GetTargetMoniker(IEvalContext sourceContext);
    }

}
